using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GameDesignerToolsHelper;
using TableHelperLibrary;
using FormManager = TableHelperLibrary.Managers.FormManager;

static class Program
{
    [STAThread]
    static void Main()
    {
        // ConnectionConfig.ini beside the program, as the tools ship it: encrypted server (this machine), connection format and database names
        string settingsDir = Path.Combine(Application.StartupPath, "ShaderListUpload", "GameDesignerToolsSettings");
        Directory.CreateDirectory(Path.Combine(settingsDir, "Controls"));
        File.WriteAllLines(Path.Combine(settingsDir, "ConnectionConfig.ini"), new[] { "[General]", "EncryptKey=" + Helper.EncryptKey,
            "EncryptedServerIPAddress=" + Helper.Encrypt("127.0.0.1"),
            "EncryptedConnectionFormattedString=" + Helper.Encrypt("Data Source={0};Initial Catalog={1};User ID=sa;Password=;Connect Timeout=1"),
            "EncryptedHeadDatabaseName=" + Helper.Encrypt("GameDB"), "EncryptedLogDatabaseName=" + Helper.Encrypt("GameDB_Log") });
        try
        {
            TableHelper.Init("GameDB");
        }
        catch (System.Data.SqlClient.SqlException e)
        {
            Console.WriteLine("Init: sys_Branch not read, no SQL Server here (" + e.GetType().Name + ")");
        }
        Console.WriteLine("Head / log database: " + TableHelper.HeadDatabaseName + " / " + TableHelper.LogDatabaseName);
        Console.WriteLine("Connection: " + _TableHelper.GetConnection(TableHelper.HeadDatabaseName).ConnectionString);
        TableHelper.SwitchTemplateDB(TableHelper.LogDatabaseName);
        Console.WriteLine("Switched to: " + TableHelper.CurrentDatabaseName);
        TableHelper.RevertDB();
        Console.WriteLine("Reverted to: " + TableHelper.CurrentDatabaseName);
        Console.WriteLine("Record database: " + TableHelper.GetRecordDatabaseName(TableHelper.CurrentDatabaseName));

        DataTable npc = new DataTable("npc");
        npc.Columns.Add("Map", typeof(int));
        npc.Columns.Add("ID", typeof(int));
        npc.PrimaryKey = new[] { npc.Columns["Map"], npc.Columns["ID"] };
        Console.WriteLine("Key string: " + TableHelper.GetKeyString(npc.Rows.Add(3, 7)));

        // remark dialog: nobody sits at the Xvfb screen, so a timer types the remark and presses OK
        Timer timer = new Timer { Interval = 500 };
        timer.Tick += (sender, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            form.Controls.OfType<ComboBox>().Single().Text = "Example remark";
            ((Button)form.AcceptButton).PerformClick();
        };
        timer.Start();
        string remark = FormManager.ShowInputModifyDescriptionForm(new Dictionary<string, string[]> { { "npc.Name", new[] { "old", "new" } } });
        Console.WriteLine("Remark: " + remark);
    }
}
