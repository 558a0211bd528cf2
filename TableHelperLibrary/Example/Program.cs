/*
 * Example run of TableHelper. It writes an encrypted ConnectionConfig.ini and initializes, then
 * prints the branches, database names and connection. It switches the template database and back,
 * reads npc and saves one added row, then opens the remark dialog and lets a timer fill it in.
 */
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
    static void Main(string[] args)
    {
        // ConnectionConfig.ini beside the program, as the tools ship it: encrypted server (the SQL Server stand-in given as
        // the first argument, e.g. 127.0.0.1,14330), connection format and database names
        string settingsDir = Path.Combine(Application.StartupPath, "ShaderListUpload", "GameDesignerToolsSettings");
        // CreateDirectory also creates missing parent folders, so settingsDir exists before the
        // ini is written into it.
        Directory.CreateDirectory(Path.Combine(settingsDir, "Controls"));
        File.WriteAllLines(Path.Combine(settingsDir, "ConnectionConfig.ini"), new[] { "[General]", "EncryptKey=" + Helper.EncryptKey,
            "EncryptedServerIPAddress=" + Helper.Encrypt(args.Length > 0 ? args[0] : "127.0.0.1"),
            "EncryptedConnectionFormattedString=" + Helper.Encrypt("Data Source={0};Initial Catalog={1};User ID=sa;Password=;Connect Timeout=5"),
            "EncryptedHeadDatabaseName=" + Helper.Encrypt("GameDB"), "EncryptedLogDatabaseName=" + Helper.Encrypt("GameDB_Log") });
        TableHelper.Init("GameDB_A");
        Console.WriteLine("Branches: " + string.Join(", ", TableHelper.GetBranchItemGroup().Select(b => b.BranchName + " = " + b.DatabaseName)));
        Console.WriteLine("Head / log database: " + TableHelper.HeadDatabaseName + " / " + TableHelper.LogDatabaseName);
        Console.WriteLine("Connection: " + _TableHelper.GetConnection(TableHelper.HeadDatabaseName).ConnectionString);
        TableHelper.SwitchTemplateDB(TableHelper.LogDatabaseName);
        Console.WriteLine("Switched to: " + TableHelper.CurrentDatabaseName);
        TableHelper.RevertDB();
        Console.WriteLine("Reverted to: " + TableHelper.CurrentDatabaseName);
        Console.WriteLine("Record database: " + TableHelper.GetRecordDatabaseName(TableHelper.CurrentDatabaseName));

        DataTable npc = TableHelper.GetDataTable("npc");
        Console.WriteLine("npc read from " + TableHelper.GetBelongDatabaseName("npc") + ": " + string.Join(", ", npc.Rows.Cast<DataRow>().Select(r => TableHelper.GetKeyString(r) + " " + r["Name"])));
        // Values go to the columns in order; more values than npc has columns throws.
        npc.Rows.Add(3, 9, "Guard");
        // The string is built left to right, so the second GetDataTable reads npc only after
        // SaveTable has run.
        Console.WriteLine("Saved: " + TableHelper.SaveTable(npc) + " row, npc now has " + TableHelper.GetDataTable("npc").Rows.Count + " rows");

        // remark dialog: nobody sits at the Xvfb screen, so a timer types the remark and presses OK
        Timer timer = new Timer { Interval = 500 };
        timer.Tick += (sender, e) =>
        {
            // Polls every 500 ms until a form is visible, then stops first so the remark is typed
            // and OK pressed only once.
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            // Single throws unless the form holds exactly one ComboBox. The remark form has one,
            // and its OK click handler copies this text into Remarks before the dialog closes.
            form.Controls.OfType<ComboBox>().Single().Text = "Example remark";
            ((Button)form.AcceptButton).PerformClick();
        };
        timer.Start();
        string remark = FormManager.ShowInputModifyDescriptionForm(new Dictionary<string, string[]> { { "npc.Name", new[] { "old", "new" } } });
        Console.WriteLine("Remark: " + remark);
    }
}
