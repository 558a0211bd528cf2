/*
 * Runs Subversion operations on files by launching an external executable through
 * Helper.GetProcessOutput and returning what it prints. The plain methods resolve a command-line
 * svn.exe through GetSVNApplicationPathFromAll and pass svn subcommands, with the startup folder
 * as working directory. The ByProc and Proc methods resolve a path through GetSVNApplicationPath
 * and pass /command: switches with no working directory. The executable is looked up in the
 * registry, then in an ini settings file, then as a bundled copy under the tool root. When no
 * existing executable is found, each public operation returns an empty string or an empty list, or
 * simply returns, without running anything.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GameDesignerToolsHelper.Managers
{
    public static class SvnManager
    {
        //常量
        const string gameDesignerToolsConfigFileName = "GameDesignerToolsSettings\\GameDesignerTools.ini";
        const string generalSectionName = "General";

        /// <summary>
        /// 获取文件的SVN状态
        /// </summary>
        public static string GetFileStatus(string toolRootDirectory, string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            string argument = $"status \"{path}\"";
            var result = Helper.GetProcessOutput(svnApplicationPath, Application.StartupPath, argument);
            return result;
        }

        /// <summary>
        /// 恢复SVN文件状态（进程方式）
        /// </summary>
        public static void RevertFileByProc(string toolRootDirectory, string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            var svnApplicationPath = GetSVNApplicationPath(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return;
            }

            // These /command: and /path: switches match the executable that GetSVNApplicationPath
            // resolves, which can be TortoiseProc.exe when the path comes from the registry's
            // ProcPath value.
            string argument = $"/command:revert /path:\"{path}\" /closeonend:2";
            // The output is discarded; only running the process matters.
            Helper.GetProcessOutput(svnApplicationPath, "", argument);
        }

        /// <summary>
        /// 恢复SVN文件状态
        /// </summary>
        public static string RevertFile(string toolRootDirectory, string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            string argument = $"revert \"{path}\"";
            var result = Helper.GetProcessOutput(svnApplicationPath, Application.StartupPath, argument);
            return result;
        }

        /// <summary>
        /// 更新SVN文件（进程方式）
        /// </summary>
        public static string UpdateFileByProc(string toolRootDirectory, string path)
        {
            // Unlike revert, update does no existence check, because an update can also bring back
            // a file that is missing locally.
            var svnApplicationPath = GetSVNApplicationPath(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            string argument = $"/command:update /path:\"{path}\" /closeonend:2";
            var result = Helper.GetProcessOutput(svnApplicationPath, "", argument);
            return result;
        }

        /// <summary>
        /// 更新SVN文件
        /// </summary>
        public static string UpdateFile(string toolRootDirectory, string path)
        {
            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            string argument = $"update \"{path}\"";
            var result = Helper.GetProcessOutput(svnApplicationPath, Application.StartupPath, argument);
            return result;
        }

        /// <summary>
        /// 更新SVN文件，并恢复
        /// </summary>
        public static string UpdateAndRevertFileProc(string toolRootDirectory, string path)
        {
            var svnApplicationPath = GetSVNApplicationPath(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            // Deleting the local copy first makes the update fetch the repository version, which
            // is how local edits are discarded here.
            Helper.TryDelteFile(path);
            return UpdateFileByProc(toolRootDirectory, path);
        }

        /// <summary>
        /// 更新SVN文件，并恢复
        /// </summary>
        public static string UpdateAndRevertFile(string toolRootDirectory, string path)
        {
            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            // As in the Proc variant, the delete discards local changes before the update restores
            // the file. The update's output, if any, is returned with a trailing newline.
            Helper.TryDelteFile(path);
            StringBuilder msgBuilder = new StringBuilder();

            string msg = UpdateFile(toolRootDirectory, path);
            if (!string.IsNullOrEmpty(msg))
            {
                msgBuilder.AppendLine(msg);
            }
            return msgBuilder.ToString();
        }

        /// <summary>
        /// 尝试更新SVN文件，并恢复
        /// </summary>
        public static string TryUpdateAndRevertFile(string toolDirectory, string path)
        {
            // svn.exe is used when it is found beside TortoiseProc.exe. Only that branch returns
            // the command output; in the other branch the TortoiseProc update runs and the method
            // returns an empty string.
            var svnApplicationPath = GetRecommendSVNApplicationPath(toolDirectory);
            string result = "";
            if (!string.IsNullOrEmpty(svnApplicationPath) && svnApplicationPath.EndsWith("svn.exe"))
            {
                result = UpdateAndRevertFile(toolDirectory, path);
            }
            else
            {
                UpdateAndRevertFileProc(toolDirectory, path);
            }
            return result;
        }

        /// <summary>
        /// 获取SVN的日志
        /// </summary>
        public static string GetSVNLog(string toolRootDirectory, string path, DateTime beginTime, DateTime endTime)
        {
            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            // The triple braces produce literal braces around each date, giving a range such as -r
            // {<year>-3-7}:{<year>-3-9} in svn's date syntax. The raw log is then regrouped by
            // FormatLogContent.
            string argument = $"log \"{path}\" -r {{{FormatLogTime(beginTime)}}}:{{{FormatLogTime(endTime)}}}";
            var result = Helper.GetProcessOutput(svnApplicationPath, Application.StartupPath, argument);
            result = FormatLogContent(result);
            return result;
        }

        /// <summary>
        /// 获取工具的SVN程序路径
        /// </summary>
        public static string GetToolSVNApplicationPath(string toolRootDirectory, string svnApplicationVersion)
        {
            // Returns an empty string for a missing root. Otherwise it builds the path without
            // checking that svn.exe exists there, and callers do that check.
            if(string.IsNullOrEmpty(toolRootDirectory) || !Directory.Exists(toolRootDirectory))
            {
                return "";
            }

            if(string.IsNullOrEmpty(svnApplicationVersion))
            {
                // Without a version, the bundled folder name falls back to SvnHelper.SvnVersion.
                svnApplicationVersion = SvnHelper.SvnVersion.ToString();
            }

            // For version "1.14" this gives <root>\Utilities\svn_bin-1.14\svn.exe.
            var svnApplicationPath = Path.Combine(toolRootDirectory, $"Utilities\\svn_bin-{svnApplicationVersion}\\svn.exe");
            return svnApplicationPath;
        }

        /// <summary>
        /// 获取头部目录的文件和文件夹列表
        /// </summary>
        public static List<string> GetSVNFileAndDirectoryList(string toolRootDirectory, string path)
        {
            List<string> resultList = new List<string>();
            var svnApplicationPath = GetSVNApplicationPathFromAll(toolRootDirectory);
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return resultList;
            }

            string argument = $"list \"{path}\"";
            string result = Helper.GetProcessOutput(svnApplicationPath, Application.StartupPath, argument);
            if (string.IsNullOrEmpty(result))
            {
                return resultList;
            }

            // Each non-empty output line of svn list becomes one entry; blank lines are dropped.
            var splitResultArr = result.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            resultList.AddRange(splitResultArr);
            return resultList;
        }

        /// <summary>
        /// 获取SVN程序文件的文件版本
        /// </summary>
        public static string GetSVNApplicationFileVersion(string svnApplicationPath)
        {
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                return "";
            }

            var svnFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(svnApplicationPath);
            // Only the major and minor parts are kept, so 1 and 14 give "1.14", the form
            // GetToolSVNApplicationPath puts in the bundled folder name.
            string fileVersion = $"{svnFileVersionInfo.FileMajorPart}.{svnFileVersionInfo.FileMinorPart}";
            return fileVersion;
        }

        /// <summary>
        /// 获取推荐的SVN程序路径
        /// </summary>
        public static string GetRecommendSVNApplicationPath(string toolRootDirectory)
        {
            var svnApplicationPath = GetSVNApplicationPath(toolRootDirectory);
            if (!string.IsNullOrEmpty(svnApplicationPath) && File.Exists(svnApplicationPath))
            {
                // Looks for svn.exe in the same folder as TortoiseProc.exe and switches to it only
                // when that file exists.
                var cmdApplicationPath = svnApplicationPath.Replace("TortoiseProc.exe", "svn.exe");
                if (File.Exists(cmdApplicationPath))
                {
                    svnApplicationPath = cmdApplicationPath;//cmd只有进程所需为1个，且不出窗口的优点
                }
            }
            return svnApplicationPath;
        }

        /// <summary>
        /// 依照优先级查找SVN程序路径
        /// </summary>
        public static string GetSVNApplicationPathFromAll(string toolRootDirectory)
        {
            var svnApplicationPath = GetSVNApplicationPath(toolRootDirectory);
            string fileVersion = null;
            if (!string.IsNullOrEmpty(svnApplicationPath) && File.Exists(svnApplicationPath))
            {
                // The version is read from the found executable before its name is swapped. This
                // lets a bundled svn.exe with the same major.minor version be chosen when no
                // svn.exe sits beside TortoiseProc.exe.
                fileVersion = GetSVNApplicationFileVersion(svnApplicationPath);
                svnApplicationPath = svnApplicationPath.Replace("TortoiseProc.exe", "svn.exe");
            }

            // Falls back when nothing was found or the swapped svn.exe does not exist. In the
            // first case fileVersion stays null, so the default bundled version is used.
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                svnApplicationPath = GetToolSVNApplicationPath(toolRootDirectory, fileVersion);
            }
            return svnApplicationPath;
        }

        /// <summary>
        /// 获取SVN程序路径
        /// </summary>
        public static string GetSVNApplicationPath(string toolRootDirectory)
        {
            // The registry path is used when its file exists; otherwise the ini setting is
            // returned without an existence check.
            string svnApplicationPath = GetSVNApplicationPathFromRegistry();
            if (string.IsNullOrEmpty(svnApplicationPath) || !File.Exists(svnApplicationPath))
            {
                svnApplicationPath = GetSVNApplicationPathFromFile(toolRootDirectory);
            }
            return svnApplicationPath;
        }

        public static string GetSVNApplicationPathFromRegistry()
        {
            // Reads ProcPath under HKEY_LOCAL_MACHINE\SOFTWARE\TortoiseSVN; returns null when the
            // key is absent or the value is not a string.
            using (RegistryKey svnRegistryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\TortoiseSVN"))
            {
                if(svnRegistryKey == null)
                {
                    return null;
                }

                string svnApplicationPath = svnRegistryKey.GetValue("ProcPath") as string;
                return svnApplicationPath;
            }
        }

        public static string GetSVNApplicationPathFromFile(string toolRootDirectory)
        {
            if(string.IsNullOrEmpty(toolRootDirectory))
            {
                toolRootDirectory = Application.StartupPath;
            }

            string filePath = Path.Combine(toolRootDirectory, gameDesignerToolsConfigFileName);
            string svnApplicationPath = Helper.ReadIniFile(generalSectionName, "SVNApplicationPath", filePath);
            return svnApplicationPath;
        }

        static string FormatLogTime(DateTime dateTime)
        {
            // Fields are not zero-padded, so the seventh of March comes out as <year>-3-7.
            string str = $"{dateTime.Year}-{dateTime.Month}-{dateTime.Day}";
            return str;
        }

        static string FormatLogContent(string content)
        {
            // Entries in svn log output are separated by dashed lines. Every dashed line except
            // the last starts a new entry, and lines before the first dashed line are dropped
            // because they go into a list that is never added. The entries are then reversed
            // relative to svn's order. Each entry's header line is shortened by FormatLogLine, and
            // each entry is followed by a blank line.
            var lineArr = content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<List<string>> logListList = new List<List<string>>();
            var proLogList = new List<string>();
            for(int i = 0; i < lineArr.Length; ++i)
            {
                var line = lineArr[i];
                if(line.StartsWith("--------"))
                {
                    if(i != lineArr.Length - 1)//把最后的--------去除
                    {
                        proLogList = new List<string>();
                        logListList.Add(proLogList);
                    }
                }
                else
                {
                    proLogList.Add(line);
                }
            }
            //反转
            logListList.Reverse();

            StringBuilder strBuilder = new StringBuilder();
            foreach(var singleLogList in logListList)
            {
                var firstLine = singleLogList[0];
                firstLine = FormatLogLine(firstLine);
                strBuilder.AppendLine(firstLine);

                for(int i = 1; i < singleLogList.Count; ++i)
                {
                    strBuilder.AppendLine(singleLogList[i]);
                }

                strBuilder.AppendLine();
            }

            return strBuilder.ToString();
        }

        static string FormatLogLine(string line)
        {
            if(string.IsNullOrEmpty(line))
            {
                return line;
            }

            // A header such as "r7 | dev | 10:00:00 +0800 (Mon) | 1 line" is split on '|'. The
            // author and the time up to the first '+' are kept, giving "dev 10:00:00". Lines with
            // fewer than three fields come back unchanged.
            string[] strArr = line.Split('|');
            if(strArr.Length < 3)
            {
                return line;
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(strArr[1].Trim());
            strBuilder.Append(' ');
            string str = strArr[2].Trim();
            int n = str.IndexOf('+');
            if(n != -1)
            {
                str = str.Substring(0, n).Trim();
            }
            strBuilder.Append(str);
            return strBuilder.ToString();
        }
    }
}
