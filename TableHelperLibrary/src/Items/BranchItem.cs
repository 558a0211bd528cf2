/*
 * Holds a branch's name, its database name and whether it is independent; all three are set only
 * by the constructor.
 */
namespace TableHelperLibrary.Items
{
    public class BranchItem
    {
        public string DatabaseName { get; private set; }
        public string BranchName { get; private set; }
        public bool IsIndependent { get; private set; }

        public BranchItem(string databaseName, string branchName, bool isIndependent)
        {
            DatabaseName = databaseName;
            BranchName = branchName;
            IsIndependent = isIndependent;
        }
    }
}
