/*
 * Holds the library's shared settings: database names and encrypted connection values assigned at
 * runtime, fixed limits, relative config file paths, and the names of the tables the library reads
 * and writes. Everything is internal and static, so every caller in the assembly shares one set of
 * values and sees each assignment immediately.
 */
namespace TableHelperLibrary.Utils
{
    internal static class ApplicationSetting
    {
        /// <summary>
        /// These stay null until assigned; _TableHelper.GetBranchTable passes HeadDatabaseName
        /// straight to GetConnection, which uses it as a Dictionary key, so a null name throws
        /// there.
        /// </summary>
        internal static string LogDatabaseName { get; set; }
        internal static string HeadDatabaseName { get; set; }
        internal static string SkillDatabaseName { get; set; }
        internal static string SkillTestDatabaseName { get; set; }
        internal static string AIScriptDatabaseName { get; set; }

        /// <summary>
        /// Holds the value in the encrypted form it was assigned; nothing in this class decrypts
        /// it.
        /// </summary>
        internal static string EncryptedServerIPAddress { get; set; }

        internal static string EncryptedConnectionFormattedString { get; set; }

        /// <summary>
        /// 最近使用的备注数量限制
        /// </summary>
        internal const int RecentRemarkMaxCount = 10;

        /// <summary>
        /// 最近使用的备注文本长度
        /// </summary>
        internal const int RecentRemarkMaxTextLength = 100;

        /// <summary>
        /// 数值的最大长度
        /// </summary>
        internal const int valueMaxLength = 20;

        /// <summary>
        /// 配置文件的名字
        /// </summary>
        internal const string ConfigFileName = @"ShaderListUpload\GameDesignerToolsSettings\Controls\TableHelperLibrary.ini";
        /// <summary>
        /// Both paths are relative, with backslash separators and no drive or root.
        /// </summary>
        internal const string ConnectionConfigFileName = @"ShaderListUpload\GameDesignerToolsSettings\ConnectionConfig.ini";

        /// <summary>
        /// sysobjects and syscolumns are SQL Server system catalog views listing database objects
        /// and their columns.
        /// </summary>
        internal const string SysObjectTableName = "sysobjects";
        internal const string SysColumnTableName = "syscolumns";

        internal const string LastEditorTableName = "tbl_RowLastEditor";

        internal const string MergeReportTableName = "sys_MergeReport";
        internal const string MergeReportCommitVersionTableName = "sys_MergeReportCommitVersion";
        internal const string MergeReportReportInfoTabTableName = "sys_MergeReportInfoTab";

        internal const string TableImportLogTableName = "TableImportLog";

        internal const string DataRowBackupTableName = "DataRowBackup";
        internal const string ApplicationErrorLogTableName = "ApplicationErrorLog";

        internal const string DataRecordTableName = "sys_dataRecord";
        internal const string IDPoolTableName = "sys_id_pool";
        internal const string TableExportConfigTableName = "sys_export_table_cfg";

        internal const string LockTableInfoTableName = "sys_lock_table";
        internal const string LockRowInfoTableName = "sys_lock_row";

        internal const string BranchTableName = "sys_Branch";
        internal const string BranchLocalTableName = "sys_BranchLocal";
        internal const string BranchReferenceTableName = "sys_BranchTableRef";

        /// <summary>
        /// These names are inserted verbatim into SQL text, so changing one changes which table the
        /// queries address.
        /// </summary>
        internal const string UserAuthorityTableName = "sys_useracl";
        internal const string ModelAuthorityTableName = "sys_useracl_desc";
        internal const string ModelConfigTabelName = "sys_modl_def";
        internal const string TabConfigTableName = "sys_modl_tab_def";
        internal const string FieldConfigTableName = "sys_meta_info";
    }
}
