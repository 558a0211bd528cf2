// 示例：逐项调用 GameDesignerToolsHelper 的功能。
// 数据库连接串取自环境变量 GDTH_MYSQL(及可选的 GDTH_SQLSERVER)；svn 取自 PATH 中的 svn；对话框由计时器自动点“确定”(需X显示，如 xvfb-run)。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GameDesignerToolsHelper;
using GameDesignerToolsHelper.Controls;
using GameDesignerToolsHelper.Database;
using GameDesignerToolsHelper.Items;
using GameDesignerToolsHelper.Managers;
using FormManager = GameDesignerToolsHelper.Managers.FormManager;

static class Program
{
    static void Main()
    {
        // A unique temp folder per run, with a GameDesignerToolsSettings subfolder where the svn
        // settings ini is written later.
        string temp = Path.Combine(Path.GetTempPath(), "gdth_example_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(temp, "GameDesignerToolsSettings"));

        string conn = Environment.GetEnvironmentVariable("GDTH_MYSQL");
        if (string.IsNullOrEmpty(conn)) Console.WriteLine("database: GDTH_MYSQL not set, skipped");
        else
        {
            IDatabase db = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            db.Init(conn);
            // The database is created over the server-level connection, then the connection is
            // reopened with Database appended. TrimEnd(';') avoids a doubled separator.
            db.ExecuteCmd("create database if not exists gdth_example");
            db.Uninit();
            db.Init(conn.TrimEnd(';') + ";Database=gdth_example;");
            db.ExecuteCmd("drop table if exists [item]");
            db.ExecuteCmd("create table [item] (id int primary key, name varchar(50))");
            // The parameter name and value follow the command text as a pair.
            db.ExecuteCmd("insert into [item] values (1, @name)", "@name", "剑");
            DataTable table = db.GetDataTable("select top 5 * from [item]");
            // This row exists only in the in-memory table until SaveTable, which is given the
            // select for the target table, writes it back.
            table.Rows.Add(2, "盾");
            Console.WriteLine($"database: {db.GetDatabaseName()} saved {db.SaveTable(table, "select * from [item]")}, rows {db.GetDataTable("select * from [item]").Rows.Count}, table {db.GetTableName("select * from [item] where id = 1")}");
            db.Uninit();
        }
        //SQL Server -> MySQL 转储：源连接串取自 GDTH_SQLSERVER(如 SQL Server 替身 stubs/SqlServer)，目标库 gdth_copy 先建好
        string sqlServer = Environment.GetEnvironmentVariable("GDTH_SQLSERVER");
        // Runs only when both connection strings are set.
        if (string.IsNullOrEmpty(sqlServer) || string.IsNullOrEmpty(conn)) Console.WriteLine("sqlserver->mysql: GDTH_SQLSERVER not set, skipped");
        else
        {
            IDatabase target = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            target.Init(conn);
            // The target database is created first because the destination string handed to the
            // copier names gdth_copy.
            target.ExecuteCmd("create database if not exists gdth_copy");
            var copy = new SqlServerToMySqlDatabase();
            copy.SetSourceDatabase(sqlServer);
            copy.SetDesDatabase(conn.TrimEnd(';') + ";Database=gdth_copy;");
            copy.Transition();
            // Lists each copied table with its row count from information_schema.
            Console.WriteLine("sqlserver->mysql: gdth_copy " + string.Join(", ", target.GetDataTable("select table_name, table_rows from information_schema.tables where table_schema = 'gdth_copy' order by table_name").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1])));
        }

        // The Lua sample mixes a single-quoted string, a comment that contains a quoted string, a
        // long-bracket string and a double-quoted string. Each returned pair is printed as
        // key:value.
        var strings = new DFATable().GetStringData("local a = '中文' -- '注释'\nlocal b = [[长]] .. \"abc\"");
        Console.WriteLine("lua strings: " + string.Join(" ", strings.Select(p => p.Key + ":" + p.Value)));

        string encrypted = Helper.Encrypt("Server=127.0.0.1;Uid=u;");
        Console.WriteLine($"encrypt: {encrypted} -> {Helper.DecryptConnectionString(encrypted)}");

