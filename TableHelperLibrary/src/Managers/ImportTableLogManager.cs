/*
 * Records table imports in a TableImportLog table of the log database. UpdateLogTable turns the
 * table before and after an import into text and encodes both with one encoding. It then inserts
 * them with the current database name, the table name, host name and time, and the encoding's code
 * page. GetOriginTableContent and GetNewTableContent read one of the two blobs back by ID, decode
 * it with the stored code page, and rebuild a DataTable. ClearLogTable deletes every entry of one
 * branch.
 */
using System.Text;
using System.Data;
using GameDesignerToolsHelper;

namespace TableHelperLibrary.Managers
{
    public static class ImportTableLogManager
    {
        public static void UpdateLogTable(string tableName, DataTable originTable, DataTable newTable)
        {
            // Encoding.Default depends on the machine's settings; its code page is stored with the
            // row, so reading back uses the same encoding.
            UpdateLogTable(tableName, originTable, newTable, Encoding.Default);
        }

        public static void UpdateLogTable(string tableName, DataTable originTable, DataTable newTable, Encoding encoding)
        {
            // Any missing input, or a table that turns into empty text, returns silently with no
            // log row written.
            if (string.IsNullOrEmpty(tableName) ||
                originTable == null ||
                newTable == null || 
                encoding == null) 
                return;
            string originTableString = Helper.GetString(originTable);
            if (string.IsNullOrEmpty(originTableString)) return;
            string newTableString = Helper.GetString(newTable);
            if (string.IsNullOrEmpty(newTableString)) return;
            byte[] originTableBytes = encoding.GetBytes(originTableString);
            if (originTableBytes == null) return;
            byte[] newTableBytes = encoding.GetBytes(newTableString);
            if (newTableBytes == null) return;
            string userName = Helper.GetHostName();
            // The code page is written into the SQL as an integer literal rather than as a
            // parameter.
            string sql = string.Format("INSERT INTO {0} (BranchName, TableName, UserName, ImportTime, OriginTableContent, NewTableContent, EncodingCodePage) VALUES (@branchName, @tableName, @userName, @importTime, @originTableData, @newTableData, {1})", "TableImportLog", encoding.CodePage);
            string[] fieldNames = new string[] { "@branchName", "@tableName", "@userName", "@importTime", "@originTableData", "@newTableData" };
            SqlDbType[] sqlTypes = new SqlDbType[] { SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.Image, SqlDbType.Image };
            // BranchName is the current database name, which ClearLogTable later matches.
            object[] values = new object[] { TableHelper.CurrentDatabaseName, tableName, userName, Helper.GetFormattedNow(), originTableBytes, newTableBytes };
            _TableHelper.ExecuteCommand(Utils.ApplicationSetting.LogDatabaseName, sql, fieldNames, sqlTypes, values);
        }

        public static DataTable GetImportTableLogInfo()
        {
            return GetImportTableLogInfo("");
        }

        public static DataTable GetImportTableLogInfo(string condition)
        {
            // An empty condition becomes 1 = 1, so every import is listed.
            if (string.IsNullOrEmpty(condition))
                condition = "1 = 1";
            string querySql = $"SELECT ID, TableName, UserName, ImportTime FROM {Utils.ApplicationSetting.TableImportLogTableName} WHERE {condition}";
            DataTable dt = _TableHelper.GetDataTable("TableImportLog", querySql, Utils.ApplicationSetting.LogDatabaseName);
            return dt;
        }

        public static DataTable GetOriginTableContent(int id)
        {
            return GetTableContent(id, "OriginTableContent");
        }

        public static DataTable GetNewTableContent(int id)
        {
            return GetTableContent(id, "NewTableContent");
        }

        private static DataTable GetTableContent(int id, string fieldName)
        {
            string querySql = $"SELECT EncodingCodePage, {fieldName} FROM {Utils.ApplicationSetting.TableImportLogTableName} WHERE ID = {id}";
            byte[] bytes = null;
            Encoding encoding = null;
            // The bytes and the encoding are copied out inside the using block, so the table is
            // disposed before decoding.
            using (DataTable dt = _TableHelper.GetDataTable("TableImportLog", querySql, Utils.ApplicationSetting.LogDatabaseName))
            {
                if (dt.Rows.Count == 0) return null;
                DataRow dataRow = dt.Rows[0];
                // A missing code page reads as 0, and Encoding.GetEncoding(0) returns the default
                // encoding.
                int encodingCodePage = Helper.GetDatabaseIntValue(dataRow["EncodingCodePage"], 0);
                encoding = Encoding.GetEncoding(encodingCodePage);
                bytes = dataRow[fieldName] as byte[];
            }
            if (bytes == null || bytes.Length == 0 || encoding == null) return null;
            string content = encoding.GetString(bytes);
            if (string.IsNullOrEmpty(content)) return null;
            return Helper.GetDataTable(content);
        }

        public static void ClearLogTable(string databaseName)
        {
            // Deletes every import entry whose BranchName equals databaseName.
            string sql = $"DELETE FROM {Utils.ApplicationSetting.TableImportLogTableName} WHERE BranchName = '{databaseName}'";
            _TableHelper.ExecuteCommand(TableHelper.LogDatabaseName, sql);
        }
    }
}
