/*
 * Exercises GameDesignerToolsHelper utilities: Lua string-literal scanning, string encryption
 * under a static key, map INI readers, one-line script evaluation, calls across AppDomains and
 * timing records. Each test sets up its own data. The "EncryptKey" collection runs this class one
 * test at a time with other classes in that collection, since one test changes the static
 * Helper.EncryptKey.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using GameDesignerToolsHelper;
using GameDesignerToolsHelper.Managers;
using GameDesignerToolsHelper.Script;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    /// <summary>
    /// Loaded into a separate AppDomain by RemoteLoaderFactory_InvokesAcrossDomains; DomainName
    /// reports which domain actually ran the call.
    /// </summary>
    public class Adder : RemoteClass
    {
        public int Add(int a, int b) => a + b;
        public string DomainName() => AppDomain.CurrentDomain.FriendlyName;
    }

    [Collection("EncryptKey")]
    public class CoreTests
    {
        /// <summary>
        /// Mixes single-quoted literals, a double-quoted literal with an escaped quote and a
        /// long-bracket literal, together with a line comment and a block comment whose quoted text
        /// must not be reported.
        /// </summary>
        const string Lua = "local a = '中文'\n-- '注释'\nlocal b = \"双\\\"引\"\n--[[ '块注释' ]]\nlocal c = [[长字符串]]\nlocal d = 'abc'\nlocal e = '脚本.lua'\nlocal f = '版本1.0'\n";

        [Fact]
        public void DFATable_ScansLuaStringLiterals_SkipsCommentsAndFiltersAscii()
        {
            var data = new DFATable().GetStringData(Lua);
            // With default filtering, the all-ASCII 'abc' and also '脚本.lua' are left out while the
            // other non-ASCII literals stay, in source order; keys are character offsets of each
            // literal's opening delimiter.
            Assert.Equal(new[] { "'中文'", "\"双\\\"引\"", "[[长字符串]]", "'版本1.0'" }, data.Values);
            Assert.Equal(Lua.IndexOf("'中文'"), data.Keys.First());
            // With false as the second argument, the literals dropped above are returned too.
            var all = new DFATable().GetStringData(Lua, false);
            Assert.Contains("'abc'", all.Values);
            Assert.Contains("'脚本.lua'", all.Values);
        }

        [Fact]
        public void Helper_EncryptsAndDecrypts()
        {
            const string conn = "Server=127.0.0.1;Database=中文;Uid=u;Pwd=p;";
            string encrypted = Helper.Encrypt(conn);
            Assert.NotEqual(conn, encrypted);
            Assert.Equal(conn, Helper.Decrypt(encrypted));
            Assert.Equal(conn, Helper.DecryptConnectionString(encrypted));
        }

        [Fact]
        public void Helper_KeyCutToLegalLength_OtherKeyFailsToDecrypt()
        {
            string oldKey = Helper.EncryptKey;
            try
            {
                // The two keys share their first 32 characters and differ after them, yet one
                // decrypts the other's output, so only that prefix counts; "other" gives a
                // different key and decryption throws.
                Helper.EncryptKey = new string('k', 32) + "A";
                string encrypted = Helper.Encrypt("text");
                Helper.EncryptKey = new string('k', 32) + "B";
                Assert.Equal("text", Helper.Decrypt(encrypted));
                Helper.EncryptKey = "other";
                Assert.ThrowsAny<Exception>(() => Helper.Decrypt(encrypted));
            }
            finally { Helper.EncryptKey = oldKey; }
        }

        [Fact]
        public void MapLogicalPolyReader_ReadsPolygons()
        {
            string path = Path.GetTempFileName();
            // Scene start is (100,200) and the vertices are (150,250) and (200,300); for the 64 by
            // 64 size passed in, the test expects logical vertex 1 at (64,64) and scaled vertices
            // (0.5,0.5) and (1,0).
            File.WriteAllText(path, "[MAIN]\nNumLogicalPoly=1\nLogicalSceneXStart=100\nLogicalSceneZStart=200\n[LogicalPoly0]\nNumVectex=2\nszPolyName=区域\nVertex0=150,0,250\nVertex1=200,0,300\n");
            ArrayList polys = MapLogicalPolyReader.GetMapPolyArr(path, 64, 64, 0, 0);
            var poly = (MapScalePoly)polys[0];
            Assert.Equal("区域", poly.Name);
            var v1 = (fPoint2d)poly.LogicalVectexs[1];
            var s0 = (fPoint2d)poly.ScaleVectexs[0];
            var s1 = (fPoint2d)poly.ScaleVectexs[1];
            Assert.Equal((64f, 64f), (v1.fX, v1.fY));
            Assert.Equal((0.5f, 0.5f, 1f, 0f), (s0.fX, s0.fY, s1.fX, s1.fY));

            // Without NumLogicalPoly no polygon section is read and the list is empty.
            File.WriteAllText(path, "[MAIN]\nLogicalSceneXStart=100\n");
            Assert.Empty(MapLogicalPolyReader.GetMapPolyArr(path, 64, 64, 0, 0));
        }

        [Fact]
        public void MapLogicalTableReader_InitAndSelect_MissingKeyIsNull()
        {
            string path = Path.GetTempFileName();
            // NumNpc gives the row count, and each NpcN section becomes one row of the Npc table
            // with columns Name and Pos.
            File.WriteAllText(path, "[MAIN]\nNumNpc=2\n[Npc0]\nName=甲\nPos=1\n[Npc1]\nName=乙\n");
            var reader = new MapLogicalTableReader(path, "Npc", new[] { "Name", "Pos" });
            Assert.True(reader.Init());
            Assert.Equal(2, reader.TemplateTableDic["Npc"].Rows.Count);
            Assert.Equal("1", reader.Select("Name", "甲")[0]["Pos"]);
            // Npc1 has no Pos key, so that cell is DBNull rather than an empty string.
            Assert.Equal(DBNull.Value, reader.Select("Name", "乙")[0]["Pos"]);
            Assert.False(new MapLogicalTableReader(path + ".none", "Npc", new[] { "Name" }).Init());
        }

        [Fact]
        public void ScriptManager_RunsOneLine_InThisAndAnotherDomain()
        {
            // A successful evaluation leaves HasError false; a syntax error below returns null and
            // sets HasError and ErrorMessage.
            Assert.Equal(3, ScriptManager.ExecuteSingleLineScript("1 + 2"));
            Assert.False(ScriptManager.HasError);
            // The dynamic variant runs in a domain named TestDomain, as the returned friendly name
            // shows.
            Assert.Equal("TestDomain", ScriptManager.ExecuteSingleLineScriptDynamically("AppDomain.CurrentDomain.FriendlyName"));
            Assert.Null(ScriptManager.ExecuteSingleLineScript("1 +"));
            Assert.True(ScriptManager.HasError);
            Assert.NotEmpty(ScriptManager.ErrorMessage);
        }

        [Fact]
        public void RemoteLoaderFactory_InvokesAcrossDomains()
        {
            // The new domain shares this base directory so it can resolve both the helper assembly
            // and this test assembly.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain("Remote", null, setup);
            try
            {
                var factory = (RemoteLoaderFactory)domain.CreateInstanceAndUnwrap(typeof(RemoteLoaderFactory).Assembly.FullName, typeof(RemoteLoaderFactory).FullName);
                // CodeBase is a file URI; LocalPath turns it into the path Create loads Adder
                // from.
                IRemoteInterface remote = factory.Create(new Uri(typeof(Adder).Assembly.CodeBase).LocalPath, typeof(Adder).FullName, null);
                Assert.Equal(5, remote.Invoke("Add", new object[] { 2, 3 }));
                // "Remote" shows the call ran inside the created domain and not in this one.
                Assert.Equal("Remote", remote.Invoke("DomainName", null));
            }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void PerformanceManager_RecordsElapsedTime()
        {
            PerformanceManager.BeginRecord("gdth");
            Thread.Sleep(30);
            // Thresholds of 25 ms against 30 ms sleeps leave room for timer resolution; the lookup
            // by name returns a nullable value.
            Assert.True(PerformanceManager.GetCostTime("gdth").Value.TotalMilliseconds >= 25);
            Assert.True(PerformanceManager.GetCostTime(() => Thread.Sleep(30)).TotalMilliseconds >= 25);
            // Uninit discards the named records, after which the lookup yields null.
            PerformanceManager.Uninit();
            Assert.Null(PerformanceManager.GetCostTime("gdth"));
        }
    }
}