        string mapFile = Path.Combine(temp, "map.ini");
        // A minimal map ini: one logical polygon with one vertex, and one Npc section.
        File.WriteAllText(mapFile, "[MAIN]\nNumLogicalPoly=1\nLogicalSceneXStart=0\nLogicalSceneZStart=0\nNumNpc=1\n[LogicalPoly0]\nNumVectex=1\nszPolyName=区域\nVertex0=50,0,50\n[Npc0]\nName=甲\n");
        // The first polygon is cast to MapScalePoly and its first scaled vertex to fPoint2d.
        var poly = (MapScalePoly)MapLogicalPolyReader.GetMapPolyArr(mapFile, 64, 64, 0, 0)[0];
        var vertex = (fPoint2d)poly.ScaleVectexs[0];
        // Reads the Npc sections with the Name and Pos fields. Init must run before Select.
        var reader = new MapLogicalTableReader(mapFile, "Npc", new[] { "Name", "Pos" });
        reader.Init();
        Console.WriteLine($"map: {poly.Name} ({vertex.fX},{vertex.fY}); npc {reader.Select("Name", "甲").Length}");

        string svn = Helper.GetProcessOutput("which", temp, "svn").Trim();
        // The SvnManager calls below receive temp as their first argument, the folder under which
        // this ini holds the svn path found by which.
        Helper.SaveIniFile("General", "SVNApplicationPath", svn, Path.Combine(temp, @"GameDesignerToolsSettings\GameDesignerTools.ini"));
        string repo = Path.Combine(temp, "repo"), wc = Path.Combine(temp, "wc"), file = Path.Combine(wc, "a.txt");
        // Creates a repository, checks it out, then commits "one" and overwrites it with "two", so
        // the working copy has a local change before the status and revert calls.
        Helper.GetProcessOutput("svnadmin", temp, $"create \"{repo}\"");
        Helper.GetProcessOutput(svn, temp, $"checkout file://{repo} \"{wc}\"");
        File.WriteAllText(file, "one");
        Helper.GetProcessOutput(svn, wc, "add a.txt");
        Helper.GetProcessOutput(svn, wc, "commit -m 提交");
        File.WriteAllText(file, "two");
        Console.Write("svn status: " + SvnManager.GetFileStatus(temp, file));
        Console.Write("svn revert: " + SvnManager.RevertFile(temp, file));
        Console.Write("svn update: " + SvnManager.UpdateFile(temp, wc));
        // The log range runs from today to two days ahead, which covers the commit just made.
        Console.Write("svn log: " + SvnManager.GetSVNLog(temp, file, DateTime.Today, DateTime.Today.AddDays(2)));
        Console.WriteLine("svn list: " + string.Join(",", SvnManager.GetSVNFileAndDirectoryList(temp, "file://" + repo)));

        // The Dynamically variant prints the friendly name of the domain the expression ran in.
        Console.WriteLine($"script: {ScriptManager.ExecuteSingleLineScript("6 * 7")}, other domain: {ScriptManager.ExecuteSingleLineScriptDynamically("AppDomain.CurrentDomain.FriendlyName")}");
        // An incomplete expression, so ErrorMessage has something to print.
        ScriptManager.ExecuteSingleLineScript("6 *");
        Console.Write("script error: " + ScriptManager.ErrorMessage);

        // BeginRecord and GetCostTime use the same key around a 20 ms sleep.
        PerformanceManager.BeginRecord("sleep");
        System.Threading.Thread.Sleep(20);
        Console.WriteLine("performance: " + PerformanceManager.GetCostTime("sleep"));

        var bmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        // The callback fills the 2x2 bitmap blue, which is then merged with red at 0.5 and
        // converted to 8 bit and back.
        GraphManager.UpdateImageData(bmp, (data, args) => GraphManager.FillColor(data, Color.Blue));
        var merged = (Bitmap)GraphManager.MergeColor(bmp, Color.Red, 0.5);
        Console.WriteLine($"graph: merged {merged.GetPixel(0, 0)}, 8bit {GraphManager.ConvertTo8BitImage(merged).PixelFormat}, back {GraphManager.FormatImage(GraphManager.ConvertTo8BitImage(merged)).PixelFormat}");

