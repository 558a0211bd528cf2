/*
 * Holds one user's permission flags for one model within a group; the user, model and group are
 * fixed at construction, while each flag can be set afterwards.
 */
namespace TableHelperLibrary.Items
{
    internal class ModelAuthorityItem
    {
        public int UserID { get; private set; }
        public int ModelID { get; private set; }
        public string GroupName { get; private set; }
        public bool CanRead { get; set; }
        public bool CanWrite { get; set; }
        public bool CanImportTable { get; set; }
        public bool CanConfigMetaInfo { get; set; }
        public bool CanModifyDefault { get; set; }
        public bool CanUniteTable { get; set; }
        public bool CanConfigScript { get; set; }

        public ModelAuthorityItem(int userindex, int modelID, string groupName)
        {
            UserID = userindex;
            ModelID = modelID;
            GroupName = groupName;
        }
    }
}
