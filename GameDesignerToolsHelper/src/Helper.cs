/*
 * Static helpers for the tools: encryption through SymmetricMethod, INI reading and writing,
 * capturing a program's standard output, converting database values, host and time strings,
 * serialization and a message box. The one shared state is the parsed INI cache. OpenIniFast
 * replaces it and ReadIniFast reads it, so until OpenIniFast succeeds every fast read gives null.
 * ReadIniFile and SaveIniFile go to the file on every call and never touch that cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace GameDesignerToolsHelper
{
    public static class Helper
    {
        //加密密钥
        public static string EncryptKey { get; set; } = "GameDesignerTools";

        /// <summary>
        /// Section to key to value map for ReadIniFast. It starts empty with a case-sensitive
        /// comparer and becomes case-insensitive once OpenIniFast installs a parsed map.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> m_iniFast = new Dictionary<string, Dictionary<string, string>>();

        #region 加密

        /// <summary>
        /// A new SymmetricMethod is created and disposed for every call, so no instance is kept
        /// between calls.
        /// </summary>
        public static string Encrypt(string content)
        {
            using (SymmetricMethod method = new SymmetricMethod()) return method.Encrypto(content);
        }

        public static string Decrypt(string content)
        {
            using (SymmetricMethod method = new SymmetricMethod()) return method.Decrypto(content);
        }

        public static string DecryptConnectionString(string encryptedConnectionString)
        {
            return Decrypt(encryptedConnectionString);
        }

        #endregion

        #region 文件与INI

        public static string ReadFile(string filePath)
        {
            return File.ReadAllText(filePath, Encoding.Default);
        }

        /// <summary>
        /// A missing file counts as success; only an exception from the delete, such as a locked
        /// file, gives false.
        /// </summary>
        public static bool TryDelteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath)) File.Delete(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //INI内容解析为 节 -> 键 -> 值
        private static Dictionary<string, Dictionary<string, string>> ParseIni(string content)
        {
            var iniDic = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> section = null;
            // Trimming also removes a trailing '\r', so CRLF files parse the same way. Lines
            // before the first section header are skipped while section is still null.
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    // A repeated section name, in any letter case, continues the existing
                    // dictionary, so both blocks merge and a repeated key keeps its last value.
                    if (!iniDic.TryGetValue(name, out section)) iniDic[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                }
                else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                {
                    int idx = line.IndexOf('=');
                    // The split is at the first '=', so "a = b=c" gives key "a" and value "b=c"; a
                    // line starting with '=' has no key and is skipped.
                    section[line.Substring(0, idx).Trim()] = line.Substring(idx + 1).Trim();
                }
            }
            return iniDic;
        }

        public static bool OpenIniFast(string content)
        {
            if (content == null) return false;
            m_iniFast = ParseIni(content);
            return true;
        }

        //键不存在时返回null
        public static string ReadIniFast(string section, string key)
        {
            Dictionary<string, string> keyDic;
            string value;
            // A null section or key throws from the dictionary lookup rather than giving null.
            if (m_iniFast.TryGetValue(section, out keyDic) && keyDic.TryGetValue(key, out value)) return value;
            return null;
        }

        //Windows路径中的'\'换成本机分隔符
        private static string LocalPath(string filePath)
        {
            return filePath.Replace('\\', Path.DirectorySeparatorChar);
        }

        //同GetPrivateProfileString: 文件或键不存在时返回""
        public static string ReadIniFile(string section, string key, string filePath)
        {
            // The file is read and parsed again on every call, so a value SaveIniFile just wrote
            // is seen at once.
            filePath = LocalPath(filePath);
            if (!File.Exists(filePath)) return "";
            Dictionary<string, string> keyDic;
            string value;
            if (ParseIni(File.ReadAllText(filePath, Encoding.Default)).TryGetValue(section, out keyDic) && keyDic.TryGetValue(key, out value)) return value;
            return "";
        }

        public static void SaveIniFile(string section, string key, string value, string filePath)
        {
            filePath = LocalPath(filePath);
            var lines = new List<string>(File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default) : new string[0]);
            int sectionIndex = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (sectionIndex == -1)
            {
                lines.Add("[" + section + "]");
                sectionIndex = lines.Count - 1;
            }
            int i = sectionIndex + 1;
            // Scans only this section: the loop stops at the next line that begins with '[' after
            // trimming, or at the end of the file.
            for (; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int idx = lines[i].IndexOf('=');
                if (idx > 0 && lines[i].Substring(0, idx).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    // The whole line becomes key=value, replacing its spacing and the key's letter
                    // case; only the first match changes.
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(filePath, lines, Encoding.Default);
                    return;
                }
            }
            // i is now the next section's header or the end, so a new key goes after any blank
            // lines of this section: saving A, y, 2 into ["[A]", "x=1", "", "[B]"] stops at 3 and
            // gives ["[A]", "x=1", "", "y=2", "[B]"].
            lines.Insert(i, key + "=" + value);
            File.WriteAllLines(filePath, lines, Encoding.Default);
        }

        #endregion

        #region 进程

        //运行程序并返回其标准输出(行以\r\n分隔)
        public static string GetProcessOutput(string fileName, string workingDirectory, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                WorkingDirectory = workingDirectory,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
            };
            var builder = new StringBuilder();
            using (Process process = Process.Start(startInfo))
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null) builder.Append(line).Append("\r\n");
                // Standard output is read to its end before waiting for exit. Waiting first could
                // hang once the child fills the pipe buffer and blocks on writing.
                process.WaitForExit();
            }
            return builder.ToString();
        }

        #endregion

        #region 数据库值

        public static bool IsNullOrDBNull(object value)
        {
            return value == null || value is DBNull;
        }

        public static int GetDatabaseIntValue(object value, int defaultValue)
        {
            // Convert.ToInt32 parses strings and rounds a fractional number to the even integer on
            // a tie, so 2.5 gives 2 and 3.5 gives 4; values it cannot convert throw.
            return IsNullOrDBNull(value) ? defaultValue : Convert.ToInt32(value);
        }

        public static bool GetDatabaseBooleanValue(object value)
        {
            // Numbers give true when non-zero, and strings must read "true" or "false" in any
            // case; a string such as "1" throws FormatException.
            return !IsNullOrDBNull(value) && Convert.ToBoolean(value);
        }

        #endregion

        #region 主机与时间

        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        public static string GetIPAddress()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork) return address.ToString();
            }
            return "";
        }

        public static string GetFormattedDateTimeDisplayString(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string GetFormattedNow()
        {
            return GetFormattedDateTimeDisplayString(DateTime.Now);
        }

        #endregion

        #region 序列化

        public static byte[] Serialize(object content)
        {
            using (var stream = new MemoryStream())
            {
                // Every object in the graph must be of a type marked serializable, otherwise
                // BinaryFormatter throws SerializationException.
                new BinaryFormatter().Serialize(stream, content);
                return stream.ToArray();
            }
        }

        public static object Deserialize(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes)) return new BinaryFormatter().Deserialize(stream);
        }

        //表格与文本(带架构的XML)互转
        public static string GetString(DataTable table)
        {
            using (var writer = new StringWriter())
            {
                // Writing the schema keeps column names and types for GetDataTable; WriteXml
                // throws if the table has no TableName.
                table.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        public static DataTable GetDataTable(string content)
        {
            var table = new DataTable();
            // ReadXml on a new DataTable needs the inline schema written by GetString; XML without
            // a schema throws, since DataTable does not infer one.
            table.ReadXml(new StringReader(content));
            return table;
        }

        #endregion

        public static void ShowInformationBox(string text, string titleText)
        {
            MessageBox.Show(text, titleText, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
