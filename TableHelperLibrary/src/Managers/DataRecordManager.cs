/*
 * Writes one change-log row per edit into the sys_dataRecord table of a record database. Each row
 * describes the edited tree node, the old and new values, the field, and the user's remark and
 * action. The public Save overloads only fill in defaults (an empty database name, zero tab and
 * field IDs, null values, the 修改 action) and all end in the private ten-argument Save, which
 * builds and stores the row. TranslateValue maps boolean-like text to 是 or 否 for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using GameDesignerToolsHelper;

namespace TableHelperLibrary.Managers
{
    public static class DataRecordManager
    {
        /// <summary>
        /// Action recorded by the overloads that take no action argument.
        /// </summary>
        private const string defaultAction = "修改";
        /// <summary>
        /// Longest node path stored in CatFields before FormatNodeFullPath falls back to the node
        /// text alone.
        /// </summary>
        private const int maxCatFieldLength = 50;

        public static string TranslateValue(string value)
        {
            switch (value)
            {
                case "True":
                    return "是";
                case "False":
                    return "否";
                case "1":
                    return "是";
                case "0":
                    return "否";
            }
            // Any other value, including null or an empty string, also gives 是.
            return "是";
        }

        public static void Save(int modelID, TreeNode currentNode, string remark)
        {
            Save(modelID, currentNode, remark, defaultAction);
        }

        public static void Save(int modelID, TreeNode currentNode, string remark, string action)
        {
            Save("", modelID, 0, 0, currentNode, null, null, null, remark, action);
        }

        public static void Save(int modelID, TreeNode currentNode, string oldValue, string newValue, string remark)
        {
            Save(modelID, currentNode, oldValue, newValue, remark, defaultAction);
        }

        public static void Save(int modelID, TreeNode currentNode, string oldValue, string newValue, string remark, string action)
        {
            Save("", modelID, 0, 0, currentNode, oldValue, newValue, null, remark, action);
        }

        public static void Save(int modelID, int tabID, int fieldID, TreeNode currentNode, string oldValue, string newValue, string fieldDisplayName, string remark)
        {
            Save("", modelID, tabID, fieldID, currentNode, oldValue, newValue, fieldDisplayName, remark, defaultAction);
        }

        public static void Save(string databaseName, int modelID, int tabID, int fieldID, TreeNode currentNode, string oldValue, string newValue, string fieldDisplayName, string remark)
        {
            Save(databaseName, modelID, tabID, fieldID, currentNode, oldValue, newValue, fieldDisplayName, remark, defaultAction);
        }

        private static void Save(string databaseName, int modelID, int tabID, int fieldID, TreeNode currentNode, string oldValue, string newValue, string fieldDisplayName, string remark, string action)
        {
            // An empty databaseName means the record database for TableHelper.CurrentDatabaseName
            // is used.
            string connectionString = !string.IsNullOrEmpty(databaseName) ? TableHelper.GetRecordDatabaseName(databaseName) : TableHelper.GetRecordDatabaseName(TableHelper.CurrentDatabaseName);
            string maxIDCmd = $"SELECT MAX(ID) FROM {Utils.ApplicationSetting.DataRecordTableName}";
            object obj = null;
            DataTable table = null;
            if (string.IsNullOrEmpty(databaseName))
            {
                // MAX(ID) supplies the next ID, and the top-row table supplies the column layout
                // that NewRow needs.
                obj = _TableHelper.ExecuteCommandWithResult(connectionString, maxIDCmd);
                table = _TableHelper.GetDataTableTopRow("sys_dataRecord", connectionString);
            }
            else
            {
                obj = _TableHelper.ExecuteCommandWithResult(connectionString, maxIDCmd);
                table = _TableHelper.GetDataTableTopRow("sys_dataRecord", connectionString);
            }

            DataRow row = table.NewRow();
            // An empty log returns null or DBNull, so the first row gets ID 1; a current maximum
            // of 41 gives 42.
            int id = 1;
            if (!Helper.IsNullOrDBNull(obj))
            {
                id = (int)obj + 1;
            }
            row["ID"] = id;
            row["HostName"] = Helper.GetHostName();
            row["EditTime"] = DateTime.Now;
            string keys = GetPrimaryKeyString(currentNode);
            row["Keys"] = keys;
            // Null old values, new values and display names are stored as empty strings.
            row["OldValue"] = oldValue ?? "";
            row["NewValue"] = newValue ?? "";
            row["ModelID"] = modelID;
            row["TabID"] = tabID;
            row["FieldID"] = fieldID;
            row["NodeName"] = currentNode != null ? currentNode.Text : "";
            row["CatFields"] = FormatNodeFullPath(currentNode);
            row["FieldDisplayName"] = fieldDisplayName ?? "";
            row["Remarks"] = remark;
            row["Action"] = action;
            table.Rows.Add(row);
            // The row is saved through the same table object, which is disposed only after the
            // save.
            _TableHelper.SaveDataTable(table);

            table.Dispose();
        }

        /// <summary>
        /// Joins the object[] held in node.Tag with commas; {3, "abc"} gives "3,abc". A null node,
        /// a Tag that is not an object[], or an empty array gives "".
        /// </summary>
        private static string GetPrimaryKeyString(TreeNode node)
        {
            if (node == null) return "";
            object[] objs = node.Tag as object[];
            if (objs == null || objs.Length == 0)
                return "";
            StringBuilder builder = new StringBuilder();
            foreach (var obj in objs)
            {
                builder.Append(string.Format("{0},", obj));
            }
            if (builder.Length > 0)
                builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        private static string FormatNodeFullPath(TreeNode node)
        {
            if (node == null) return "";
            // FullPath is read only when the node belongs to a TreeView; a detached node uses its
            // own text.
            string path = node.TreeView == null ? node.Text : node.FullPath;
            // A path over 50 characters is replaced by the node text alone; for example, a
            // 60-character path stores only the leaf name.
            if (path.Length > maxCatFieldLength)
                return node.Text;
            return path;
        }
    }
}
