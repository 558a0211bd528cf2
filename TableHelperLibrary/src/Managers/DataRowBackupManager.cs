/*
 * Stores and retrieves whole-row snapshots in a backup table of the log database. UpdateRowContent
 * turns a DataRow into a column-name-to-value dictionary, serializes it, and inserts it with the
 * row's table name, key string, host name and time. GetRowContent reads such a blob back by ID and
 * deserializes it. The GetBackupInfo overloads list the summary columns of backups, filtered by a
 * raw condition, a model, a table name and/or an edit-time range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GameDesignerToolsHelper;

namespace TableHelperLibrary.Managers
{
    public static class DataRowBackupManager
    {
        /// <summary>
        /// Summary columns only; RowContent is left out, so listing queries do not carry the
        /// serialized rows.
        /// </summary>
        private const string selectInfoFieldName = "ID, ModelID, TableName, KeyString, UserName, EditTime";

        public static DataTable GetBackupInfo(string condition)
        {
            // The condition is inserted verbatim as the WHERE clause. A null or empty condition
            // returns null instead of listing every backup.
            if (string.IsNullOrEmpty(condition)) return null;
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE {condition}";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        public static DataTable GetBackupInfo(int modelID)
        {
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE ModelID = {modelID}";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        public static DataTable GetBackupInfo(DateTime beginTime, DateTime endTime)
        {
            string beginTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(beginTime);
            string endTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(endTime);
            // Both bounds go through the same display formatter and are quoted. BETWEEN includes
            // rows at exactly beginTime and exactly endTime.
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE EditTime BETWEEN '{beginTimeFormattedValue}' AND '{endTimeFormattedValue}'";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        public static DataTable GetBackupInfo(int modelID, DateTime beginTime, DateTime endTime)
        {
            string beginTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(beginTime);
            string endTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(endTime);
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE ModelID = {modelID} AND EditTime BETWEEN '{beginTimeFormattedValue}' AND '{endTimeFormattedValue}'";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        public static DataTable GetBackupInfo(string tableName, DateTime beginTime, DateTime endTime)
        {
            string beginTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(beginTime);
            string endTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(endTime);
            // Matches the table name stored by UpdateRowContent, which is the DataTable's
            // TableName.
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE TableName = '{tableName}' AND EditTime BETWEEN '{beginTimeFormattedValue}' AND '{endTimeFormattedValue}'";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        public static DataTable GetBackupInfo(int modelID, string tableName, DateTime beginTime, DateTime endTime)
        {
            string beginTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(beginTime);
            string endTimeFormattedValue = Helper.GetFormattedDateTimeDisplayString(endTime);
            string querySql = $"SELECT {selectInfoFieldName} FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE ModelID = {modelID} AND TableName = '{tableName}' AND EditTime BETWEEN '{beginTimeFormattedValue}' AND '{endTimeFormattedValue}'";
            DataTable table = _TableHelper.GetDataTable("DataRowBackup", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return table;
        }

        /// <summary>
        /// Returns null when there is no row, when the value is DBNull or is not a non-empty byte
        /// array, or when deserializing fails or yields something other than a
        /// Dictionary&lt;string, object&gt;. Exceptions are swallowed by the empty catch.
        /// </summary>
        public static Dictionary<string, object> GetRowContent(int id)
        {
            string sql = $"SELECT RowContent FROM {Utils.ApplicationSetting.DataRowBackupTableName} WHERE ID = {id}";
            object obj = _TableHelper.ExecuteCommandWithResult(Utils.ApplicationSetting.LogDatabaseName, sql);
            if (Helper.IsNullOrDBNull(obj)) return null;
            byte[] bytes = obj as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            Dictionary<string, object> value = null;
            try
            {
                value = Helper.Deserialize(bytes) as Dictionary<string, object>;
            }
            catch{}
            return value;
        }

        /// <summary>
        /// Copies every column of the row into a dictionary keyed by column name, with DBNull
        /// values kept as they are.
        /// </summary>
        private static Dictionary<string, object> GetRowContentDic(DataRow dataRow)
        {
            if (dataRow == null) return null;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string columnName;
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                columnName = column.ColumnName;
                dic[columnName] = dataRow[columnName];
            }
            return dic;
        }

        /// <summary>
        /// Returns false without writing when the row is null, has no key string, or cannot be
        /// serialized.
        /// </summary>
        public static bool UpdateRowContent(int modelID, DataRow dataRow)
        {
            if (dataRow == null) return false;
            string keyString = TableHelper.GetKeyString(dataRow);
            if (string.IsNullOrEmpty(keyString))
                return false;
            Dictionary<string, object> content = GetRowContentDic(dataRow);
            if (content == null) return false;
            byte[] bytes = null;
            try
            {
                bytes = Helper.Serialize(content);
            }
            catch
            {
                bytes = null;
            }
            if (bytes == null) return false;
            string tableName = dataRow.Table.TableName;
            string userName = Helper.GetHostName();
            // Only the integer modelID is formatted into the SQL; the other values go through
            // parameters. The edit time is sent as formatted text typed NVarChar, and the blob is
            // typed Image.
            string sql = string.Format("INSERT INTO {0} (ModelID, TableName, KeyString, UserName, EditTime, RowContent) VALUES ({1}, @tableName, @keyString, @userName, @editTime, @data)", "DataRowBackup", modelID);
            string[] fieldNames = new string[] { "@tableName", "@keyString", "@userName", "@editTime", "@data" };
            SqlDbType[] sqlTypes = new SqlDbType[] { SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.Image };
            object[] values = new object[] { tableName, keyString, userName, Helper.GetFormattedNow(), bytes };
            _TableHelper.ExecuteCommand(Utils.ApplicationSetting.LogDatabaseName, sql, fieldNames, sqlTypes, values);
            // true means the insert was issued; the result of ExecuteCommand is not inspected.
            return true;
        }
    }
}
