/*
 * Drives GameDesignerToolsHelper forms and controls under WinForms: dialogs opened by FormManager
 * are answered from a timer inside their own modal loop, then their return values and side effects
 * are checked. Find and Click locate controls by type and button caption, so the tests depend on
 * the captions each form shows. Dialog pairs a show call with an act that fills in controls. Shown
 * and directly created controls cover modeless forms and custom controls without a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GameDesignerToolsHelper.Controls;
using GameDesignerToolsHelper.Forms;
using GameDesignerToolsHelper.Items;
using GameDesignerToolsHelper.Managers;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    //模态对话框会禁用其它窗体，故窗体测试不与其它测试并行
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    //需要X显示(xvfb-run)；对话框经FormManager打开，由计时器操作
    [Collection("WinForms")]
    public class FormTests
    {
        /// <summary>
        /// Depth-first search in control order, descending into nested containers and returning the
        /// first match; null when nothing matches.
        /// </summary>
        private static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T t && (match == null || match(t))) return t;
                T found = Find(child, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Throws NullReferenceException when no button has that caption, which fails the test.
        /// </summary>
        private static void Click(Form form, string text) => Find<Button>(form, b => b.Text == text).PerformClick();

        //show经FormManager打开对话框，计时器找到该模态窗口交给act填写控件并按按钮。
        //act或窗体出错时记下错误并取消窗口，对话框返回后抛出(Mono在无ThreadException处理时会退出消息循环，后续对话框都打不开)
        private static T Dialog<T>(Func<T> show, Action<Form> act)
        {
            Exception error = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => { error = error ?? e.Exception; };
            Application.ThreadException += onError;
            // The WinForms timer fires on the UI thread, so its Tick runs inside the modal loop
            // that show starts and can touch the dialog directly.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last visible modal form is the dialog just opened; until it appears the
                    // tick returns and tries again 100 ms later.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (form == null) return;
                    // Stopping first means act runs once per Dialog call even if it opens further
                    // windows.
                    timer.Stop();
                    try { act(form); }
                    catch (Exception ex) { error = error ?? ex; }
                    // If act left no result, closing the form still ends the modal loop so show
                    // returns instead of hanging.
                    if (form.DialogResult == DialogResult.None) form.Close();
                };
                timer.Start();
                T result = show();
                // The handler is removed once show returns so a later test does not record into
                // this closure.
                Application.ThreadException -= onError;
                if (error != null) throw new InvalidOperationException("对话框出错", error);
                return result;
            }
        }

        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>
        /// Built anew on each access; keys with a slash are paths, so 乙/丙 and 乙/丁 sit under node 乙
        /// in tree forms.
        /// </summary>
        private static Dictionary<string, object> ItemDic => new Dictionary<string, object> { { "甲", 1 }, { "乙/丙", 2 }, { "乙/丁", 3 } };

        [Fact]
        public void ProgressForm_And_ProgressHelpers()
        {
            // The progress form is modeless, so the test keeps running and can find it through
            // Application.OpenForms.
            FormManager.ShowProgressForm(10, true);
            FormManager.UpdateProgressForm(5, "一半");
            Assert.False(FormManager.ProgressFormCanceled);
            Form form = Application.OpenForms.Cast<Form>().OfType<ProgressForm>().Single();
            Assert.Equal(5, Find<ProgressBar>(form).Value);
            // Cancel sets ProgressFormCanceled; the form is then removed with CloseProgressForm.
            Click(form, "取消");
            Assert.True(FormManager.ProgressFormCanceled);
            FormManager.CloseProgressForm();

            var label = new LabelItem();
            var item = new ProgressBarItem();
            FormManager.ShowProgressItem(label, item, 10);
            Assert.Equal((true, 10, 0), (item.Visible, item.Maximum, item.Value));
            // Reaching the maximum of 10 hides both the bar item and its label.
            FormManager.UpdateProgressItem(10);
            Assert.False(item.Visible || label.Visible);

            var bar = new ProgressBar();
            FormManager.ShowProgressBar(bar, 4);
            System.Threading.Thread.Sleep(300);
            // Values 2, 2, 4 against a maximum of 4: the bar shows 2, the repeated 2 changes
            // nothing, and 4 hides it.
            FormManager.UpdateProgressBar(2);
            Assert.Equal(2, bar.Value);
            FormManager.UpdateProgressBar(2);
            FormManager.UpdateProgressBar(4);
            Assert.False(bar.Visible);
        }

        [Fact]
        public void InputForms_ReturnTextOrChoice()
        {
            // Each input form returns the edited value when 确定 is pressed; the multi-line form
            // keeps CRLF line breaks.
            Assert.Equal("新", Dialog(() => FormManager.ShowInputSingleLineTextForm("旧", "单行"),
                form => { Find<TextBox>(form).Text = "新"; Click(form, "确定"); }));
            Assert.Equal("一\r\n二\r\n三", Dialog(() => FormManager.ShowInputMultipleLineTextForm("一\r\n二", "多行"),
                form => { Find<TextBox>(form).AppendText("\r\n三"); Click(form, "确定"); }));
            //不接受空值：清空后按“确定”窗口不关闭(DialogResult仍为None)，再选a
            Assert.Equal("a", Dialog(() => FormManager.ShowInputListTextForm("b", "列表", new List<string> { "a", "b" }, true), form =>
            {
                Find<ComboBox>(form).SelectedIndex = -1;
                Click(form, "确定");
                // If the first click already closed the form, act stops here and the assertion
                // fails on the returned value.
                if (form.DialogResult != DialogResult.None) return;
                Find<ComboBox>(form).SelectedIndex = 0;
                Click(form, "确定");
            }));
            Assert.Equal("b", Dialog(() => FormManager.ShowInputListBoxForm("a", "列表框", new List<string> { "a", "b" }),
                form => { Find<ListBox>(form).SelectedIndex = 1; Click(form, "确定"); }));
        }

        [Fact]
        public void CheckedForms_ReturnValuesOfCheckedItems()
        {
            // 甲 starts checked and item 2 is 乙/丁, so the values returned are 1 and 3, in item
            // order.
            Assert.Equal(new object[] { 1, 3 }, Dialog(() => FormManager.ShowInputCheckedeColumnForm("多列", ItemDic, new List<string> { "甲" }),
                form => { Find<CheckedListBox>(form).SetItemChecked(2, true); Click(form, "确定"); }));
            //乙/丁是乙下的第二个节点
            Assert.Equal(new object[] { 2, 3 }, Dialog(() => FormManager.ShowInputCheckedTreeForm("树", ItemDic, new List<string> { "乙/丙" }),
                form => { Find<TreeView>(form).Nodes[1].Nodes[1].Checked = true; Click(form, "确定"); }));
        }

        [Fact]
        public void InputMultipleFileForm_SingleSelectKeepsOneFile()
        {
            var files = new List<string> { @"a\x.txt", @"a\y.txt", "z.txt" };
            // Nodes[0] is folder a and its second child is y.txt; with false passed, checking it
            // drops the preselected z.txt.
            Assert.Equal(new[] { @"a\y.txt" }, Dialog(() => FormManager.ShowInputMultipleFileForm(files, "文件", new List<string> { "z.txt" }, false),
                form => { Find<TreeView>(form).Nodes[0].Nodes[1].Checked = true; Click(form, "确定"); }));
        }

        [Fact]
        public void SortAndTwoListForms_ReorderAndMove()
        {
            // c starts at index 2; two 上移 clicks move it to the top and the third leaves it there,
            // giving c, a, b.
            Assert.Equal(new[] { "c", "a", "b" }, Dialog(() => FormManager.ShowSimpleSortForm("排序", new List<string> { "a", "b", "c" }),
                form => { Find<ListBox>(form).SelectedIndex = 2; Click(form, "上移"); Click(form, "上移"); Click(form, "上移"); Click(form, "确定"); }));

            List<string> left = new List<string> { "a", "b" }, right = new List<string> { "c" };
            // → moves the selected item from the left list to the right one; the caller's lists
            // change in place, and 确定 makes the call return true.
            Assert.True(Dialog(() => FormManager.Show2ListForm("左", left, "右", right, "双列表"),
                form => { Find<ListBox>(form, l => l.Items.Contains("a")).SelectedItem = "a"; Click(form, "→"); Click(form, "确定"); }));
            Assert.Equal(new[] { "b" }, left);
            Assert.Equal(new[] { "c", "a" }, right);
        }

        [Fact]
        public void ConfirmAndEditDataTableForms()
        {
            bool isApplyToAll = false;
            // The out argument reports the checkbox state, set here before 确定.
            Assert.Equal(DialogResult.OK, Dialog(() => FormManager.ShowComfirmForm("确认", "覆盖文件？", out isApplyToAll),
                form => { Find<CheckBox>(form).Checked = true; Click(form, "确定"); }));
            Assert.True(isApplyToAll);

            //两列的表，自动列宽：表格显示行，返回编辑后的副本
            var table = new DataTable("t");
            table.Columns.Add("名称");
            table.Columns.Add("数量");
            table.Rows.Add("甲", "1");
            table.Rows.Add("乙", "2");
            var edited = Dialog(() => FormManager.ShowEditDataTableForm("编辑", new Dictionary<string, DataTable> { { "t", table } }, true, false, true),
                form => { Find<DataGridView>(form).Rows[1].Cells[1].Value = "5"; Click(form, "确定"); });
            // The returned dictionary holds an edited copy: the grid change shows in edited while
            // the original table keeps "2".
            Assert.Equal("5", edited["t"].Rows[1][1]);
            Assert.Equal("2", table.Rows[1][1]);
        }

        [Fact]
        public void ExportFileForm_WritesCheckedFilesInChosenEncoding()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdth_export_" + Guid.NewGuid().ToString("N"));
            var items = new List<ExportFileItem> { new ExportFileItem { FileName = "sub/a.lua", Content = "中文" }, new ExportFileItem { FileName = "b.lua", Content = "b" } };
            // With 2 as the last argument the file is written in Encoding.Unicode, as the
            // read-back shows; the subdirectory sub is created and the unchecked b.lua is not
            // written.
            Dialog(() => { FormManager.ShowExportFileForm(items, dir, 2); return true; },
                form => { Find<CheckedListBox>(form).SetItemChecked(1, false); Click(form, "导出"); });
            Assert.Equal("中文", File.ReadAllText(Path.Combine(dir, "sub/a.lua"), System.Text.Encoding.Unicode));
            Assert.False(File.Exists(Path.Combine(dir, "b.lua")));

            // no directory typed: the file goes to the current directory
            string name = "gdth_export_" + Guid.NewGuid().ToString("N") + ".lua";
            Dialog(() => { FormManager.ShowExportFileForm(new List<ExportFileItem> { new ExportFileItem { FileName = name, Content = "c" } }, "", 2); return true; },
                form => Click(form, "导出"));
            // The relative name resolves against the current directory; the file is deleted
            // afterwards.
            Assert.Equal("c", File.ReadAllText(name, System.Text.Encoding.Unicode));
            File.Delete(name);
        }

        [Fact]
        public void TextBoxPro_ClearMarkClearsText()
        {
            var box = new TextBoxPro { Text = "abc" };
            var form = Shown(new Form());
            form.Controls.Add(box);
            box.Size = new System.Drawing.Size(200, 30);
            // OnMouseDown is protected, so reflection raises it directly without a real click.
            MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
            Assert.Equal("abc", box.Text);
            // A click 9 px inside the right edge at mid height hits the clear mark and empties the
            // text, while the click at (10,10) did not.
            onMouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.Width - 9, box.Height / 2, 0) });
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void DataGridViewComboBoxColumnPro_AcceptsValuesOutsideItems()
        {
            var column = new DataGridViewComboBoxColumnPro();
            column.Items.AddRange("a", "b");
            var grid = new DataGridView();
            grid.Columns.Add(column);
            var form = Shown(new Form());
            form.Controls.Add(grid);
            // c is not among the items, yet the column shows it and adds it to Items instead of
            // rejecting it.
            grid.Rows.Add("c");
            Assert.Equal("c", grid.Rows[0].Cells[0].FormattedValue);
            Assert.Contains("c", column.Items.Cast<object>());
            grid.CurrentCell = grid.Rows[0].Cells[0];
            grid.BeginEdit(false);
            // The editing combo box uses DropDown style, which allows typed values outside the
            // list.
            Assert.Equal(ComboBoxStyle.DropDown, ((ComboBox)grid.EditingControl).DropDownStyle);
        }
    }
}
