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
using BranchInfo = TableHelperLibrary.BranchInfo;
using FormManager = TableHelperLibrary.Managers.FormManager;
using LibHelper = TableHelperLibrary.Utils.Helper;

namespace Tests.TableHelperLibrary
{
    // SQL Server can't run here: Init stops at BranchInfo.Init (reads sys_Branch), the tables the server would send are loaded by hand.
    // The library reads its ini files beside the host program (here the test host): each test removes what it wrote there.
    public class TableHelperTests : System.IDisposable
    {
        static readonly string SettingsDir = Path.Combine(Application.StartupPath, "ShaderListUpload", "GameDesignerToolsSettings");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(SettingsDir), true);
        }

        static void WriteConnectionConfig()
        {
            Directory.CreateDirectory(SettingsDir);
            File.WriteAllLines(Path.Combine(SettingsDir, "ConnectionConfig.ini"), new[] { "[General]", "EncryptKey=" + Helper.EncryptKey,
                "EncryptedServerIPAddress=" + Helper.Encrypt("127.0.0.1"),
                "EncryptedConnectionFormattedString=" + Helper.Encrypt("Data Source={0};Initial Catalog={1};User ID=sa;Password=x;Connect Timeout=1"),
                "EncryptedHeadDatabaseName=" + Helper.Encrypt("GameDB"), "EncryptedLogDatabaseName=" + Helper.Encrypt("LogDB") });
        }

        static void InitWithoutServer(string databaseName)
        {
            WriteConnectionConfig();
            Assert.Throws<SqlException>(() => TableHelper.Init(databaseName));
        }

        static void SetPrivate(System.Type type, string name, object value)
        {
            var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            if (type.GetField(name, flags) != null) type.GetField(name, flags).SetValue(null, value);
            else type.GetProperty(name, flags).SetValue(null, value);
        }

        [Fact]
        public void Init_ReadsEncryptedConnectionConfig_AndSwitchesDatabase()
        {
            InitWithoutServer("GameDB_A");
            Assert.Equal("GameDB", TableHelper.HeadDatabaseName);
            Assert.Equal("LogDB", TableHelper.LogDatabaseName);
            Assert.Equal("Data Source=127.0.0.1;Initial Catalog=LogDB;User ID=sa;Password=x;Connect Timeout=1", _TableHelper.GetConnection("LogDB").ConnectionString);
            Assert.True(TableHelper.SwitchTemplateDB("LogDB"));
            Assert.False(TableHelper.SwitchTemplateDB("GameDB"));
            Assert.Equal("LogDB", TableHelper.CurrentDatabaseName);
            TableHelper.RevertDB();
            Assert.Equal("GameDB_A", TableHelper.CurrentDatabaseName);
        }

        [Fact]
        public void KeyStringAndFilter_FollowPrimaryKeyOrder()
        {
            InitWithoutServer("NoBranchDB");
            DataTable npc = new DataTable("npc");
            npc.Columns.Add("Name");
            npc.Columns.Add("Map", typeof(int));
            npc.Columns.Add("ID", typeof(int));
            npc.PrimaryKey = new[] { npc.Columns["Map"], npc.Columns["ID"] };
            DataRow row = npc.Rows.Add("a", 3, 7);
            Assert.Equal("3,7", TableHelper.GetKeyString(row));
            // the schema GetDataTableTopRow would read from the server
            ((Dictionary<string, DataTable>)typeof(TableHelper).GetField("tableTopRowDic", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null))["npc"] = npc;
            Assert.Equal("[Map] = '3' AND [ID] = '7'", TableHelper.GetPrimaryKeyFilter("Npc", TableHelper.GetKeyValues(row)));
            Assert.Equal("", TableHelper.GetPrimaryKeyFilter("Npc", new object[0]));
        }

        [Fact]
        public void BranchAndDatabaseNames_ResolveFromLoadedTables()
        {
            InitWithoutServer("GameDB_A");
            DataTable branch = new DataTable("sys_Branch");
            branch.Columns.Add("dbname");
            branch.Columns.Add("branchname");
            branch.Columns.Add("Enable", typeof(bool));
            branch.Rows.Add("GameDB_A", "A", true);
            branch.Rows.Add("GameDB_B", "B", true);
            branch.Rows.Add("GameDB_C", "C", false);
            DataTable reference = new DataTable("sys_BranchTableRef");
            reference.Columns.Add("TableName");
            reference.Columns.Add("reference");
            reference.Columns.Add("MostReference");
            reference.PrimaryKey = new[] { reference.Columns[0] };
            reference.Rows.Add("npc", "Local", "");
            reference.Rows.Add("item", "Common", "");
            reference.Rows.Add("skill", "GameDB_B", "");
            reference.Rows.Add("quest", "GameDB_B", "GameDB_A");
            SetPrivate(typeof(BranchInfo), "BranchTable", branch);
            BranchInfo.BranchReferenceTable = reference;

            Assert.Equal("GameDB_A", TableHelper.GetBelongDatabaseName("npc"));
            Assert.Equal("GameDB", TableHelper.GetBelongDatabaseName("item"));
            Assert.Equal("GameDB_B", TableHelper.GetBelongDatabaseName("skill"));
            Assert.Equal("GameDB_A", TableHelper.GetBelongDatabaseName("quest"));
            Assert.Equal("GameDB", TableHelper.GetBelongDatabaseName("map"));
            Assert.Equal("GameDB_A", TableHelper.GetBelongDatabaseName("sysobjects"));
            Assert.True(TableHelper.SwitchTemplateDB("GameDB_C"));
            Assert.Equal("GameDB_C", TableHelper.GetBelongDatabaseName("item"));
            TableHelper.RevertDB();

            // TableHelper.GetBranchItemGroup joins sys_Branch and sys_BranchLocal read from the server this way
            SetPrivate(typeof(TableHelper), "branchItemGroup", LibHelper.GetBranchItemGroup(branch, false));
            Assert.Equal("B", TableHelper.GetBranchName("GameDB_B"));
            Assert.Equal("GameDB_A", TableHelper.GetDatabaseName("A"));
            Assert.Equal("", TableHelper.GetDatabaseName("C"));
            TableHelper.UpdateBranchItemGroup();
        }

        [Fact]
        public void RemarkDialog_ReturnsTypedRemark_AndOffersItNextTime()
        {
            string controlsDir = Path.Combine(SettingsDir, "Controls");
            Directory.CreateDirectory(controlsDir);
            File.Delete(Path.Combine(controlsDir, "TableHelperLibrary.ini"));
            Timer timer = new Timer { Interval = 100 };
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
            Assert.Equal("修正数值", FormManager.ShowInputModifyDescriptionForm(new Dictionary<string, string[]> { { "Npc.Name", new[] { "旧", "新" } } }));
            timer.Dispose();

            using (InputModifyDescriptionForm next = new InputModifyDescriptionForm(new Dictionary<string, string[]>()))
            {
                ComboBox remark = next.Controls.OfType<ComboBox>().Single();
                Assert.Equal("修正数值", remark.Text);
                Assert.Contains("修正数值", remark.Items.Cast<string>());
            }
        }
    }
}
