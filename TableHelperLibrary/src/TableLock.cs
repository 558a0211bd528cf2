/*
 * Keeps a per-table edit lock as a row in the lock table, matched by table name and owned by this
 * machine's IP address. Create an instance, call Lock before editing and UnLock afterwards. The
 * constructor records LastVersion so CheckRequireUpdate can tell whether the stored version has
 * moved since. ClearUserLock drops every lock held by this IP at once.
 */
namespace TableHelperLibrary
{
    using System.Data;
    using GameDesignerToolsHelper;
    using System.Windows.Forms;

    public class TableLock
    {
        private string tableName;
        private string ipAddress;
        private string userName;

        /// <summary>
        /// Snapshot of LastVersion taken at construction and after UnLock; -1 when no lock row
        /// exists.
        /// </summary>
        public int CurrentVersion { get; private set; }
        public string MessageTitle { get; set; }

        public TableLock(string tableName)
        {
            this.tableName = tableName;
            Init();
        }

        private void Init()
        {
            ipAddress = Helper.GetIPAddress();
            userName = Helper.GetHostName();
            UpdateCurrentVersion();
        }
        public void Uninit()
        {
        }
        /// <summary>
        /// Returns true when it claims an unowned row (resetting LastVersion to 0), when this IP
        /// already holds the lock, or when it creates a new row. Returns false with a message only
        /// when another IP holds it.
        /// </summary>
        public bool Lock()
        {
            string filter = $"SELECT * FROM {Utils.ApplicationSetting.LockTableInfoTableName} WHERE TableName = '{tableName}'";
            using (DataTable dataTable = TableHelper.GetDataTable("sys_lock_table", filter))
            {
                if (dataTable.Rows.Count > 0)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    //只允许自己修改自己锁定的数据表
                    //不应该出现除自己修改，其他人修改的数据表
                    string lockIpAddress = Helper.IsNullOrDBNull(dataRow["LockIP"]) ? "" : dataRow["LockIP"].ToString();
                    //如果数据表没有被锁定，就直接锁定
                    if (string.IsNullOrEmpty(lockIpAddress))
                    {
                        dataRow["TableName"] = tableName;
                        dataRow["LastVersion"] = 0;
                        dataRow["LockIP"] = ipAddress;
                        dataRow["LockHostName"] = userName;
                        TableHelper.SaveTable(dataTable);
                        return true;
                    }
                    else if (lockIpAddress == ipAddress)
                    {
                        return true;
                    }
                    else
                    {
                        string hostName = dataRow["LockHostName"].ToString();
                        // The stored host name is turned into a display name through
                        // UserInfoHelper for the message.
                        string lockUserName = UserInfoHelper.GetChineseName(hostName);
                        Helper.ShowInformationBox($"数据表已被 {lockUserName} 锁定！", MessageTitle);
                        return false;
                    }
                }
                else
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["TableName"] = tableName;
                    dataRow["LastVersion"] = 0;
                    dataRow["LockIP"] = ipAddress;
                    dataRow["LockHostName"] = userName;
                    dataTable.Rows.Add(dataRow);
                    TableHelper.SaveTable(dataTable);
                }
            }
            return true;
        }

        public void UnLock()
        {
            // Deletes the row only when this machine owns it, so someone else's lock stays. The
            // version is then refreshed, which gives -1 once the row is gone.
            string sqlString = $"DELETE FROM {Utils.ApplicationSetting.LockTableInfoTableName} WHERE TableName = '{tableName}' AND LockIP = '{ipAddress}'";
            TableHelper.ExecuteCommand("sys_lock_table", sqlString);
            UpdateCurrentVersion();
        }

        public void UpdateCurrentVersion()
        {
            CurrentVersion = GetLastVersion();
        }

        /// <summary>
        /// False when no lock row exists. Otherwise true when the stored version differs from the
        /// snapshot, e.g. snapshot 3 and stored 4.
        /// </summary>
        public bool CheckRequireUpdate()
        {
            int lastVersion = GetLastVersion();
            if (lastVersion == -1)
            {
                return false;
            }
            return !(CurrentVersion == lastVersion);
        }

        public int GetLastVersion()
        {
            int lastVersion = -1;
            string filter = $"SELECT LastVersion FROM {Utils.ApplicationSetting.LockTableInfoTableName} WHERE TableName = '{tableName}'";
            using (DataTable dataTable = TableHelper.GetDataTable("sys_lock_table", filter))
            {
                if (dataTable.Rows.Count == 0)
                {
                    return lastVersion;
                }
                DataRow dataRow = dataTable.Rows[0];
                // The cast requires LastVersion to be a non-null int.
                lastVersion = (int)dataRow["LastVersion"];
            }
            return lastVersion;
        }
        public static int ClearUserLock()
        {
            string ipAddress = Helper.GetIPAddress();
            string sqlString = $"DELETE FROM {Utils.ApplicationSetting.LockTableInfoTableName} WHERE LockIP = '{ipAddress}'";
            return TableHelper.ExecuteCommand("sys_lock_table", sqlString);
        }
    }
}
