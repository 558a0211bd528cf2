/*
 * Pairs a user's fixed name and ID with machine name and MAC address values that can be replaced
 * after construction.
 */
namespace TableHelperLibrary.Items
{
    internal class UserAuthorityItem
    {
        public string UserName { get; private set; }
        public string MachineNameInfo { get; set; }
        public int UserID { get; private set; }
        public string MACAddress { get; set; }

        public UserAuthorityItem(string userName, string machineNameInfo, int userID, string macAddress)
        {
            UserName = userName;
            MachineNameInfo = machineNameInfo;
            UserID = userID;
            MACAddress = macAddress;
        }
    }
}
