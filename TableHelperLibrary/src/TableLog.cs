/*
 * Keeps, in the log database, who last edited each table row, one record per branch name, table
 * name and row key. It also clears editor and merge-report records for a database. The
 * UpdateRowLastEditor overloads fill in the current database and host name and join the key values
 * into one string before the last overload writes it.
 */
namespace TableHelperLibrary
{
    using System.Collections.Generic;
    using GameDesignerToolsHelper;
    using System.Text;
    using System.Windows.Forms;

    public static class TableLog
    {
        /// <summary>
        /// 修改记录表，记录表名，主键值最后一个修改者的计算机名，只有主键，适合其数据表
        /// </summary>
        public static bool UpdateRowLastEditor(string tableName, object[] keys)
        {
            return UpdateRowLastEditor(TableHelper.CurrentDatabaseName, tableName, keys);
        }
        /// <summary>
        /// 修改记录表，数据库名，记录表名，主键值最后一个修改者的计算机名，只有主键，适合其数据表
        /// </summary>
        public static bool UpdateRowLastEditor(string databaseName, string tableName, object[] keys)
        {
            return UpdateRowLastEditor(databaseName, tableName, keys, Helper.GetHostName());
        }
        /// <summary>
        /// 修改记录表，数据库名，记录表名，主键值最后一个修改者的计算机名，只有主键，适合其数据表
        /// </summary>
        public static bool UpdateRowLastEditor(string databaseName, string tableName, object[] keys, string hostName)
        {
            if ((keys == null) || (keys.Length == 0))
            {
                return false;
            }
            StringBuilder builder = new StringBuilder();
            // Joins the keys with "-", so [5, 2] gives "5-2"; GetKeyString uses commas instead.
            foreach (object key in keys)
            {
                builder.Append(string.Format("{0}-", key));
            }
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }

            return UpdateRowLastEditor(databaseName, tableName, builder.ToString(), hostName);
        }
        /// <summary>
        /// 修改记录表，数据库名，记录表名，主键值最后一个修改者的计算机名，只有主键，适合其数据表
        /// </summary>
        public static bool UpdateRowLastEditor(string databaseName, string tableName, string keyString, string hostName)
        {
            if (string.IsNullOrEmpty(databaseName) || string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(keyString) || string.IsNullOrEmpty(hostName))
            {
                return false;
            }
            // Only the key string has its quotes doubled before it is placed in the SQL.
            keyString = keyString.Replace("'", "''");
            string formattedNow = Helper.GetFormattedNow();
            string sqlString = $"UPDATE {Utils.ApplicationSetting.LastEditorTableName} SET UserName = '{hostName}', LogTime = '{formattedNow}' WHERE BranchName = '{databaseName}' AND TableName = '{tableName}' AND RowKey = '{keyString}'";
            // Tries an update first. If it does not touch exactly one row, a new record is
            // inserted, and the result is true only when that insert touches one row.
            if (_TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString) != 1)
            {
                sqlString = $"INSERT INTO {Utils.ApplicationSetting.LastEditorTableName} (BranchName, TableName, RowKey, UserName, LogTime) VALUES ('{databaseName}', '{tableName}', '{keyString}', '{hostName}', '{formattedNow}')";
                return _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString) == 1;
            }

            return true;
        }
        /// <summary>
        /// 清空记录表，数据库名
        /// </summary>
        public static void ClearRowLastEditor(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return;
            }
            // Removes every editor record for that branch name.
            string sqlString = $"DELETE FROM {Utils.ApplicationSetting.LastEditorTableName} WHERE branchname = '{databaseName}'";
            _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString);
        }
        /// <summary>
        /// 清空合并记录，数据库名
        /// </summary>
        public static void ClearMergeReport(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return;
            }
            // Merge reports for the branch are deleted first. Commit-version and report-info rows
            // are then found by having no matching ID left, so this order must be kept or they
            // would survive.
            string sqlString = $"DELETE FROM {Utils.ApplicationSetting.MergeReportTableName} WHERE branchname = '{databaseName}'";
            _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString);
            sqlString = $"DELETE FROM {Utils.ApplicationSetting.MergeReportCommitVersionTableName} WHERE ID NOT IN (SELECT ID FROM {Utils.ApplicationSetting.MergeReportTableName})";
            _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString);
            sqlString = $"DELETE FROM {Utils.ApplicationSetting.MergeReportReportInfoTabTableName} WHERE ID NOT IN (SELECT ID FROM {Utils.ApplicationSetting.MergeReportTableName})";
            _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sqlString);
        }
    }
}
