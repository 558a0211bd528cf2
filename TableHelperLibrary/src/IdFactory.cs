/*
 * Finds integer IDs and key combinations that are not yet taken, and reports which database
 * already holds a given key. Lookups fan out across a group of databases built by
 * GetBranchDatabaseNameGroup from branch metadata in BranchInfo, which that method refreshes on
 * each call. The public GetNewID overloads and CheckID build a query for each candidate key and
 * hand it to ExistID, which asks each database through ExistRow; the key is advanced until no
 * database reports a hit. GetUnusedID instead loads the key column into DataTables and scans them
 * in memory with DataTable.Select.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mime;
using System.Text;
using GameDesignerToolsHelper;
using TableHelperLibrary.Utils;

namespace TableHelperLibrary
{
    /// <summary>
    /// 表示ID工厂类。
    /// </summary>
    public static class IdFactory
    {
        #region 私有静态方法

        /// <summary>
        /// 返回不存在的ID。
        /// </summary>
        /// <param name="id">从id开始寻找。</param>
        /// <param name="keyFieldName">键字段名称</param>
        /// <param name="table">包含查找数据的数据表。</param>
        /// <returns>返回不存在的ID。</returns>
        private static int GetUnusedID(int id, string keyFieldName, DataTable table)
        {
            // Linear search from id upward: each step filters the in-memory table for the
            // candidate and stops at the first value with no matching row. For rows 1, 2 and 4,
            // starting from 1 it returns 3; for an empty table it returns id unchanged.
            int newID = id;
            string selectString = $"[{keyFieldName}] = {newID}";
            DataRow[] findRows = table.Select(selectString);
            while (findRows.Length > 0)
            {
                newID++;
                selectString = $"[{keyFieldName}] = {newID}";
                findRows = table.Select(selectString);
            }

            return newID;
        }

        /// <summary>
        /// 在指定的表格中是否存在指定的ID。
        /// </summary>
        /// <param name="id">寻找的ID。</param>
        /// <param name="keyFieldName">键字段名称。</param>
        /// <param name="dataTableGroup">表格组合。</param>
        /// <returns>表示ID是否存在于表格中。</returns>
        private static bool CheckIDExist(int id, string keyFieldName, List<DataTable> dataTableGroup)
        {
            // The same filter is applied to every table in turn. The first table with a match ends
            // the search, and an empty group yields false.
            string selectString = $"[{keyFieldName}] = {id}";
            DataRow[] findRows;
            foreach (DataTable table in dataTableGroup)
            {
                findRows = table.Select(selectString);
                if (findRows.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 公共静态方法

        /// <summary>
        /// 获取可用的ID。
        /// </summary>
        /// <param name="tableName">选择新id的表格名称。</param>
        /// <param name="keyFieldName">键值列。</param>
        /// <returns>返回一个没有被占用的Id。</returns>
        public static int GetUnusedID(string tableName, string keyFieldName)
        {
            // Only the key column is fetched, since the in-memory checks below need nothing else.
            string sqlCommandText = $"SELECT [{keyFieldName}] FROM {tableName} ORDER BY [{keyFieldName}]";
            DataTable currentTable = TableHelper.GetDataTable(tableName, sqlCommandText);
            // The candidate search starts at 1, so gaps left by deleted rows are reused before
            // higher values.
            int newID = GetUnusedID(1, keyFieldName, currentTable);
            bool isBranchTable = BranchInfo.IsBranchTable(tableName);
            bool isCustomTable = BranchInfo.IsCustomTable(tableName);

            // A table that is both a branch table and a custom table only has to be unique in the
            // current database, so the other databases are not consulted.
            if (isBranchTable && isCustomTable)
            {
                return newID;
            }

            List<string> databaseNameGroup = GetBranchDatabaseNameGroup(tableName, TableHelper.CurrentDatabaseName);
            List<DataTable> tableGroup = new List<DataTable>();
            foreach (string databaseName in databaseNameGroup)
            {
                // The current database is skipped because its rows are already in currentTable;
                // only the other databases' copies of the same column are loaded for
                // cross-checking.
                if (databaseName != TableHelper.CurrentDatabaseName)
                {
                    DataTable useTable = _TableHelper.GetDataTable(tableName, sqlCommandText, databaseName);
                    tableGroup.Add(useTable);
                }
            }

            // A candidate that is free locally but present in another database is pushed to the
            // next locally free value and checked again. With local IDs 1 and 2 and another
            // database holding 3, the first candidate 3 clashes, GetUnusedID(4, ...) returns 4,
            // and 4 passes.
            while (CheckIDExist(newID, keyFieldName, tableGroup))
            {
                newID = GetUnusedID(newID + 1, keyFieldName, currentTable);
            }

            //释放资源
            foreach (DataTable table in tableGroup)
            {
                table.Dispose();
            }

            currentTable.Dispose();

            return newID;
        }

        /// <summary>
        /// 判断表格中是否存在指定的键值行，如果存在，返回出现的数据库名称，如果不存在重复的ID，返回Null。
        /// </summary>
        /// <param name="tableName">表格名称。</param>
        /// <param name="sqlString">Sql语句。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>如果存在，返回出现的数据库名称，如果不存在重复的ID，返回Null。</returns>
        public static string ExistID(string tableName, string sqlString, string databaseName)
        {
            //如果该表是独立可访问的分支表,则不进行checkid验证
            if (BranchInfo.IsBranchTable(tableName) && BranchInfo.IsCustomTable(tableName))
            {
                return null;
            }

            // Stays null unless a match is found; null is the answer for no duplicate.
            string result = null;

            //获得指定表格所属的数据库名称,如果属于GameDB,则取得GameDB及head; 如果属于BranchDB,且表格是可独立访问的,则所有BranchDB全部加入到组合;如果属于BranchDB,且表格非独立访问,则只添加指定的数据库。
            List<string> databaseNameGroup = GetBranchDatabaseNameGroup(tableName, databaseName);

            // Other databases are checked first and only the first hit is kept; the requested
            // database is checked separately below.
            foreach (string dataBaseName1 in databaseNameGroup)
            {
                if (dataBaseName1 != databaseName)
                {
                    if (ExistRow(tableName, sqlString, dataBaseName1))
                    {
                        result = dataBaseName1;
                        break;
                    }
                }
            }

            // A hit in the requested database replaces any hit found elsewhere, so it is the one
            // reported when both match.
            if (ExistRow(tableName, sqlString, databaseName))
            {
                result = databaseName;
            }

            return result;
        }

        /// <summary>
        /// 返回是否存在sql语句的执行行。
        /// </summary>
        /// <param name="tableName">表格名称。</param>
        /// <param name="sqlString">根据指定的键值匹配行的sql语句。</param>
        /// <param name="databaseName">指定的数据库名称。</param>
        /// <returns>返回是否存在sql语句的执行行。</returns>
        private static bool ExistRow(string tableName, string sqlString, string databaseName)
        {
            // A database that lacks the table cannot hold the key, so it counts as no match
            // without running the query.
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(databaseName);

            if (!branchTableHelper.ExistsDataTable(tableName))
            {
                return false;
            }

            // Any scalar that is neither null nor DBNull is taken to mean the query returned a
            // row.
            object id = branchTableHelper.ExecuteScalar(sqlString);
            return !GameDesignerToolsHelper.Helper.IsNullOrDBNull(id);
        }

        /// <summary>
        /// 根据指定的表格及数据库名称，整理分支数据库名称组。
        /// </summary>
        /// <param name="tableName">表格名称。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>整理分支数据库名称组。</returns>
        private static List<string> GetBranchDatabaseNameGroup(string tableName, string databaseName)
        {
            // Refreshes the branch metadata first, so that BranchTable and the other lookups below
            // see current values.
            BranchInfo.UpdateBranchTable();

            List<string> databaseNameGroup = new List<string>();

            bool isCurrentBranch = BranchInfo.IsBranch(databaseName);
            bool isBranchTable = BranchInfo.IsBranchTable(tableName);
            string[] referenceInfo = BranchInfo.GetReferenceInfo(tableName);

            // Only the first element of the reference info is used here, as the name of the
            // database this table depends on.
            string reference = referenceInfo[0];

            //如果指定的数据库为分支数据库,且表格为可独立访问的分支表格,则将全部分支数据库添加到名称组合中
            if (isCurrentBranch && isBranchTable)
            {
                // Every enabled branch database is included, which may or may not include
                // databaseName itself; callers skip that entry and check it separately.
                foreach (DataRow row in BranchInfo.BranchTable.Rows)
                {
                    if (GameDesignerToolsHelper.Helper.GetDatabaseBooleanValue(row["Enable"]))
                    {
                        string dbname = row["dbname"] as string;
                        databaseNameGroup.Add(dbname);
                    }
                }
            }
            //如果该表格依赖于其他数据库
            else if (isCurrentBranch && !string.IsNullOrEmpty(reference) && reference != BranchInfo.LocalReferenceName && reference != BranchInfo.CommonReferenceName)
            {
                //如果该表格的指示标识为分支数据库,遍则将指示数据库和GameDB进行添加
                databaseNameGroup.Add(reference);
                // The head database joins the referenced database in the group, so a key must be
                // absent from both to count as free.
                databaseNameGroup.Add(ApplicationSetting.HeadDatabaseName);
            }
            else
            {
                //否则,将该表格所属数据库名称添加到合集中
                string belongDB = BranchInfo.Belong(tableName, databaseName);
                // In the remaining cases the group holds one name, the database Belong resolves
                // the table to.
                databaseNameGroup.Add(belongDB);
            }

            return databaseNameGroup;
        }

        #region 根据指定的数据库进行数据处理

        /// <summary>
        /// 生成一个在GameDB和其所属于的数据库中唯一的ID。
        /// </summary>
        /// <param name="tableName">要查找的数据表名称。</param>
        /// <param name="id">要检查的ID。</param>
        /// <param name="columnName">主键字段名称。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>得到一个在GameDB和其所属于的数据库中唯一的ID。。</returns>
        public static int GetNewID(string tableName, int id, string columnName, string databaseName)
        {
            // Checks one key column, with the id embedded as a numeric literal.
            string sqlCommandText = $"SELECT [{columnName}] FROM {tableName} WHERE [{columnName}] = {id}";

            // Each pass asks every database in the group and bumps the id by one until none
            // reports it. Starting at 10 with 10 and 11 taken somewhere, it returns 12.
            while (ExistID(tableName, sqlCommandText, databaseName) != null)
            {
                id++;
                sqlCommandText = $"SELECT [{columnName}] FROM {tableName} WHERE [{columnName}] = {id}";
            }

            return id;
        }

        /// <summary>
        /// 根据指定的IDs,生成GameDB和其所属于的数据库中唯一的IDs。
        /// </summary>
        /// <param name="tableName">要查找的数据表名称。</param>
        /// <param name="keys">要检查的ID集合。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>返回在GameDB和其所属于的数据库中唯一的IDs。</returns>
        public static object[] GetNewID(string tableName, object[] keys, string databaseName)
        {
            //获得数据所属的数据库名称
            string belongDB = BranchInfo.Belong(tableName, databaseName);
            //获取Sql语句
            string sqlString = GetKeySql(tableName, keys, belongDB);
            //执行查找
            while (ExistID(tableName, sqlString, databaseName) != null)
            {
                // Only the first key part is incremented, so keys[0] must hold a boxed int or the
                // unboxing cast throws. The caller's array is changed in place and that same array
                // is returned. Key column names come from belongDB, while ExistID still starts
                // from databaseName.
                keys[0] = (int) keys[0] + 1;
                sqlString = GetKeySql(tableName, keys, belongDB);
            }

            return keys;
        }

        /// <summary>
        /// 根据指定的表格名称、键、列名及数据库名称,生成此键对应数据库中唯一的行ID。
        /// </summary>
        /// <param name="tableName">要查找的数据表名称。</param>
        /// <param name="keys">要检查的ID集合。</param>
        /// <param name="columnName">要改变的列名称。</param>
        /// <param name="databaseName">数据库名称。</param>
        ///  <returns>根据指定的表格名称、键、列名及数据库名称,生成此键对应数据库中唯一的行ID。</returns>
        public static object[] GetNewID(string tableName, object[] keys, string columnName, string databaseName)
        {
            // index ends as the position of columnName among the table's key columns, compared
            // without regard to case. keys must list their values in that same column order.
            int index = 0;
            string belongDB = BranchInfo.Belong(tableName, databaseName);
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, belongDB);
            string[] keyColumnNameGroup = branchTableHelper.GetKeyColumnNames(tableName);

            for (index = 0; index < keyColumnNameGroup.Length; index++)
            {
                if (keyColumnNameGroup[index].ToLower() == columnName.ToLower())
                {
                    break;
                }
            }

            string sqlString = GetKeySql(tableName, keys, belongDB);

            while (ExistID(tableName, sqlString, databaseName) != null)
            {
                // Only the part at that position is advanced and the others stay fixed; for keys
                // {5, 2} with columnName naming the second key column, it tries {5, 3}, then {5,
                // 4}, and so on. That part must be a boxed int.
                keys[index] = (int) keys[index] + 1;
                sqlString = GetKeySql(tableName, keys, belongDB);
            }

            return keys;
        }

        /// <summary>
        /// 根据指定的表格名称、键及数据库名称,生成此键对应数据库中唯一的行ID。
        /// </summary>
        /// <param name="tableName">表格名称。</param>
        /// <param name="keys">键值组合。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>生成此键对应数据库中唯一的行ID。</returns>
        public static string CheckID(string tableName, object[] keys, string databaseName)
        {
            string belongDB = BranchInfo.Belong(tableName, databaseName);
            string sqlString = GetKeySql(tableName, keys, belongDB);

            // Returns the name of a database that already holds this exact key combination, or
            // null when the combination is free.
            string errorDatabaseName = ExistID(tableName, sqlString, databaseName);

            return errorDatabaseName;
        }

        /// <summary>
        /// 根据指定的表格名称、指定的数据库名称及主键内容得到在指定的数据库中的SQL语句。
        /// </summary>
        /// <param name="tableName">表格名称。</param>
        /// <param name="keys">主键内容。</param>
        /// <param name="databaseName">数据库名称。</param>
        /// <returns>数据库中的SQL语句。</returns>
        private static string GetKeySql(string tableName, object[] keys, string databaseName)
        {
            BranchTableHelper branchTableHelper = BranchInfo.GetBranchTableHelper(tableName, databaseName);
            // keys are matched to key columns by position, so keys must not be longer than this
            // array.
            string[] keyColumnNameGroup = branchTableHelper.GetKeyColumnNames(tableName);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < keys.Length; i++)
            {
                // A null key part becomes IS NULL because an equality test against NULL matches no
                // row.
                if (keys[i] == null)
                {
                    sb.Append($"[{keyColumnNameGroup[i]}] IS NULL AND ");
                }
                else
                {
                    // Each non-null value is compared as a quoted string literal with its
                    // apostrophes doubled. For example, keys {3, null} on columns ID and Level
                    // give WHERE [ID] = '3' AND [Level] IS NULL.
                    string keyValue = keys[i].ToString().Replace("'", "''");
                    sb.Append($"[{keyColumnNameGroup[i]}] = '{keyValue}' AND ");
                }
            }

            // Drops the trailing " AND " (five characters) left by the last key part.
            sb.Remove(sb.Length - 5, 5);

            string whereContent = sb.ToString();
            // TOP 1 is enough because callers only need to know whether any row matches.
            string result = $"SELECT TOP 1 * FROM {tableName} WHERE {whereContent}";
            return result;
        }

        #endregion

        #endregion
    }
}
