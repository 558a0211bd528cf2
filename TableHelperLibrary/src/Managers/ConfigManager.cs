/*
 * Keeps plugin settings read from two ini files. Connection settings are copied into the shared
 * application settings and helper objects. Remark settings fill the static DefaultRemark and
 * RecentRemarkGroup. Recent remarks are stored in a RecentRemark section as Remark1 to RemarkN,
 * with their count kept as RecentRemarkCount in the Main section. SaveRemarkConfigValue appends to
 * that list until the stored count reaches ten, and from then on SortRecentRemark rewrites the
 * list newest first. Saving writes only the file, so LoadRemarkConfigValue has to run again before
 * the static properties show a saved remark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace TableHelperLibrary.Managers
{
    /// <summary>
    /// 保存ini配置信息类（如备注信息的默认值及历史值）
    /// </summary>
    internal static class ConfigManager
    {
        /// <summary>
        /// Main holds the remark count and default remark; General holds the connection keys.
        /// </summary>
        private const string mainSectionName = "Main";
        private const string generalSectionName = "General";

        /// <summary>
        /// 保存默认备注
        /// </summary>
        public static string DefaultRemark { get; set; }

        /// <summary>
        /// 最近使用的备注
        /// </summary>
        public static List<string> RecentRemarkGroup { get; set; } = new List<string>();

        /// <summary>
        /// Rebuilds the assembly path from its backslash-separated segments, stopping before the
        /// first segment named exactly Plugins; for example, C:\Tools\Plugins\x.dll gives C:\Tools.
        /// </summary>
        private static string GetRootDirectory()
        {
            string filePath = typeof(ConfigManager).Assembly.Location;
            string[] paths = filePath.Split('\\');
            StringBuilder builder = new StringBuilder();
            foreach (string path in paths)
            {
                // If no segment is Plugins, every segment is kept, so the whole path is returned,
                // file name included.
                if (path == "Plugins")
                    break;
                builder.Append($"{path}\\");
            }
            // Drops the backslash appended after the last kept segment.
            if (builder.Length > 0)
                builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        public static void LoadConnectionConfigValue()
        {
            string fileName = Path.Combine(Application.StartupPath, @"ShaderListUpload\GameDesignerToolsSettings\ConnectionConfig.ini");
            // If the file is missing under the startup folder, the same relative path is tried two
            // folders up, under Client\bin64.
            if (!File.Exists(fileName.Replace('\\', Path.DirectorySeparatorChar)))
                fileName = Path.Combine(Application.StartupPath + @"\..\..\Client\bin64\", @"ShaderListUpload\GameDesignerToolsSettings\ConnectionConfig.ini");
            // The key is assigned before the Decrypt calls below, so any key from the file is
            // already in place when the database names are decrypted.
            string encryptKey = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptKey", fileName);
            if (!string.IsNullOrEmpty(encryptKey))
                GameDesignerToolsHelper.Helper.EncryptKey = encryptKey;
            // Each setting is overwritten only when its ini value is non-empty, so a missing key
            // leaves the earlier value. The server address and the connection string are stored
            // still encrypted, while the database names below are decrypted here.
            string encryptedServerIP = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedServerIPAddress", fileName);
            if (!string.IsNullOrEmpty(encryptedServerIP))
                Utils.ApplicationSetting.EncryptedServerIPAddress = encryptedServerIP;
            string encryptedConnectionFormattedString = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedConnectionFormattedString", fileName);
            if (!string.IsNullOrEmpty(encryptedConnectionFormattedString))
                Utils.ApplicationSetting.EncryptedConnectionFormattedString = encryptedConnectionFormattedString;
            string encryptedHeadDatabaseName = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedHeadDatabaseName", fileName);
            if (!string.IsNullOrEmpty(encryptedHeadDatabaseName))
                Utils.ApplicationSetting.HeadDatabaseName = GameDesignerToolsHelper.Helper.Decrypt(encryptedHeadDatabaseName);
            string encryptedLogDatabaseName = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedLogDatabaseName", fileName);
            if (!string.IsNullOrEmpty(encryptedLogDatabaseName))
                Utils.ApplicationSetting.LogDatabaseName = GameDesignerToolsHelper.Helper.Decrypt(encryptedLogDatabaseName);
            string encryptedSkillDatabaseName = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedSkillDatabaseName", fileName);
            if (!string.IsNullOrEmpty(encryptedSkillDatabaseName))
                Utils.ApplicationSetting.SkillDatabaseName = GameDesignerToolsHelper.Helper.Decrypt(encryptedSkillDatabaseName);
            string encryptedSkillTestDatabaseName = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedSkillTestDatabaseName", fileName);
            if (!string.IsNullOrEmpty(encryptedSkillTestDatabaseName))
                Utils.ApplicationSetting.SkillTestDatabaseName = GameDesignerToolsHelper.Helper.Decrypt(encryptedSkillTestDatabaseName);
            string encryptedAIScriptDatabaseName = GameDesignerToolsHelper.Helper.ReadIniFile(generalSectionName, "EncryptedAIScriptDatabaseName", fileName);
            if (!string.IsNullOrEmpty(encryptedAIScriptDatabaseName))
                Utils.ApplicationSetting.AIScriptDatabaseName = GameDesignerToolsHelper.Helper.Decrypt(encryptedAIScriptDatabaseName);
        }

        /// <summary>
        /// 加载备注信息
        /// </summary>
        public static void LoadRemarkConfigValue()
        {
            string fileName = Path.Combine(Application.StartupPath, @"ShaderListUpload\GameDesignerToolsSettings\Controls\TableHelperLibrary.ini");
            string defaultRemark = GameDesignerToolsHelper.Helper.ReadIniFile(mainSectionName, "DefaultRemark", fileName);
            if (!string.IsNullOrEmpty(defaultRemark))
                DefaultRemark = defaultRemark;
            string value = GameDesignerToolsHelper.Helper.ReadIniFile(mainSectionName, "RecentRemarkCount", fileName);
            int count;
            // A missing or non-numeric count returns before Clear, so the in-memory list stays as
            // it was.
            if (string.IsNullOrEmpty(value) || !int.TryParse(value, out count))
            {
                return;
            }
            RecentRemarkGroup.Clear();
            // Reads Remark1 up to Remark{count} and skips blanks and repeats, so the list can end
            // up shorter than the stored count.
            for (int i = 0; i < count; i++)
            {
                string remark = GameDesignerToolsHelper.Helper.ReadIniFile("RecentRemark", string.Format("Remark{0}", i + 1), fileName);
                if (!string.IsNullOrEmpty(remark) && !RecentRemarkGroup.Contains(remark))
                {
                    RecentRemarkGroup.Add(remark);
                }
            }
        }

        /// <summary>
        /// 保存备注信息
        /// </summary>
        public static void SaveRemarkConfigValue(string content, bool setAsDefaultRemark = false)
        {
            string fileName = Path.Combine(Application.StartupPath, @"ShaderListUpload\GameDesignerToolsSettings\Controls\TableHelperLibrary.ini");
            string value = GameDesignerToolsHelper.Helper.ReadIniFile(mainSectionName, "RecentRemarkCount", fileName);
            int count;
            // With no stored count, count becomes 1, so the first save writes Remark2 and stores a
            // count of 2.
            if (string.IsNullOrEmpty(value) || !int.TryParse(value, out count))
                count = 1;
            int newCount = count + 1;
            // Once the stored count is 10, newCount is 11 and the list is reordered instead. The
            // count is not written then, so it stays at 10.
            if (newCount > 10)
                SortRecentRemark(content, fileName);
            else
            {
                GameDesignerToolsHelper.Helper.SaveIniFile("RecentRemark", string.Format("Remark{0}", newCount), content, fileName);
                GameDesignerToolsHelper.Helper.SaveIniFile(mainSectionName, "RecentRemarkCount", newCount.ToString(), fileName);
            }
            // The default remark is written on both branches. Only the file changes, not the
            // DefaultRemark property.
            if (setAsDefaultRemark)
                GameDesignerToolsHelper.Helper.SaveIniFile(mainSectionName, "DefaultRemark", content, fileName);
        }

        /// <summary>
        /// Puts newRemark first, followed by the existing Remark1 to Remark10 in order with blanks
        /// and repeats removed, and writes back at most ten entries.
        /// </summary>
        private static void SortRecentRemark(string newRemark, string fileName)
        {
            List<string> group = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                string remark = GameDesignerToolsHelper.Helper.ReadIniFile("RecentRemark", string.Format("Remark{0}", i + 1), fileName);
                // Any earlier copy of newRemark is dropped here, so saving a remark that already
                // exists moves it to the front instead of duplicating it.
                if (!string.IsNullOrEmpty(remark) && !group.Contains(remark) && remark != newRemark)
                {
                    group.Add(remark);
                }
            }
            group.Insert(0, newRemark);
            // Ten distinct old remarks plus the new one make 11 entries, so only the first 10 are
            // written and the oldest falls off.
            int count = Math.Min(group.Count, 10);
            for (int i = 0; i < count; i++)
            {
                string remark = group[i];
                GameDesignerToolsHelper.Helper.SaveIniFile("RecentRemark", string.Format("Remark{0}", i + 1), remark, fileName);
            }
        }
    }
}
