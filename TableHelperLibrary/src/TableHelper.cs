/*
 * Gives the rest of the tool static access to branch-aware data. Most reads, writes and commands
 * get a BranchTableHelper from BranchInfo, using the table name and the shared
 * currentDatabaseName, and hand the work to it. Init must run first: it loads the connection
 * settings, picks the head database when no name is given and initializes BranchInfo.
 * SwitchTemplateDB and RevertDB move all these calls to another database and back. The class also
 * builds INSERT, UPDATE, DELETE and key-filter text from name and value arrays, checks new keys
 * through IdFactory before saving, caches one-row tables by lowercase name and writes error logs
 * to the log database.
 */
namespace TableHelperLibrary
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using GameDesignerToolsHelper;
    using System.Windows.Forms;
    using System.Text;
    using TableHelperLibrary.Items;
    using TableHelperLibrary.Managers;
    using TableHelperLibrary.Utils;
    using Helper = GameDesignerToolsHelper.Helper;

    public static class TableHelper
    {
		/// <summary>
		/// Set by Init and never cleared here; Uninited only guards Uninit so its teardown runs
		/// once.
		/// </summary>
		public static bool Inited { get; private set; }
		public static bool Uninited { get; private set; }

		/// <summary>
		/// Database used to pick the branch helper for almost every call below, and changed by
		/// Init, SwitchTemplateDB and RevertDB.
		/// </summary>
		private static string currentDatabaseName = null;
		public static string CurrentDatabaseName
		{
			get { return currentDatabaseName; }
			set
			{
				// Null or empty assignments are ignored, so the previous database stays selected.
				if (!string.IsNullOrEmpty(value))
				{
					currentDatabaseName = value;
				}
			}
		}

		public static string HeadDatabaseName
		{
			get
			{
				return ApplicationSetting.HeadDatabaseName;
			}
		}

		public static string SkillDatabaseName
		{
			get
			{
				return ApplicationSetting.SkillDatabaseName;
			}
		}

		public static string SkillTestDatabaseName
		{
			get
			{
				return ApplicationSetting.SkillTestDatabaseName;
			}
		}

		public static string LogDatabaseName
		{
			get
			{
				return ApplicationSetting.LogDatabaseName;
			}
		}

        public static string AIScriptDatabaseName
        {
            get
            {
                return ApplicationSetting.AIScriptDatabaseName;
            }
        }

		/// <summary>
		/// Cache from lowercase table name to the one-row table read by GetDataTableTopRow. The
		/// same instances are returned to callers and are disposed when the cache is cleared.
		/// </summary>
		private static Dictionary<string, DataTable> tableTopRowDic = new Dictionary<string,DataTable>();
		/// <summary>
		/// True while no template switch is active. SwitchTemplateDB refuses while it is false, so
		/// only one switch can be active at a time.
		/// </summary>
		private static bool isRevertedDatabase = true;

        public static void Init()
        {
            // An empty name makes the other overload fall back to the head database.
            Init("");
        }
        public static void Init(string databaseName)
        {
            // Disposes one-row tables cached for a previous database before the database may
            // change.
            ClearTableRopRowDic();
            ConfigManager.LoadConnectionConfigValue();
            currentDatabaseName = string.IsNullOrEmpty(databaseName) ? ApplicationSetting.HeadDatabaseName : databaseName;
            // BranchInfo gets the raw argument, which may be empty, not the name resolved on the
            // line above.
            BranchInfo.Init(databaseName);
            Inited = true;
        }
        public static void Uninit()
        {
            if (Uninited)
            {
                return;
            }
            ClearTableRopRowDic();
            tableTopRowDic = null;
            Uninited = true;
        }
        private static void ClearTableRopRowDic()
        {
            // Disposes every cached table before emptying the dictionary, including tables that
            // callers still hold.
            foreach (DataTable dataTable in tableTopRowDic.Values)
            {
                dataTable.Dispose();
            }
            tableTopRowDic.Clear();
        }

        #region 与Branch相关的操作
        /// <summary>
        /// Lazily built, sorted branch list. Null means the next GetBranchItemGroup call reloads it
        /// from the database.
        /// </summary>
        static List<BranchItem> branchItemGroup = null;
        public static void UpdateBranchItemGroup()
        {
            // The list is cleared in place, so callers still holding the old reference also see it
            // empty.
            if (branchItemGroup != null)
            {
                branchItemGroup.Clear();
            }
            branchItemGroup = null;
        }
        //获得分支组
        public static List<BranchItem> GetBranchItemGroup()
        {
            if (branchItemGroup != null)
            {
                return branchItemGroup;
            }
            // Both branch tables are always read from the head database, whatever database is
            // current.
            branchItemGroup = new List<BranchItem>();
            //获得分支组的内容
            using (DataTable branchSharedDataTable = _TableHelper.GetDataTable("sys_Branch", ApplicationSetting.HeadDatabaseName))
            {
                using (DataTable branchLocalDataTable = _TableHelper.GetDataTable("sys_BranchLocal", ApplicationSetting.HeadDatabaseName))
                {
                    // Shared rows are converted with false and local rows with true. The two parts
                    // are then merged and sorted by BranchName with culture-sensitive string
                    // comparison.
                    branchItemGroup.AddRange(Utils.Helper.GetBranchItemGroup(branchSharedDataTable, false));
                    branchItemGroup.AddRange(Utils.Helper.GetBranchItemGroup(branchLocalDataTable, true));
                    //排序
                    branchItemGroup.Sort((a, b) => { return a.BranchName.CompareTo(b.BranchName); });
                }
            }
            return branchItemGroup;
        }
        #endregion

        #region 合并读取
        /// <summary>
        /// 从多个分支中读取数据，直到读到为止
        /// </summary>
        public static object ExecuteCombineScalar(string tableName, string sqlString, List<string> databaseNameGroup)
        {
            // Returns null on any empty argument. Beyond this check, tableName plays no part in
            // the query.
            if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(sqlString) || (databaseNameGroup == null) || (databaseNameGroup.Count == 0))
            {
                return null;
            }
            object result;
            // Databases are tried in list order and the first non-null, non-DBNull result wins.
            // For [A, B], where A yields DBNull and B yields 7, the result is 7. Null is returned
            // if every database yields nothing.
            foreach (string databaseName in databaseNameGroup)
            {
                result = _TableHelper.ExecuteCommandWithResult(databaseName, sqlString);
                if (!Helper.IsNullOrDBNull(result))
                {
                    return result;
                }
            }
            return null;
        }
		/// <summary>
		/// Returns null on any empty argument. Otherwise the first database's table is returned and
		/// is owned by the caller.
		/// </summary>
		public static DataTable GetCombineDataTable(string tableName, string sqlString, List<string> databaseNameGroup)
		{
			if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(sqlString) || (databaseNameGroup == null) || (databaseNameGroup.Count == 0))
			{
				return null;
			}
			string databaseName = databaseNameGroup[0];
			DataTable foundationDataTable = _TableHelper.GetDataTable(tableName, sqlString, databaseName);
			// Each later database's result is passed with the foundation table to
			// Utils.Helper.CombineDataTable, in list order, and then disposed.
			for (int i = 1; i < databaseNameGroup.Count; i++)
			{
				databaseName = databaseNameGroup[i];
				using (DataTable patchDataTable = _TableHelper.GetDataTable(tableName, sqlString, databaseName))
				{
					Utils.Helper.CombineDataTable(foundationDataTable, patchDataTable);
				}
			}
			return foundationDataTable;
		}
		#endregion

		#region 与Database相关的操作
		/// <summary>
		/// Linear search over the cached branch list, which is loaded on first use. Returns "" when
		/// no branch has this database name.
		/// </summary>
		public static string GetBranchName(string databaseName)
        {
            List<BranchItem> list = GetBranchItemGroup();
            foreach (BranchItem item in list)
            {
                if (item.DatabaseName == databaseName)
                {
                    return item.BranchName;
                }
            }
            return "";
        }
		/// <summary>
		/// Reverse of GetBranchName: returns "" when no branch has this name.
		/// </summary>
		public static string GetDatabaseName(string branchName)
		{
			List<BranchItem> list = GetBranchItemGroup();
			foreach (BranchItem item in list)
			{
				if (item.BranchName == branchName)
				{
					return item.DatabaseName;
				}
			}
			return "";
		}
        /// <summary>
        /// Saves the current name so RevertDB can restore it. Returns false with no change when a
        /// switch is already active or the name is empty, so switches cannot nest; each successful
        /// call needs a matching RevertDB.
        /// </summary>
        public static bool SwitchTemplateDB(string databaseName)
        {
            if (isRevertedDatabase && !string.IsNullOrEmpty(databaseName))
            {
                lastDatabaseName = currentDatabaseName;
                currentDatabaseName = databaseName;
                isRevertedDatabase = false;
                return true;
            }
            return false;
        }
        private static string lastDatabaseName = null;
        /// <summary>
        /// Restores the saved name only while a switch is active; a second call does nothing.
        /// </summary>
        public static void RevertDB()
        {
            if (!isRevertedDatabase)
            {
                currentDatabaseName = lastDatabaseName;
                isRevertedDatabase = true;
            }
        }
        #endregion

        #region 与DataTable相关的操作
        /// <summary>
        /// 获得数据表
        /// </summary>
        public static DataTable GetDataTable(string tableName)
        {
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
            return branchTableHelper.GetDataTable(tableName);
        }
		/// <summary>
		/// 获得数据表
		/// </summary>
		public static DataTable GetDataTableTopRow(string tableName)
		{
			// Lowercased so the cache key matches the lookup in GetDataTableTopRowFromCache.
			tableName = tableName.ToLower();
			string sqlString = "SELECT TOP 1 * FROM " + tableName;
			BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
			DataTable dataTable = branchTableHelper.GetDataTable(tableName, sqlString);
			// Stores the fresh table under the lowercase name, replacing any earlier entry for
			// that table.
			tableTopRowDic[tableName] = dataTable;
			return dataTable;
		}
		/// <summary>
		/// 获得数据表的第一行
		/// </summary>
		public static DataRow GetTop1Row(string tableName)
		{
			// Always queries afresh instead of using the cache. Returns null when the table has no
			// rows.
			DataTable table = GetDataTableTopRow(tableName);
			if (table.Rows.Count == 0)
			{
				return null;
			}
			return table.Rows[0];
		}
		/// <summary>
		/// 获得数据表
		/// </summary>
		public static DataTable GetDataTableTopRowFromCache(string tableName)
		{
			tableName = tableName.ToLower();
			DataTable dataTable = null;
			// On a cache hit the stored instance is returned. A miss fetches the table and caches
			// it through GetDataTableTopRow.
			if (tableTopRowDic.ContainsKey(tableName))
			{
				dataTable = tableTopRowDic[tableName];
			}
			else
			{
				dataTable = GetDataTableTopRow(tableName);
			}
			return dataTable;
		}
		/// <summary>
        /// 获得数据表
        /// </summary>
        public static DataTable GetDataTable(string tableName, string filter, string order)
        {
            // For example ("sys_id_pool", "TableName = 'x'", null) becomes "SELECT * FROM
            // sys_id_pool WHERE TableName = 'x'".
            string sqlString = GetSqlString(tableName, filter, order);
            return GetDataTable(tableName, sqlString);
        }
        /// <summary>
        /// 获得数据表
        /// </summary>
        public static DataTable GetDataTable(string tableName, string sqlString)
        {
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
            return branchTableHelper.GetDataTable(tableName, sqlString);
        }
		/// <summary>
		/// 在第一个数据表所在的分支中读取数据
		/// </summary>
		public static DataTable GetDataTable(string[] tableNameGroup, string sqlString)
		{
			// Only the first table name chooses the branch; the SQL may name other tables that
			// live in that branch. Returns null for a null or empty group.
			if ((tableNameGroup == null) || (tableNameGroup.Length == 0))
			{
				return null;
			}
			string tableName = tableNameGroup[0];
			BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
			return branchTableHelper.GetDataTable(tableName, sqlString);
		}
        #endregion

        #region 与PrimaryKey相关的操作
        public static string[] GetPrimarykeyColumnName(string tableName)
        {
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
            return branchTableHelper.GetKeyColumnNames(tableName);
        }
        /// <summary>
        /// Pairs key values with key columns by position and escapes quotes in each value. Columns
        /// [ID, Level] with keys [5, 2] give "[ID] = '5' AND [Level] = '2'". Returns "" on empty
        /// input or when the table has no key columns.
        /// </summary>
        public static string GetPrimaryKeyFilter(string tableName, object[] keys)
        {
            if (string.IsNullOrEmpty(tableName) || (keys == null) || (keys.Length == 0))
            {
                return "";
            }
            string[] columnNameGroup = GetPrimarykeyColumnName(tableName);
            if ((columnNameGroup == null) || (columnNameGroup.Length == 0))
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < columnNameGroup.Length; i++)
            {
                builder.Append($"[{columnNameGroup[i]}] = '{EscapeSqlText(Convert.ToString(keys[i]))}' AND ");
            }
            // Strips the trailing " AND " (five characters) left by the loop.
            builder.Remove(builder.Length - 5, 5);
            return builder.ToString();
        }
        #endregion

        #region 与update insert delete 相关的操作
        public static int SaveTable(DataTable table)
		{
			return SaveTable(table, true);
		}
        /// <summary>
        /// When checkKeyConflict is set, each Added row is checked; Modified and Deleted rows are
        /// not. Any conflict cancels the whole save and returns 0; otherwise returns what the
        /// branch helper's SaveTable returns.
        /// </summary>
        public static int SaveTable(DataTable table, bool checkKeyConflict)
		{
			int result = 0;
			bool updateSave = true;
			// The loop goes on after a conflict, so each conflicting row raises its own message
			// box.
			foreach (DataRow row in table.Rows)
            {
                if (checkKeyConflict && row.RowState == DataRowState.Added && !CheckAndAddDataRow(table.TableName, row))
                {
                    Helper.ShowInformationBox($"数据表 {table.TableName} ID冲突！", "更新数据表");
                    updateSave = false;
                }
            }
			if (updateSave)
			{
				BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(table.TableName, currentDatabaseName);
				result = branchTableHelper.SaveTable(table);
			}
			return result;
		}
        public static int ExecuteCommand(string tableName, string sqlString)
        {
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
            return branchTableHelper.ExecuteCommand(sqlString);
        }
		/// <summary>
		/// Wraps the single parameter into one-element arrays for the array overload.
		/// </summary>
		public static int ExecuteCommand(string tableName, string sqlString, string parameterName, SqlDbType parameterType, object parameterValue)
		{
			return ExecuteCommand(tableName, sqlString, new string[] { parameterName }, new SqlDbType[] { parameterType }, new object[] { parameterValue });
		}
		public static int ExecuteCommand(string tableName, string sqlString, string[] parameterNameGroup, SqlDbType[] parameterTypeGroup, object[] parameterValueGroup)
		{
			BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
			return branchTableHelper.ExecuteCommand(tableName, sqlString, parameterNameGroup, parameterTypeGroup, parameterValueGroup);
		}
		/// <summary>
		/// 命令对象执行多个数据表，数据表必须在同一个分支。例如，读取sys_Branch、sys_BranchLocal表
		/// </summary>
        public static int ExecuteCommand(string[] tableNameGroup, string sqlString)
        {
			// Throws when the tables resolve to different branch helpers.
			BranchTableHelper branchTableHelper = CheckAndGetBranchTableHelper(tableNameGroup);
			return branchTableHelper.ExecuteCommand(sqlString);
        }
		public static object ExecuteCommandWithResult(string tableName, string sqlString)
		{
			BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
			return branchTableHelper.ExecuteScalar(sqlString);
		}
		[Obsolete("Use ExecuteCommandWithResult Instead")]
		public static object ExecuteScalar(string tableName, string sqlString)
		{
			return ExecuteCommandWithResult(tableName, sqlString);
		}
		/// <summary>
		/// 命令对象执行多个数据表，数据表必须在同一个分支。例如，读取sys_Branch、sys_BranchLocal表
		/// </summary>
		public static object ExecuteCommandWithResult(string[] tableNameGroup, string sqlString)
		{
			BranchTableHelper branchTableHelper = CheckAndGetBranchTableHelper(tableNameGroup);
			return branchTableHelper.ExecuteScalar(sqlString);
		}
		[Obsolete("Use ExecuteCommandWithResult Instead")]
		public static object ExecuteScalar(string[] tableNameGroup, string sqlString)
		{
			return ExecuteCommandWithResult(tableNameGroup, sqlString);
		}
        /// <summary>
        /// Returns -1 when the arrays are null, empty or of unequal length. Values go into the SQL
        /// unquoted, so callers pass SQL literals such as 3 or 'abc'.
        /// </summary>
        public static int UpdateRow(string tableName, string filter, string[] fieldNameGroup, object[] fieldValueGroup)
        {
            string sqlString = GetUpdateSqlString(tableName, filter, fieldNameGroup, fieldValueGroup);
            if (string.IsNullOrEmpty(sqlString))
            {
                return -1;
            }
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, currentDatabaseName);
            return branchTableHelper.ExecuteCommand(sqlString);
        }
		public static int UpdateRow(string tableName, string filter, string fieldName, object fieldValue)
		{
			return UpdateRow(tableName, filter, new string[] { fieldName }, new object[] { fieldValue });
		}
		/// <summary>
        /// 命名约定：
        /// FieldName：数据表字段名
        /// FieldValue：字段值
        /// </summary>
        public static int InsertRow(string tableName, string[] fieldNameGroup, object[] fieldValueGroup)
        {
            // Returns -1 for null, empty or mismatched arrays before any database work is done.
            if ((fieldNameGroup == null) || (fieldValueGroup == null))
            {
                return -1;
            }
            if ((fieldNameGroup.Length == 0) || (fieldValueGroup.Length == 0) || (fieldNameGroup.Length != fieldValueGroup.Length))
            {
                return -1;
            }
            // Collects key values by walking the fields in order and taking a value only when the
            // field matches the next expected key column, ignoring case. Keys [ID, Level] with
            // fields [Name, ID, Level] give [idValue, levelValue]; if Level came before ID, it
            // would be passed over and keys[1] would stay null.
            string[] keyColumnNameGroup = GetPrimarykeyColumnName(tableName);
            object[] keys = new object[keyColumnNameGroup.Length];
            int keyIndex = 0;
            for (int i = 0; i < fieldNameGroup.Length && keyIndex < keys.Length; i++)
            {
                if (keyColumnNameGroup[keyIndex].ToLower() == fieldNameGroup[i].ToLower())
                {
                    keys[keyIndex] = fieldValueGroup[i];
                    keyIndex++;
                }
            }
            // IdFactory.CheckID returns the table where these keys already exist. A non-empty
            // result throws before anything is inserted.
            string idTableName = IdFactory.CheckID(tableName, keys, currentDatabaseName);
            if (!string.IsNullOrEmpty(idTableName))
            {
                throw new Exception($"ID在 {idTableName} 已存在！");
            }
            // Every value is written as a quoted string with quotes doubled. Fields [ID, Name]
            // with values [7, "it's"] give INSERT INTO t ([ID], [Name]) VALUES ('7', 'it''s').
            StringBuilder builder = new StringBuilder();
            builder.Append($"INSERT INTO {tableName} (");
            foreach (string fieldName in fieldNameGroup)
            {
                builder.Append($"[{fieldName}], ");
            }
            builder.Remove(builder.Length - 2, 2);
            builder.Append(") VALUES (");
            foreach (object fieldValue in fieldValueGroup)
            {
                builder.Append($"'{EscapeSqlText(Convert.ToString(fieldValue))}', ");
            }
            builder.Remove(builder.Length - 2, 2);
            builder.Append(")");
            int result = ExecuteCommand(tableName, builder.ToString());
            return result;
        }
        public static int RemoveRow(string tableName, string filter)
        {
            // An empty filter returns 0 without running anything, so this method never deletes a
            // whole table.
            if (string.IsNullOrEmpty(filter))
            {
                return 0;
            }
            string sqlString = $"DELETE FROM {tableName} WHERE {filter}";
            int result = ExecuteCommand(tableName, sqlString);
            return result;
        }
        public static int RemoveRow(string tableName, object[] keys)
        {
            // Builds the WHERE text from the primary key. An empty filter (no keys or no key
            // columns) returns 0 without deleting.
            string filter = GetPrimaryKeyFilter(tableName, keys);
            if (string.IsNullOrEmpty(filter))
            {
                return 0;
            }
            return RemoveRow(tableName, filter);
        }
        #endregion

        #region 与ID相关的操作
        public static string GetFilter(string tableName, object[] keys)
        {
            return GetPrimaryKeyFilter(tableName, keys);
        }
        public static object[] GetNewId(string tableName, object[] keys)
        {
            return IdFactory.GetNewID(tableName, keys, currentDatabaseName);
        }
        public static object[] GetNewId(string tableName, object[] keys, string fieldName)
        {
            return IdFactory.GetNewID(tableName, keys, fieldName, currentDatabaseName);
        }
        public static int GetNewId(string tableName, int initialID)
        {
            // Passes initialID as a one-element key and casts the first returned element to int,
            // which throws if IdFactory returns another type.
            object[] result = GetNewId(tableName, new object[] { initialID });
            int id = (int)result[0];
            return id;
        }
        public static int GetNewId(string tableName, int initialID, string fieldName)
        {
            return IdFactory.GetNewID(tableName, initialID, fieldName, currentDatabaseName);
        }
        /// <summary>
        /// 本方法依赖于GetMaxID方法
        /// </summary>
        public static int GetUnusedID(string tableName, string fieldName)
        {
            return IdFactory.GetUnusedID(tableName, fieldName);
        }
        /// <summary>
        /// Returns MAX + 1, not the maximum: a maximum of 41 gives 42. With no rows MAX yields NULL
        /// and the result is 1. The cast requires an int column.
        /// </summary>
        public static int GetMaxID(string tableName, string fieldName, string condition)
        {
            string sqlString = $"SELECT MAX([{fieldName}]) FROM {tableName}";
            if (!string.IsNullOrEmpty(condition))
            {
                sqlString = $"{sqlString} WHERE {condition}";
            }
            int nextID = 1;
            object scalar = ExecuteCommandWithResult(tableName, sqlString);
            if (!Helper.IsNullOrDBNull(scalar))
            {
                nextID = (int)scalar + 1;
            }
            return nextID;
        }
        public static int GetLastID(string tableName, string fieldName)
        {
            // Reads LastID from the ID pool through the branch that holds sys_id_pool. Returns 0
            // when no row matches.
            string sqlString = $"SELECT LastID FROM {ApplicationSetting.IDPoolTableName} WHERE TableName = '{tableName}' AND FieldName = '{fieldName}'";
            object scalar = ExecuteCommandWithResult("sys_id_pool", sqlString);
			return Helper.GetDatabaseIntValue(scalar, 0);
        }
        /// <summary>
        /// 更新ID池，ID池一旦有变化就立即更新，方便进行分支合并或其他操作
        /// </summary>
        public static void UpdateIDPool(string tableName, string fieldName, int newLastID)
        {
            string filter = $"TableName = '{tableName}' AND FieldName = '{fieldName}'";
            using (DataTable dataTable = GetDataTable("sys_id_pool", filter, null))
            {
                DataRow dataRow = null;
                bool changed = false;
                try
                {
                    // Inserts a pool row if none exists. Otherwise LastID only ever rises: with 10
                    // stored, 8 changes nothing and 12 is saved.
                    if (dataTable.Rows.Count == 0)
                    {
                        dataRow = dataTable.NewRow();
                        dataRow["TableName"] = tableName;
                        dataRow["FieldName"] = fieldName;
                        dataRow["LastID"] = newLastID;
                        dataTable.Rows.Add(dataRow);
                        changed = true;
                    }
                    else
                    {
                        dataRow = dataTable.Rows[0];
                        int lastID = (int)dataRow["LastID"];
                        if (newLastID > lastID)
                        {
                            dataRow["LastID"] = newLastID;
                            changed = true;
                        }
                    }
                    if (changed)
                    {
                        // SaveTable runs with key checking, so a newly added pool row also goes
                        // through CheckAndAddDataRow.
                        SaveTable(dataTable);
                    }
                }
                catch
                {
                    // Any failure rolls back the in-memory changes and is swallowed, so the caller
                    // is not told the pool was left unchanged.
                    dataTable.RejectChanges();
                }
            }
        }
        /// <summary>
        /// 用于本地配置的非请求ID
        /// </summary>
        public static object[] GetNonrequestedId(string tableName, object[] keys)
        {
            return IdFactory.GetNewID(tableName, keys, currentDatabaseName);
        }
        #endregion

        #region 获得update字符串
        /// <summary>
        /// Returns "" for null, empty or mismatched arrays. Each value is written by its ToString
        /// without quotes: fields [Level, Name] with values [3, "'a'"] give "UPDATE t SET [Level] =
        /// 3, [Name] = 'a'".
        /// </summary>
        private static string GetUpdateSqlString(string tableName, string filter, string[] fieldNameGroup, object[] fieldValueGroup)
        {
            if ((fieldNameGroup == null) || (fieldValueGroup == null))
            {
                return "";
            }
            if ((fieldNameGroup.Length == 0) || (fieldValueGroup.Length == 0) || (fieldNameGroup.Length != fieldValueGroup.Length))
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append($"UPDATE {tableName} SET ");
            for (int i = 0; i < fieldNameGroup.Length; i++)
            {
                builder.Append($"[{fieldNameGroup[i]}] = {fieldValueGroup[i]}, ");
            }
            builder.Remove(builder.Length - 2, 2);
            // With an empty filter no WHERE clause is added and the statement affects every row.
            if (!string.IsNullOrEmpty(filter))
            {
                builder.Append($" WHERE {filter}");
            }
            return builder.ToString();
        }
        #endregion

        #region 与主键相关的操作
        /// <summary>
        /// Reads the row's DataTable.PrimaryKey, so that table must have PrimaryKey set; if not, an
        /// empty array is returned. Values come in PrimaryKey order.
        /// </summary>
        public static object[] GetKeyValues(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            object[] keys = new object[dataRow.Table.PrimaryKey.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                string columnName = dataRow.Table.PrimaryKey[i].ColumnName;
                keys[i] = dataRow[columnName];
            }
            return keys;
        }
        public static string GetKeyString(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            object[] keyGroup = GetKeyValues(dataRow);
            if ((keyGroup == null) || (keyGroup.Length == 0))
            {
                return null;
            }
            // Joins the key values with commas, e.g. [5, 2] gives "5,2".
            StringBuilder keyStringBuilder = new StringBuilder();
            foreach (object key in keyGroup)
            {
                keyStringBuilder.Append(string.Format("{0},", key));
            }
            //去掉结尾的","
            keyStringBuilder.Remove(keyStringBuilder.Length - 1, 1);
            return keyStringBuilder.ToString();
        }
        /// <summary>
        /// True only when every key's ToString parses as an int. False for a null or empty array.
        /// </summary>
        private static bool IsAllNumber(object[] keys)
        {
            if ((keys == null) || (keys.Length == 0))
            {
                return false;
            }
            int intKey;
            foreach (object key in keys)
            {
                if (!int.TryParse(key.ToString(), out intKey))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Leaves non-integer keys untouched. Otherwise writes IdFactory's new keys back in
        /// PrimaryKey order, the same order GetKeyValues used.
        /// </summary>
        public static void ResetKeyValue(string tableName, DataRow dataRow)
        {
            object[] keys = GetKeyValues(dataRow);
            if (!IsAllNumber(keys))
            {
                //如果不是全数字，就无法生成新ID
                return;
            }
            keys = GetNewId(tableName, keys);
            int i = 0;
            foreach (DataColumn key in dataRow.Table.PrimaryKey)
            {
                dataRow[key] = keys[i];
                i++;
            }
        }
        /// <summary>
        /// Non-branch tables always pass. For branch tables the row's own keys are sent to
        /// IdFactory as the starting point, and any difference in the returned keys counts as a
        /// conflict.
        /// </summary>
        private static bool CheckAndAddDataRow(string tableName, DataRow dataRow)
        {
            if (!BranchInfo.IsBranchTable(tableName))
            {
                //如果不是分支表就直接返回
                return true;
            }
            object[] keys = GetKeyValues(dataRow);
            // The copy keeps the original values for comparison even if GetNewID writes into the
            // array it receives.
            object[] newKeys = keys.Clone() as object[];
            newKeys = GetNewId(tableName, newKeys);
            for (int i = 0; i < keys.Length; i++)
            {
                // Compares boxed values with Equals, so the types must match too: an int 5 and a
                // long 5 count as different.
                if (!newKeys[i].Equals(keys[i]))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        internal static string GetSqlString(string tableName, string filter, string order)
        {
            string sqlString = $"SELECT * FROM {tableName}";
            if (!string.IsNullOrEmpty(filter))
            {
                sqlString += $" WHERE {filter}";
            }
            if (!string.IsNullOrEmpty(order))
            {
                sqlString += $" ORDER BY {order}";
            }
            return sqlString;
        }

        /// <summary>
        /// 检查数据表是否在同一个数据库中，并返回该数据库的BranchTableHelper
        /// </summary>
        private static BranchTableHelper CheckAndGetBranchTableHelper(string[] tableNameGroup)
        {
            // Needs at least one name. Helpers are compared by reference, so tables belong
            // together only when BranchInfo returns the very same instance.
            BranchTableHelper branchTableHelper0 = BranchInfo.GetBranchTableHelper(tableNameGroup[0], currentDatabaseName);
            for (int i = 1; i < tableNameGroup.Length; i++)
            {
                BranchTableHelper branchTableHelper1 = BranchInfo.GetBranchTableHelper(tableNameGroup[i], currentDatabaseName);
                if (branchTableHelper0 != branchTableHelper1)
                {
                    throw new Exception("数据表不在同一个分支中！");
                }
            }
            return branchTableHelper0;
        }
        /// <summary>
        /// 获得最底层数据库名称
        /// </summary>
        public static string GetBelongDatabaseName(string tableName)
        {
            return BranchInfo.Belong(tableName, currentDatabaseName);
        }
        /// <summary>
        /// 判断是否存在某表，本方法只能在主分支上使用。
        /// </summary>
        public static bool CheckTableExist(string tableName)
        {
            // Uses the database-only overload, so the check runs against the current database
            // without resolving a branch by table name.
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(currentDatabaseName);
            return branchTableHelper.ExistsDataTable(tableName);
        }

        public static DataTable ReloadDataTable(DataTable table)
        {
            // The table must be a DataTableEx. Its stored SQL is rerun against the current
            // database and a new table is returned; the original is not touched.
            DataTableEx tableEx = table as DataTableEx;
            return GetDataTable(tableEx.TableName, tableEx.SQL);
        }

        /// <summary>
        /// 判断是否为标题库
        /// </summary>
        public static bool IsLabel(string databaseName)
        {
            return false;
        }

        public static List<string> GetTableNameGroup()
        {
            List<string> tableNameGroup = new List<string>();

            // Reads user tables (xtype 'u') from sysobjects, ordered by name, and skips
            // dtproperties.
            using (DataTable dataTable = GetDataTable("sysobjects", "xtype = 'u'", "name"))
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string tableName = dataRow["name"].ToString();
                    if (tableName != "dtproperties")
                    {
                        tableNameGroup.Add(tableName);
                    }
                }
            }
            return tableNameGroup;
        }

        public static List<string> GetColumnNameGroup(string tableName)
        {
            List<string> columnNameGroup = new List<string>();

            // Column names of the table via object_id, sorted by name and trimmed.
            string filter = $"SELECT name FROM {ApplicationSetting.SysColumnTableName} WHERE id = object_id('{tableName}') ORDER BY name ASC";
            using (DataTable dataTable = GetDataTable("syscolumns", filter))
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string commandType = dataRow["name"].ToString().Trim();
                    columnNameGroup.Add(commandType);
                }
            }
            return columnNameGroup;
        }

        public static bool IsExportServerFile(string tableName)
        {
            string filter = $"SELECT ServerFile FROM {ApplicationSetting.TableExportConfigTableName} WHERE TableName = '{tableName}'";
            object scalar = ExecuteCommandWithResult("sys_export_table_cfg", filter);
            // True only when ServerFile equals 1. A missing row or NULL reads as 0 and gives
            // false.
            return Helper.GetDatabaseIntValue(scalar, 0) == 1;
        }
        #region 应用程序相关的操作
        #region 应用程序错误记录
        public static void AddApplicationErrorLog(string moduleName, string errorInfo)
        {
            // Returns without logging when the module or the error text is empty.
            if (string.IsNullOrEmpty(moduleName) || string.IsNullOrEmpty(errorInfo))
            {
                return;
            }
            string userName = Helper.GetHostName();
            // Logs the current database, the module, the error, this machine's host name and the
            // formatted time. Each text value has its quotes doubled.
            string sqlString = string.Format("INSERT INTO {0} (DatabaseName, ModuleName, ErrorInfo, UserName, LogTime) VALUES ('{1}', '{2}', '{3}', '{4}', '{5}')", "ApplicationErrorLog", EscapeSqlText(currentDatabaseName), EscapeSqlText(moduleName), EscapeSqlText(errorInfo), EscapeSqlText(userName), Helper.GetFormattedNow());
            _TableHelper.ExecuteCommand(LogDatabaseName, sqlString);
        }
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes and leaves null as null; string.Format then writes a null
            // argument as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        public static DataTable GetApplicationErrorLog(string filter)
        {
            string sqlString = $"SELECT * FROM {ApplicationSetting.ApplicationErrorLogTableName} WHERE {filter}";
            // With an empty filter the unfiltered query is used instead.
            if (string.IsNullOrEmpty(filter))
            {
                sqlString = $"SELECT * FROM {ApplicationSetting.ApplicationErrorLogTableName}";
            }
            DataTable dataTable = _TableHelper.GetDataTable("ApplicationErrorLog", sqlString, LogDatabaseName);
            return dataTable;
        }
        #endregion
        #endregion

        #region 与记录有关
        public static string GetRecordDatabaseName(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return "";
            }
            // For example "Main" becomes "Main_Record"; an empty name gives "".
            return $"{databaseName}_Record";
        }
        #endregion
    }
}
