/*
 * Shared helpers for the table library. Two connection values are read once from encrypted
 * application settings and then cached. The enabled rows of a branch table are turned into
 * BranchItem objects, or into a name list with a name-to-database map. DataTables are merged by
 * primary key, with CombineDataTable relying on CopyDataRow to add each missing row; both match
 * columns by name rather than by position.
 */
using System.Collections.Generic;
using System.Data;
using TableHelperLibrary.Items;
using GameDesignerToolsHelper;
using TableHelperLibrary.Utils;

namespace TableHelperLibrary.Utils
{
    internal static class Helper
    {
        #region 属性

        /// <summary>
        /// Both fields start null and are filled on first read by the properties below.
        /// </summary>
        private static string serverIPAddress;
        private static string connectionFormattedString;

        /// <summary>
        /// 获得格式化连接字符串。
        /// </summary>
        public static string ConnectionFormattedString
        {
            get
            {
                // Decrypts only while the cache is null or empty, so an empty decryption result is
                // tried again on the next read.
                if (string.IsNullOrEmpty(connectionFormattedString))
                {
                    connectionFormattedString =
                        GameDesignerToolsHelper.Helper.DecryptConnectionString(ApplicationSetting.EncryptedConnectionFormattedString);
                }

                return connectionFormattedString;
            }
        }

        /// <summary>
        /// 获得服务器IP地址。
        /// </summary>
        public static string ServerIPAddress
        {
            get
            {
                // Same lazy caching as ConnectionFormattedString, from a separate setting.
                if (string.IsNullOrEmpty(serverIPAddress))
                {
                    serverIPAddress = GameDesignerToolsHelper.Helper.DecryptConnectionString(ApplicationSetting.EncryptedServerIPAddress);
                }

                return serverIPAddress;
            }
        }

        #endregion

        #region 公共静态,方法

        /// <summary>
        /// 根据指定的分支数据表,得到分支项集合,并决定该项是否可以独立访问。
        /// </summary>
        /// <param name="branchTable">分支数据表。</param>
        /// <param name="isIndependent">指示该项是否可以独立访问。</param>
        /// <returns>由分支数据项组成的集合。</returns>
        public static List<BranchItem> GetBranchItemGroup(DataTable branchTable, bool isIndependent)
        {
            List<BranchItem> branchGroup = new List<BranchItem>();
            string branchName;
            string databaseName;
            BranchItem branchItem;

            foreach (DataRow branch in branchTable.Rows)
            {
                // Disabled rows are skipped. Each enabled row becomes one item, and all items get
                // the same isIndependent flag.
                if (GameDesignerToolsHelper.Helper.GetDatabaseBooleanValue(branch["Enable"]))
                {
                    branchName = branch["branchname"] as string;
                    databaseName = branch["dbname"] as string;
                    branchItem = new BranchItem(databaseName, branchName, isIndependent);
                    branchGroup.Add(branchItem);
                }
            }

            return branchGroup;
        }

        /// <summary>
        /// 根据指定的分支数据表及数据库字典,初始化分支名称组合。
        /// </summary>
        /// <param name="branchNameGroup">分支名称组合。</param>
        /// <param name="branchTable">分支数据表。</param>
        /// <param name="databaseDic">数据字典。</param>
        public static void InitBranchNameGroup(List<string> branchNameGroup, DataTable branchTable, Dictionary<string, string> databaseDic)
        {
            string branchName;
            string databaseName;

            foreach (DataRow branch in branchTable.Rows)
            {
                if (GameDesignerToolsHelper.Helper.GetDatabaseBooleanValue(branch["Enable"]))
                {
                    branchName = branch["branchname"] as string;
                    databaseName = branch["dbname"] as string;

                    // A branch name already in the list, whether it was added earlier in this loop
                    // or was there before the call, leaves both the list and the dictionary
                    // unchanged. For duplicate names, the first enabled row wins.
                    if (!branchNameGroup.Contains(branchName))
                    {
                        branchNameGroup.Add(branchName);
                        databaseDic[branchName] = databaseName;
                    }
                }
            }
        }

        /// <summary>
        /// 将指定数据表的数据合并到另外一张数据表。
        /// </summary>
        /// <param name="sourceTable">要合并数据的数据表。</param>
        /// <param name="appendTable">要被合并数据的数据表。</param>
        public static void CombineDataTable(DataTable sourceTable, DataTable appendTable)
        {
            // Merging matches rows by primary key, so a source table without one makes the call do
            // nothing.
            DataColumn[] primaryKeyColumns = sourceTable.PrimaryKey;
            if (primaryKeyColumns == null || primaryKeyColumns.Length <= 0) return;

            object[] primaryKey;
            int index;
            DataRow findRow;
            foreach (DataRow row in appendTable.Rows)
            {
                // A fresh array for each row holds the key values read from the appended row by
                // column name, in the order of sourceTable's key columns, which is the order
                // Rows.Find expects.
                primaryKey = new object[primaryKeyColumns.Length];
                for (index = 0; index < primaryKeyColumns.Length; index++)
                {
                    primaryKey[index] = row[primaryKeyColumns[index].ColumnName];
                }
                findRow = sourceTable.Rows.Find(primaryKey);
                // Rows whose key already exists in sourceTable are left alone, so existing data
                // wins over appended data.
                if (findRow == null)
                {
                    CopyDataRow(sourceTable, row);
                }
            }
        }

        /// <summary>
        /// 向指定的数据表复制特定行。
        /// </summary>
        /// <param name="table">要复制到的表。</param>
        /// <param name="appendRow">要被复制的行。</param>
        public static void CopyDataRow(DataTable table, DataRow appendRow)
        {
            DataRow row = table.NewRow();
            string columnName;
            // Columns are taken from the target table and looked up by name in appendRow, so
            // appendRow must have every target column; extra columns in appendRow are ignored.
            foreach (DataColumn col in table.Columns)
            {
                columnName = col.ColumnName;
                row[columnName] = appendRow[columnName];
            }
            // Rows.Add gives the new row the state Added, so it counts as a change for later
            // GetChanges or update calls.
            table.Rows.Add(row);
        }

        #endregion
    }
}
