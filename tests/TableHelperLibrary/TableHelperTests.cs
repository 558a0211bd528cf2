using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GameDesignerToolsHelper;
using TableHelperLibrary;
using TableHelperLibrary.Forms;
using TableHelperLibrary.Managers;
using Xunit;
using FormManager = TableHelperLibrary.Managers.FormManager;

namespace Tests.TableHelperLibrary
{
    // The databases live on the SQL Server stand-in (stubs/SqlServer): each test creates them through it and drops them after.
    // Head GameDB15 (branch tables, ids, locks, users, the Common table item, map), branches GameDB15_A (current) and
    // GameDB15_B, log GameDB15_Log, records GameDB15_A_Record. npc is a branch table (Local), its ids are shared by A and B.
    // The library reads its ini files beside the host program (here the test host): each test removes what it wrote there.
    // Helper.EncryptKey, which the ini sets, is shared with GameDesignerToolsHelper's CoreTests: one collection, one at a time.
    [Collection("EncryptKey")]
    public class TableHelperTests : IDisposable
    {
        /// <summary>
        /// Application.StartupPath is the test host's folder; Dispose deletes the parent
        /// ShaderListUpload folder with all it holds.
        /// </summary>
        static readonly string SettingsDir = Path.Combine(Application.StartupPath, "ShaderListUpload", "GameDesignerToolsSettings");