        //对话框：计时器找到模态窗口并点“确定”
        var timer = new Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (form?.AcceptButton != null) form.AcceptButton.PerformClick();
        };
        timer.Start();
        // The key with a slash becomes nested nodes in the tree forms.
        var items = new Dictionary<string, object> { { "甲", 1 }, { "乙/丙", 2 } };
        FormManager.ShowProgressForm(3);
        for (int i = 0; i < 3; i++) FormManager.UpdateProgressForm(i, "第" + i + "步");
        FormManager.CloseProgressForm();
        Console.WriteLine("dialog single line: " + FormManager.ShowInputSingleLineTextForm("单行", "输入"));
        Console.WriteLine("dialog multi line: " + FormManager.ShowInputMultipleLineTextForm("多\r\n行", "输入"));
        Console.WriteLine("dialog list: " + FormManager.ShowInputListTextForm("b", "列表", new List<string> { "a", "b" }, true));
        Console.WriteLine("dialog list box: " + FormManager.ShowInputListBoxForm("a", "列表框", new List<string> { "a", "b" }));
        Console.WriteLine("dialog checked list: " + string.Join(",", FormManager.ShowInputCheckedListForm("多选", items, new List<string> { "甲" })));
        Console.WriteLine("dialog checked column: " + string.Join(",", FormManager.ShowInputCheckedeColumnForm("多列", items, new List<string> { "乙/丙" })));
        // The selected list includes a name that is not a key in items.
        Console.WriteLine("dialog checked list (obsolete shim): " + string.Join(",", GameDesignerToolsHelper.FormManager.ShowInputCheckedListForm("多选", items, new List<string> { "乙/丙", "无" })));
        Console.WriteLine("dialog checked tree: " + string.Join(",", FormManager.ShowInputCheckedTreeForm("树", items, new List<string> { "甲", "乙/丙" })));
        // The backslash path shows up as a folder node holding x.txt.
        Console.WriteLine("dialog files: " + string.Join(",", FormManager.ShowInputMultipleFileForm(new List<string> { @"a\x.txt", "y.txt" }, "文件", new List<string> { "y.txt" })));
        Console.WriteLine("dialog sort: " + string.Join(",", FormManager.ShowSortForm(new List<string> { "b", "a" }, "排序")));
        Console.WriteLine("dialog simple sort: " + string.Join(",", FormManager.ShowSimpleSortForm("排序", new List<string> { "b", "a" })));
        Console.WriteLine("dialog confirm: " + FormManager.ShowComfirmForm("确认", "继续？", out bool applyToAll) + " " + applyToAll);
        Console.WriteLine("dialog two lists: " + FormManager.Show2ListForm("左", new List<string> { "a" }, "右", new List<string> { "b" }, "双列表"));
        var editTable = new DataTable("t");
        editTable.Columns.Add("名称");
        editTable.Rows.Add("甲");
        Console.WriteLine("dialog edit table: " + FormManager.ShowEditDataTableForm("编辑", new Dictionary<string, DataTable> { { "t", editTable } }, true, false)["t"].Rows[0][0]);
        // Encoding index 1 selects UTF-8. The timer's OK click runs the export, so the file can be
        // read straight back.
        FormManager.ShowExportFileForm(new List<ExportFileItem> { new ExportFileItem { FileName = "out/a.lua", Content = "return '中文'" } }, temp, 1);
        Console.WriteLine("dialog export: " + File.ReadAllText(Path.Combine(temp, "out/a.lua")));

        //控件
        var controlForm = new Form { Text = "控件" };
        var textBox = new TextBoxPro { Text = "可清空", Dock = DockStyle.Top };
        var grid = new DataGridView { Dock = DockStyle.Top };
        var column = new DataGridViewComboBoxColumnPro();
        column.Items.Add("a");
        grid.Columns.Add(column);
        grid.Rows.Add("自定义");
        // The Fill control comes first in the list, so the two Top-docked controls take their
        // space before it fills the rest.
        controlForm.Controls.AddRange(new Control[] { new PropertyGridPro { Dock = DockStyle.Fill, SelectedObject = textBox }, grid, textBox });
        // Printing and closing on Shown lets Application.Run return.
        controlForm.Shown += (s, e) =>
        {
            Console.WriteLine($"controls: combo cell '{grid.Rows[0].Cells[0].FormattedValue}', column items {string.Join(",", column.Items.Cast<object>())}");
            controlForm.Close();
        };
        Application.Run(controlForm);
        timer.Stop();
    }
}
