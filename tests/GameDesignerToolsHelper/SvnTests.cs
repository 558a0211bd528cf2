/*
 * Builds a throwaway svn repository and working copy under a temporary root, stores the svn
 * program path in that root's settings ini, and commits one file. It then drives SvnManager's
 * status, revert, update, log and list calls against that setup. Each call is passed the root, so
 * it finds the configured program there.
 */
using System;
using System.IO;
using GameDesignerToolsHelper;
using GameDesignerToolsHelper.Managers;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    //本地file://仓库；svn路径由 GameDesignerToolsSettings\GameDesignerTools.ini 的 SVNApplicationPath 给出
    public class SvnTests
    {
        const string Svn = "/usr/bin/svn";

        [Fact]
        public void SvnManager_StatusRevertUpdateLogList()
        {
            string root = Path.Combine(Path.GetTempPath(), "gdth_svn_" + Guid.NewGuid().ToString("N"));
            string repo = Path.Combine(root, "repo"), wc = Path.Combine(root, "wc"), file = Path.Combine(wc, "a.txt");
            Directory.CreateDirectory(Path.Combine(root, "GameDesignerToolsSettings"));
            // SvnManager reads the program path from this ini under the root it is given, so a
            // root without the ini is how the later calls run with no svn found.
            Helper.SaveIniFile("General", "SVNApplicationPath", Svn, Path.Combine(root, @"GameDesignerToolsSettings\GameDesignerTools.ini"));
            Helper.GetProcessOutput("svnadmin", root, $"create \"{repo}\"");
            Helper.GetProcessOutput(Svn, root, $"checkout file://{repo} \"{wc}\"");
            File.WriteAllText(file, "one");
            Helper.GetProcessOutput(Svn, wc, "add a.txt");
            Helper.GetProcessOutput(Svn, wc, "commit -m 第一次提交");

            File.WriteAllText(file, "two");
            Assert.StartsWith("M", SvnManager.GetFileStatus(root, file));
            Assert.Contains("Reverted", SvnManager.RevertFile(root, file));
            Assert.Equal("one", File.ReadAllText(file));
            Assert.Contains("revision 1", SvnManager.UpdateFile(root, wc));
            // The log window runs from today to two days ahead, so it includes the commit just
            // made.
            Assert.Contains("第一次提交", SvnManager.GetSVNLog(root, file, DateTime.Today, DateTime.Today.AddDays(2)));
            Assert.Equal(new[] { "a.txt" }, SvnManager.GetSVNFileAndDirectoryList(root, "file://" + repo));
            // With a root that has no settings, status gives an empty string rather than throwing.
            Assert.Equal("", SvnManager.GetFileStatus(Path.Combine(root, "none"), file));
            // no svn program found: the file is kept, not deleted for an update that cannot run
            SvnManager.UpdateAndRevertFileProc(Path.Combine(root, "none"), file);
            SvnManager.UpdateAndRevertFile(Path.Combine(root, "none"), file);
            Assert.Equal("one", File.ReadAllText(file));
        }
    }
}