        /// <summary>
        /// Database name to seed script. The tests rely on these rows: npc is read from the current
        /// branch, item from the head, skill from GameDB15_B; branch C has Enable 0; the item table
        /// lock and the npc row lock on key 2 (version 4) belong to another machine; sys_useracl
        /// userid holds a comma-separated list.
        /// </summary>
        static readonly Dictionary<string, string> Databases = new Dictionary<string, string>
        {
            { "GameDB15", @"CREATE TABLE sys_Branch (dbname nvarchar(50) PRIMARY KEY, branchname nvarchar(50), Enable bit);
                INSERT INTO sys_Branch VALUES ('GameDB15_A', 'A', 1), ('GameDB15_B', 'B', 1), ('GameDB15_C', 'C', 0);
                CREATE TABLE sys_BranchLocal (dbname nvarchar(50) PRIMARY KEY, branchname nvarchar(50), Enable bit);
                INSERT INTO sys_BranchLocal VALUES ('GameDB15_L', 'L', 1);
                CREATE TABLE sys_BranchTableRef (TableName nvarchar(50) PRIMARY KEY, reference nvarchar(50), MostReference nvarchar(50), BranchTable int, CustomID bit);
                INSERT INTO sys_BranchTableRef VALUES ('npc', 'Local', '', 1, 0), ('item', 'Common', '', 0, 0), ('skill', 'GameDB15_B', '', 0, 0), ('quest', 'GameDB15_B', 'GameDB15_A', 0, 0);
                CREATE TABLE sys_id_pool (TableName nvarchar(50), FieldName nvarchar(50), LastID int, PRIMARY KEY (TableName, FieldName));
                CREATE TABLE sys_lock_table (TableName nvarchar(50) PRIMARY KEY, LastVersion int, LockIP nvarchar(50), LockHostName nvarchar(50));
                INSERT INTO sys_lock_table VALUES ('item', 3, '10.0.0.9', 'PC-ZHANG');
                CREATE TABLE sys_lock_row (TableName nvarchar(50), KeyString nvarchar(50), UserName nvarchar(50), IPAddress nvarchar(50), Version int, OperateTime datetime, PRIMARY KEY (TableName, KeyString));
                INSERT INTO sys_lock_row VALUES ('npc', '2', 'PC-ZHANG', '10.0.0.9', 4, '2026-01-01 08:00:00');
                CREATE TABLE sys_useracl (username nvarchar(50) PRIMARY KEY, userid nvarchar(200), chinesename nvarchar(50), gender nvarchar(10));
                INSERT INTO sys_useracl VALUES ('zhang', 'pc-zhang,pc-z2', N'张三', N'男');
                CREATE TABLE item (ID int PRIMARY KEY, Name nvarchar(50));
                INSERT INTO item VALUES (1, N'剑'), (2, N'盾'), (5, N'弓');
                CREATE TABLE map (ID int PRIMARY KEY, Name nvarchar(50), gold int);
                INSERT INTO map VALUES (1, 'Town', 0), (2, 'Field', 0)" },
            { "GameDB15_A", @"CREATE TABLE npc (ID int PRIMARY KEY, Map int, Name nvarchar(50));
                INSERT INTO npc VALUES (1, 1, 'a1'), (2, 1, 'a2');
                CREATE TABLE quest (Quest int, Step int, Name nvarchar(50), PRIMARY KEY (Quest, Step));
                INSERT INTO quest VALUES (3, 7, 'q')" },
            { "GameDB15_B", @"CREATE TABLE npc (ID int PRIMARY KEY, Map int, Name nvarchar(50));
                INSERT INTO npc VALUES (3, 2, 'b3');
                CREATE TABLE skill (ID int PRIMARY KEY, Name nvarchar(50));
                INSERT INTO skill VALUES (1, 'fire')" },
            { "GameDB15_Log", @"CREATE TABLE tbl_RowLastEditor (BranchName nvarchar(50), TableName nvarchar(50), RowKey nvarchar(50), UserName nvarchar(50), LogTime datetime, PRIMARY KEY (BranchName, TableName, RowKey));
                CREATE TABLE DataRowBackup (ID int IDENTITY(1,1) PRIMARY KEY, ModelID int, TableName nvarchar(50), KeyString nvarchar(50), UserName nvarchar(50), EditTime datetime, RowContent image);
                CREATE TABLE TableImportLog (ID int IDENTITY(1,1) PRIMARY KEY, BranchName nvarchar(50), TableName nvarchar(50), UserName nvarchar(50), ImportTime datetime, OriginTableContent image, NewTableContent image, EncodingCodePage int);
                CREATE TABLE ApplicationErrorLog (ID int IDENTITY(1,1) PRIMARY KEY, DatabaseName nvarchar(50), ModuleName nvarchar(50), ErrorInfo ntext, UserName nvarchar(50), LogTime datetime)" },
            { "GameDB15_A_Record", @"CREATE TABLE sys_dataRecord (ID int PRIMARY KEY, HostName nvarchar(50), EditTime datetime, Keys nvarchar(50), OldValue ntext, NewValue ntext, ModelID int,
                TabID int, FieldID int, NodeName nvarchar(50), CatFields nvarchar(100), FieldDisplayName nvarchar(50), Remarks nvarchar(100), Action nvarchar(20))" },
        };

        /// <summary>
        /// The ini must exist before Init reads it; its values are encrypted with Helper.Encrypt
        /// under the EncryptKey written beside them, and the format string takes the server as {0}
        /// and the database as {1}.
        /// </summary>
        public TableHelperTests()
        {
            Directory.CreateDirectory(SettingsDir);
            File.WriteAllLines(Path.Combine(SettingsDir, "ConnectionConfig.ini"), new[] { "[General]", "EncryptKey=" + Helper.EncryptKey,
                "EncryptedServerIPAddress=" + Helper.Encrypt(SqlServerStandIn.Server),
                "EncryptedConnectionFormattedString=" + Helper.Encrypt("Data Source={0};Initial Catalog={1};User ID=sa;Password=x;Connect Timeout=5"),
                "EncryptedHeadDatabaseName=" + Helper.Encrypt("GameDB15"), "EncryptedLogDatabaseName=" + Helper.Encrypt("GameDB15_Log") });
            foreach (KeyValuePair<string, string> database in Databases)
            {
                // Each database is created from master first, because its script has to run inside
                // it.
                SqlServerStandIn.Execute("master", "CREATE DATABASE " + database.Key);
                SqlServerStandIn.Execute(database.Key, database.Value);
            }
            TableHelper.Init("GameDB15_A");
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(SettingsDir), true);
            // Pooled connections opened by the library keep sessions on these databases; clearing
            // them keeps DROP DATABASE from finding a database in use.
            SqlConnection.ClearAllPools();
            foreach (string database in Databases.Keys)
                SqlServerStandIn.Execute("master", "DROP DATABASE " + database);
        }

        // Runs a job that shows a message box (an id conflict, a table locked by another user) and presses OK on it.
        static T PressingOk<T>(Func<T> job)
        {
            // The job runs on this thread, so the box is closed by Tick events pumped by the box's
            // own modal loop, checked every 200 ms.
            using (Timer timer = new Timer { Interval = 200 })
            {
                // ToList copies OpenForms first, because closing a form changes that collection
                // during the loop.
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                timer.Start();
                return job();
            }
        }

        /// <summary>
        /// "ID Name" strings in row order, so assertions also check the order.
        /// </summary>
        static string[] Names(DataTable table) => table.Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["Name"]).ToArray();

        [Fact]
        public void Init_ReadsConnectionConfigAndBranches_SwitchesAndReverts()
        {
            Assert.Equal("GameDB15", TableHelper.HeadDatabaseName);
            Assert.Equal("GameDB15_Log", TableHelper.LogDatabaseName);
            Assert.Equal("GameDB15_A", TableHelper.GetBelongDatabaseName("npc"));
            // Switching to a branch succeeds; the head database is refused and the current branch
            // stays GameDB15_B.
            Assert.True(TableHelper.SwitchTemplateDB("GameDB15_B"));
            Assert.False(TableHelper.SwitchTemplateDB("GameDB15"));
            Assert.Equal(new[] { "3 b3" }, Names(TableHelper.GetDataTable("npc")));
            // RevertDB goes back to the branch in use before the switch, here GameDB15_A.
            TableHelper.RevertDB();
            Assert.Equal(new[] { "1 a1", "2 a2" }, Names(TableHelper.GetDataTable("npc")));

            // no name: the head database, as BranchInfo takes it
            TableHelper.Init();
            Assert.Equal("GameDB15", TableHelper.CurrentDatabaseName);
            Assert.Equal(new[] { "1 Town", "2 Field" }, Names(TableHelper.GetDataTable("map")));
        }

        [Fact]
        public void Reads_GoToTheDatabaseATableBelongsTo()
        {
            // Filter and sort are passed through: Map = 1 with ID DESC gives row 2 before row 1.
            Assert.Equal(new[] { "2 a2", "1 a1" }, Names(TableHelper.GetDataTable("npc", "Map = 1", "ID DESC")));
            Assert.Equal(new[] { "1 剑", "2 盾", "5 弓" }, Names(TableHelper.GetDataTable("item")));
            // The table-name list, not the SQL text, picks the database: skill goes to GameDB15_B.
            Assert.Equal(new[] { "1 fire" }, Names(TableHelper.GetDataTable(new[] { "skill" }, "SELECT * FROM skill")));
            Assert.Equal("剑", TableHelper.GetTop1Row("item")["Name"]);
            var branches = new List<string> { "GameDB15_A", "GameDB15_B" };
            // Results are appended in the order of the branch list: A's rows 1 and 2, then B's row
            // 3.
            Assert.Equal(new[] { "1 a1", "2 a2", "3 b3" }, Names(TableHelper.GetCombineDataTable("npc", "SELECT * FROM npc", branches)));
            Assert.Equal("b3", TableHelper.ExecuteCombineScalar("npc", "SELECT Name FROM npc WHERE ID = 3", branches));
            Assert.Equal(new[] { "npc", "quest" }, TableHelper.GetTableNameGroup());
            Assert.Equal(new[] { "ID", "Map", "Name" }, TableHelper.GetColumnNameGroup("npc"));
            Assert.True(TableHelper.CheckTableExist("quest"));
            // item exists only in the head, so the check in branch A is false.
            Assert.False(TableHelper.CheckTableExist("item"));

            // keys in the server's key order
            DataRow step = TableHelper.GetDataTable("quest").Rows[0];
            // Key values are joined with commas in the table's key order, Quest then Step; the
            // filter quotes each value as text.
            Assert.Equal("3,7", TableHelper.GetKeyString(step));
            Assert.Equal("[Quest] = '3' AND [Step] = '7'", TableHelper.GetPrimaryKeyFilter("Quest", TableHelper.GetKeyValues(step)));

            // branch names from sys_Branch and sys_BranchLocal; a disabled branch is no branch
            Assert.Equal("L", TableHelper.GetBranchName("GameDB15_L"));
            Assert.Equal("GameDB15_B", TableHelper.GetDatabaseName("B"));
            Assert.Equal("", TableHelper.GetDatabaseName("C"));
            // Switching to disabled C is still accepted, and item then belongs to GameDB15_C.
            Assert.True(TableHelper.SwitchTemplateDB("GameDB15_C"));
            Assert.Equal("GameDB15_C", TableHelper.GetBelongDatabaseName("item"));
            TableHelper.RevertDB();
        }

        [Fact]
        public void Writes_GoToTheDatabaseATableBelongsTo()
        {
            // The value is raw SQL, hence the quotes inside "'x1'"; the result is the number of
            // rows changed.
            Assert.Equal(1, TableHelper.UpdateRow("npc", "ID = 1", "Name", "'x1'"));
            Assert.Equal(1, TableHelper.InsertRow("npc", new[] { "ID", "Map", "Name" }, new object[] { 9, 1, "n9" }));
            Assert.Equal(1, TableHelper.RemoveRow("npc", new object[] { 2 }));
            Assert.Equal(1, TableHelper.ExecuteCommand("item", "DELETE FROM item WHERE ID = 5"));
            DataTable npc = TableHelper.GetDataTable("npc");
            npc.Rows.Add(4, 2, "n4");
            npc.Rows.Find(9)["Name"] = "n9b";
            // Returns 2, one added row plus one changed; Rows.Find works because the loaded table
            // has its primary key set.
            Assert.Equal(2, TableHelper.SaveTable(npc));
            Assert.Equal(new[] { "1 x1", "4 n4", "9 n9b" }, Names(TableHelper.GetDataTable("npc", null, "ID")));
            Assert.Equal(new[] { "1 剑", "2 盾" }, Names(TableHelper.GetDataTable("item")));

            // a go batch: split on lines that hold go alone, with either line end
            Assert.Equal(3, _TableHelper.ExecuteCommandWithGo("GameDB15", "UPDATE map SET Name = 'Camp',\r\ngold = 5 WHERE ID = 1\r\ngo\nUPDATE map SET gold = gold + 1\n  GO  \n"));
            Assert.Equal(new object[] { 1, "Camp", 6 }, TableHelper.GetDataTable("map").Rows[0].ItemArray);
            // a batch that fails rolls the others back and reaches the caller
            Assert.Throws<SqlException>(() => _TableHelper.ExecuteCommandWithGo("GameDB15", "UPDATE map SET gold = 9\ngo\nUPDATE nosuch SET gold = 1"));
            Assert.Equal(new object[] { 1, "Camp", 6 }, TableHelper.GetDataTable("map").Rows[0].ItemArray);

            // text with a quote, the key not the first field
            Assert.Equal(1, TableHelper.InsertRow("npc", new[] { "Name", "ID", "Map" }, new object[] { "O'Neil", 10, 1 }));
            Assert.Equal(new[] { "10 O'Neil" }, Names(TableHelper.GetDataTable("npc", "ID = 10", "ID")));
        }

        [Fact]
        public void Ids_AreUnusedInEveryBranch()
        {
            // The new id is free in every branch: A holds 1 and 2, B holds 3, so 4.
            Assert.Equal(4, TableHelper.GetNewId("npc", 1));
            Assert.Equal(new object[] { 4 }, TableHelper.GetNewId("npc", new object[] { 3 }, "ID"));
            Assert.Equal(4, TableHelper.GetUnusedID("npc", "ID"));
            Assert.Equal(3, TableHelper.GetMaxID("npc", "ID", null));
            Assert.Equal(2, TableHelper.GetMaxID("npc", "ID", "ID < 2"));
            // Checked from A, id 3 is reported as taken in GameDB15_B.
            Assert.Equal("GameDB15_B", IdFactory.CheckID("npc", new object[] { 3 }, "GameDB15_A"));
            TableHelper.UpdateIDPool("npc", "ID", 7);
            // The pool keeps the larger value: 7 then 5 leaves 7.
            TableHelper.UpdateIDPool("npc", "ID", 5);
            Assert.Equal(7, TableHelper.GetLastID("npc", "ID"));

            // an id that another branch uses is refused
            Assert.Equal("ID在 GameDB15_B 已存在！", Assert.Throws<Exception>(() => TableHelper.InsertRow("npc", new[] { "ID", "Map", "Name" }, new object[] { 3, 1, "x" })).Message);
            Assert.Equal("ID在 GameDB15_B 已存在！", Assert.Throws<Exception>(() => TableHelper.InsertRow("npc", new[] { "Map", "ID", "Name" }, new object[] { 1, 3, "x" })).Message);
            DataTable npc = TableHelper.GetDataTable("npc");
            npc.Rows.Add(3, 1, "x");
            // The conflict shows a message box, nothing is saved, and SaveTable returns 0.
            Assert.Equal(0, PressingOk(() => TableHelper.SaveTable(npc)));
            Assert.Equal(new[] { "1 a1", "2 a2" }, Names(TableHelper.GetDataTable("npc")));
        }

        [Fact]
        public void Ids_OfACommonTable_ComeFromTheHeadDatabase()
        {
            // item ids in the head are 1, 2 and 5; both calls give 3, the first gap, not 6.
            Assert.Equal(3, TableHelper.GetNewId("item", 1));
            Assert.Equal(3, TableHelper.GetUnusedID("item", "ID"));
            Assert.Equal(1, TableHelper.InsertRow("item", new[] { "ID", "Name" }, new object[] { 6, "Mill" }));
            Assert.Equal(new[] { "1 剑", "2 盾", "5 弓", "6 Mill" }, Names(TableHelper.GetDataTable("item", null, "ID")));
        }

        [Fact]
        public void Locks_HoldTablesAndRowsForOneMachine()
        {
            TableLock npcLock = new TableLock("npc");
            // Locking again from the same machine succeeds; GetLastVersion is 0 while held and -1
            // after UnLock.
            Assert.True(npcLock.Lock());
            Assert.True(npcLock.Lock());
            Assert.Equal(0, npcLock.GetLastVersion());
            // The seed row holds item for another machine, so Lock shows a message box and returns
            // false.
            Assert.False(PressingOk(() => new TableLock("item").Lock()));
            npcLock.UnLock();
            Assert.Equal(-1, npcLock.GetLastVersion());

            RowLock rowLock = new RowLock("npc");
            // The lock is stored under this machine's host name; after one lock and unlock, key 1
            // has version 2.
            Assert.True(rowLock.Lock(new object[] { 1 }, out string lockUserName));
            Assert.Equal(Helper.GetHostName(), rowLock.GetLockUserName(new object[] { 1 }));
            Assert.True(rowLock.Unlock(new object[] { 1 }));
            Assert.Equal(2, rowLock.GetVersion(new object[] { 1 }));
            // The seed row for key 2 refuses the lock and reports the holder through lockUserName.
            Assert.False(new RowLock("npc").Lock(new object[] { 2 }, out lockUserName));
            Assert.Equal("PC-ZHANG", lockUserName);
            // ClearLock removes locks whose OperateTime lies in the range, here the seed row, so
            // key 2 can then be locked.
            RowLock.ClearLock(new DateTime(2025, 12, 31), new DateTime(2026, 1, 2));
            Assert.True(new RowLock("npc").Lock(new object[] { 2 }, out lockUserName));
            // a key with a quote
            Assert.True(new RowLock("npc").Lock(new object[] { "O'Neil" }, out lockUserName));
            Assert.Equal(Helper.GetHostName(), rowLock.GetLockUserName(new object[] { "O'Neil" }));
            // A first lock on a new key gives version 1.
            Assert.Equal(1, rowLock.GetVersion(new object[] { "O'Neil" }));
        }

        [Fact]
        public void UserNames_ComeFromTheUserTable()
        {
            // Refresh loads sys_useracl. A lookup matches any entry of the userid list, ignoring
            // case ("PC-Z2" finds "pc-z2"), or the username; an unknown name comes back unchanged.
            UserInfoHelper.Refresh();
            Assert.Equal("张三", UserInfoHelper.GetChineseName("PC-Z2"));
            Assert.Equal("男", UserInfoHelper.GetGender("zhang"));
            Assert.Equal("pc-other", UserInfoHelper.GetChineseName("pc-other"));
        }

        [Fact]
        public void LogsAndBackups_GoToTheLogAndRecordDatabases()
        {
            Assert.True(TableLog.UpdateRowLastEditor("npc", new object[] { 1, 2 }));
            Assert.True(TableLog.UpdateRowLastEditor("GameDB15_A", "npc", "1-2", "pc-z2"));
            // Single shows both calls wrote the same row, so key values {1, 2} become row key
            // "1-2" for GameDB15_A.
            Assert.Equal("pc-z2", _TableHelper.GetDataTable("tbl_RowLastEditor", "GameDB15_Log").Rows.Cast<DataRow>().Single()["UserName"]);

            DataTable npc = TableHelper.GetDataTable("npc");
            // Backs up row key 2 under model 5; the row goes into an image column and
            // GetRowContent reads it back as a row.
            Assert.True(DataRowBackupManager.UpdateRowContent(5, npc.Rows[1]));
            DataRow backup = DataRowBackupManager.GetBackupInfo(5).Rows[0];
            Assert.Equal("2", backup["KeyString"]);
            Assert.Equal("a2", DataRowBackupManager.GetRowContent((int)backup["ID"])["Name"]);

            DataTable imported = npc.Copy();
            imported.Rows[0]["Name"] = "new";
            // Both tables are stored; GetNewTableContent returns the imported one with the changed
            // name.
            ImportTableLogManager.UpdateLogTable("npc", npc, imported);
            int importID = (int)ImportTableLogManager.GetImportTableLogInfo("TableName = 'npc'").Rows[0]["ID"];
            Assert.Equal("new", ImportTableLogManager.GetNewTableContent(importID).Rows[0]["Name"]);

            // The apostrophe in the message is stored and read back intact.
            TableHelper.AddApplicationErrorLog("Npc", "it's broken");
            Assert.Equal("it's broken", TableHelper.GetApplicationErrorLog("ModuleName = 'Npc'").Rows[0]["ErrorInfo"]);

            // Saves the change from "a1" to "x1" with remark "fix" for model 7, keyed by the
            // node's Tag values; the record lands in GameDB15_A_Record with ID 1 and Keys "1".
            DataRecordManager.Save(7, new TreeNode("a1") { Tag = new object[] { 1 } }, "a1", "x1", "fix");
            DataRow record = _TableHelper.GetDataTable("sys_dataRecord", "GameDB15_A_Record").Rows[0];
            Assert.Equal(new object[] { 1, "1", "x1", 7 }, new[] { record["ID"], record["Keys"], record["NewValue"], record["ModelID"] });
        }

        [Fact]
        public void RemarkDialog_ReturnsTypedRemark_AndOffersItNextTime()
        {
            string controlsDir = Path.Combine(SettingsDir, "Controls");
            Directory.CreateDirectory(controlsDir);
            // Deleting the library's ini first means no remark from an earlier run is offered.
            File.Delete(Path.Combine(controlsDir, "TableHelperLibrary.ini"));
            Timer timer = new Timer { Interval = 100 };
            // Polls every 100 ms until the dialog is visible, then stops itself so it fills and
            // accepts the dialog only once.
            timer.Tick += (sender, e) =>
            {
                InputModifyDescriptionForm form = Application.OpenForms.OfType<InputModifyDescriptionForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                form.Controls.OfType<ComboBox>().Single().Text = "修正数值";
                form.Controls.OfType<CheckBox>().Single().Checked = true;
                ((Button)form.AcceptButton).PerformClick();
            };
            timer.Start();
            // The call blocks until the timer presses the accept button and returns the typed
            // remark.
            Assert.Equal("修正数值", FormManager.ShowInputModifyDescriptionForm(new Dictionary<string, string[]> { { "Npc.Name", new[] { "旧", "新" } } }));
            timer.Dispose();

            // A new dialog shows the saved remark as its text and in its list.
            using (InputModifyDescriptionForm next = new InputModifyDescriptionForm(new Dictionary<string, string[]>()))
            {
                ComboBox remark = next.Controls.OfType<ComboBox>().Single();
                Assert.Equal("修正数值", remark.Text);
                Assert.Contains("修正数值", remark.Items.Cast<string>());
            }
        }
    }
}
