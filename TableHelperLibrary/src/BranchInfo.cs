/*
 * Works out which database a table should be read from when a head database has branch databases,
 * using two metadata tables loaded from the head database. Init clears the caches, picks the
 * current database, loads sys_Branch and sys_BranchTableRef through a helper for the head
 * database, and caches that helper. GetBranchTableHelper keeps one helper per database name, and
 * Belong picks a table's owning database and remembers the answer for each table and database
 * pair. Init or UpdateBranchTable must run before the methods that read BranchReferenceTable are
 * called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using TableHelperLibrary.Utils;
using DevComponents.DotNetBar;

namespace TableHelperLibrary
{
    /// <summary>
    /// 分支信息
    /// </summary>
    static class BranchInfo
    {
        /// <summary>
        /// 引用名称本地
        /// </summary>
        public const string LocalReferenceName = "Local";
        /// <summary>
        /// 引用名称全局
        /// </summary>
        public const string CommonReferenceName = "Common";
        /// <summary>
        /// 当前数据库
        /// </summary>
        public static string CurrentDatabaseName { get; private set; }
        
        /// <summary>
        /// 分支表
        /// </summary>
        public static DataTable BranchTable { get; private set; }
        /// <summary>
        /// 分支引用表
        /// </summary>
        public static DataTable BranchReferenceTable = null;

        /// <summary>
        /// 保存分支数据库helper
        /// </summary>
        private static Dictionary<string, BranchTableHelper> branchTableHelperDic = new Dictionary<string, BranchTableHelper>();

        /// <summary>
        /// 归属表字典
        /// </summary>
        private static Dictionary<string, string> belongDatabaseNameDic = new Dictionary<string, string>();

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="databaseName"></param>
        public static void Init(string databaseName)
        {
            // Clearing both caches first stops helpers and ownership answers from an earlier Init
            // being reused against newly loaded metadata.
            branchTableHelperDic.Clear();
            belongDatabaseNameDic.Clear();            
            // A null or empty name falls back to the head database.
            if (!string.IsNullOrEmpty(databaseName))
            {
                CurrentDatabaseName = databaseName;
            }
            else
            {
                CurrentDatabaseName = ApplicationSetting.HeadDatabaseName;
            }
            // The branch name is a fixed label instead of a GetBranchName lookup, because the
            // branch table is loaded from this same helper on the next line.
            BranchTableHelper branchTableHelper = new BranchTableHelper(ApplicationSetting.HeadDatabaseName, "主干",Helper.ServerIPAddress);
            UpdateTable(branchTableHelper);
            // Caching the head helper here lets later GetBranchTableHelper calls for the head
            // database reuse it instead of building another.
            branchTableHelperDic[ApplicationSetting.HeadDatabaseName] = branchTableHelper;
        }

        /// <summary>
        /// 获取分支database helper
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static BranchTableHelper GetBranchTableHelper(string databaseName)
        {
            BranchTableHelper branchTableHelper = null;
            // Dictionary keys cannot be null, so a null name is replaced by a fixed placeholder.
            // That placeholder then gets its own cached helper.
            if (databaseName == null)
            {
                databaseName = "_j3_hd_tool_not_a_db_name";
            }
            if (databaseName!=null && branchTableHelperDic.ContainsKey(databaseName))
            {
                branchTableHelper = branchTableHelperDic[databaseName];
            }
            else
            {
                // Unknown database names are still cached. Their branch name is the empty string
                // that GetBranchName returns when no row matches.
                string branchName = GetBranchName(databaseName);
                branchTableHelper = new BranchTableHelper(databaseName,branchName,Helper.ServerIPAddress);                
                branchTableHelperDic[databaseName] = branchTableHelper;
            }
            return branchTableHelper;
        }

        /// <summary>
        /// 获取分支database helper
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static BranchTableHelper GetBranchTableHelper(string tableName,string databaseName)
        {
            // First picks the owning database, then fetches or creates that database's cached
            // helper.
            string belongDatabaseName = Belong(tableName, databaseName);
            return GetBranchTableHelper(belongDatabaseName);
        }

        /// <summary>
        /// 获取分支名称
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetBranchName(string databaseName)
        {
            if (BranchTable != null)
            {
                // A linear scan with a case-sensitive match on dbname, where the first matching
                // row wins. IsBranch, by contrast, lower-cases both sides.
                foreach (DataRow dataRow in BranchTable.Rows)
                {
                    string dbName = dataRow["dbname"] as string;
                    if (dbName == databaseName)
                    {
                        string branchName = dataRow["branchname"] as string;
                        return branchName;
                    }
                }
            }
            // Also returned when the branch table has not been loaded.
            return "";
        }

        /// <summary>
        /// 哪个库(database)的表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string Belong(string tableName, string databaseName)
        {
            // tableName must not be null.
            string lowerTableName = tableName.ToLower();
            // "sysobjects" stays in the given database here, while "sys_Branch" skips this
            // shortcut and goes through full resolution.
            if (lowerTableName.StartsWith("sys") && !lowerTableName.StartsWith("sys_"))
            {
                return databaseName;
            }
            // A database that is not an enabled branch owns every table directly, and such answers
            // are not cached.
            if (!IsBranch(databaseName))
            {
                return databaseName;
            }

            // The key is lower-cased so that "Item,Branch1" and "item,branch1" share one cache
            // entry.
            string talbelDbKey = string.Format("{0},{1}", tableName, databaseName).ToLower();
            string retDatabaseName = ApplicationSetting.HeadDatabaseName;
            if (belongDatabaseNameDic.ContainsKey(talbelDbKey))
            {
                retDatabaseName = belongDatabaseNameDic[talbelDbKey];
            }
            else
            {
                bool isContains = false;
                //优先选择主干数据库
                if (databaseName == ApplicationSetting.HeadDatabaseName)
                {
                    BranchTableHelper branchTableHelper = GetBranchTableHelper(databaseName);
                    if (branchTableHelper.ExistsDataTable(tableName))
                    {
                        retDatabaseName = databaseName;
                        isContains = true;
                    }
                }

                if (!isContains)
                {
                    // Missing reference entries come back as empty strings, so the comparisons
                    // below never see null.
                    string[] referenceData = GetReferenceInfo(tableName);
                    string reference = referenceData[0];
                    string mostReference = referenceData[1];

                    // The checks run in order, so a MostReference match beats everything else. For
                    // example, reference "Common" with MostReference "Branch1", asked for
                    // "Branch1", gives "Branch1", not the head.
                    if (databaseName == mostReference)
                    {
                        retDatabaseName = databaseName;
                    }
                    else if (reference == LocalReferenceName)
                    {
                        retDatabaseName = databaseName;
                    }
                    else if (reference == CommonReferenceName)
                    {
                        retDatabaseName = ApplicationSetting.HeadDatabaseName;
                    }
                    else if (!string.IsNullOrEmpty(reference))
                    {
                        // Any other non-empty reference is used directly as a database name.
                        retDatabaseName = reference;
                    }
                    else
                    {
                        retDatabaseName = ApplicationSetting.HeadDatabaseName;
                    }
                }
                // The answer stays cached until the next Init. UpdateBranchTable does not clear
                // it.
                belongDatabaseNameDic[talbelDbKey] = retDatabaseName;
            }
            return retDatabaseName;
        }

        /// <summary>
        /// 是否是分支表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool IsBranchTable(string tableName)
        {
            // Rows.Find needs BranchReferenceTable to be loaded and to have a primary key, which
            // is matched against the table name.
            DataRow findDataRow = BranchReferenceTable.Rows.Find(tableName);
            // The BranchTable column is read as an integer with 0 passed as the fallback, and only
            // the value 1 counts as a branch table.
            if (findDataRow != null && GameDesignerToolsHelper.Helper.GetDatabaseIntValue(findDataRow["BranchTable"],0) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否客户表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool IsCustomTable(string tableName)
        {
            DataRow findDataRow = BranchReferenceTable.Rows.Find(tableName);
            if (findDataRow == null)
            {
                // Tables with no reference row are never treated as custom tables.
                return false;
            }
            return GameDesignerToolsHelper.Helper.GetDatabaseBooleanValue(findDataRow["CustomID"]);
        }

        /// <summary>
        /// 获取表引用
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns>reference[0],mostReference[1]</returns>
        public static string[] GetReferenceInfo(string tableName)
        {
            // Both slots start as empty strings and DBNull cells also become "", so callers can
            // compare both entries without null checks.
            string[] referenceData = new string[2]{"",""};
            DataRow dr = BranchReferenceTable.Rows.Find(tableName);
            if (dr != null)
            {
                referenceData[0] = dr["reference"] as string ?? "";
                referenceData[1] = dr["MostReference"] as string ?? "";
            }
            return referenceData;
        }

        /// <summary>
        /// 是否是分支
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static bool IsBranch(string databaseName)
        {
           // A null name is never a branch.
           if(databaseName == null)
            {
                return false;
            }
            // Both this name and each dbname are lower-cased, so the match ignores case.
            databaseName = databaseName == null ? databaseName : databaseName.ToLower();
            if (BranchTable != null)
            {
                foreach (DataRow dataRow in BranchTable.Rows)
                {
                    // DBNull.ToString gives an empty string, so a missing dbname simply fails to
                    // match. A listed branch whose Enable value is false is not a branch.
                    string dbname = dataRow["dbname"].ToString().ToLower();
                    if (dbname == databaseName && GameDesignerToolsHelper.Helper.GetDatabaseBooleanValue(dataRow["Enable"]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces both metadata tables with fresh copies from the given helper's database,
        /// disposing the old instances first.
        /// </summary>
        private static void UpdateTable(BranchTableHelper branchTableHelper)
        {
            if (BranchTable != null)
            {
                BranchTable.Dispose();
            }
            BranchTable = branchTableHelper.GetDataTable("sys_Branch");
            if (BranchReferenceTable != null)
            {
                BranchReferenceTable.Dispose();
            }
            BranchReferenceTable = branchTableHelper.GetDataTable("sys_BranchTableRef");
        }

        /// <summary>
        /// 更新主分支表和分支引用表
        /// </summary>
        public static void UpdateBranchTable()
        {
            // Reuses the cached head helper if one exists, otherwise creates and caches one, then
            // reloads both metadata tables from it.
            BranchTableHelper branchTableHelper = GetBranchTableHelper(ApplicationSetting.HeadDatabaseName);
            UpdateTable(branchTableHelper);
        }
    }
}
