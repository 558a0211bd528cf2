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

    //需要X显示(xvfb-run)；窗体直接构造并操作其控件，不等待模态
    [Collection("WinForms")]
    public class FormTests
    {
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

        private static void Click(Form form, string text) => Find<Button>(form, b => b.Text == text).PerformClick();

        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        private static Dictionary<string, object> ItemDic => new Dictionary<string, object> { { "甲", 1 }, { "乙/丙", 2 }, { "乙/丁", 3 } };

        [Fact]
        public void ProgressForm_And_ProgressHelpers()
        {
            FormManager.ShowProgressForm(10, true);
            FormManager.UpdateProgressForm(5, "一半");
            Assert.False(FormManager.ProgressFormCanceled);
            Form form = Application.OpenForms.Cast<Form>().OfType<ProgressForm>().Single();
            Assert.Equal(5, Find<ProgressBar>(form).Value);
            Click(form, "取消");
            Assert.True(FormManager.ProgressFormCanceled);
            FormManager.CloseProgressForm();

            var label = new LabelItem();
            var item = new ProgressBarItem();
            FormManager.ShowProgressItem(label, item, 10);
            Assert.Equal((true, 10, 0), (item.Visible, item.Maximum, item.Value));
            FormManager.UpdateProgressItem(10);
            Assert.False(item.Visible || label.Visible);

            var bar = new ProgressBar();
            FormManager.ShowProgressBar(bar, 4);
            System.Threading.Thread.Sleep(300);
            FormManager.UpdateProgressBar(2);
            Assert.Equal(2, bar.Value);
            FormManager.UpdateProgressBar(2);
            FormManager.UpdateProgressBar(4);
            Assert.False(bar.Visible);
        }

        [Fact]
        public void InputForms_ReturnTextOrChoice()
        {
            var single = Shown(new InputSingleLineTextForm("旧", "单行") { UseSystemPasswordChar = true });
            Find<TextBox>(single).Text = "新";
            Assert.Equal("新", single.InputText);
            Assert.True(Find<TextBox>(single).UseSystemPasswordChar);

            var multiple = Shown(new InputMultipleLineTextForm("一\r\n二", "多行"));
            Assert.True(Find<TextBox>(multiple).Multiline);
            Assert.Equal("一\r\n二", multiple.InputText);

            var list = Shown(new InputListTextForm("b", "列表", new List<string> { "a", "b" }, true, false));
            Assert.Equal("b", list.InputText);
            Find<ComboBox>(list).SelectedIndex = -1;
            Click(list, "确定");
            Assert.Equal(DialogResult.None, list.DialogResult);

            var listBox = Shown(new InputListBoxForm());
            listBox.RefreshData("a", "列表框", new List<string> { "a", "b" });
            Find<ListBox>(listBox).SelectedIndex = 1;
            Assert.Equal("b", listBox.SelectedItem);
        }

        [Fact]
        public void CheckedForms_ReturnValuesOfCheckedItems()
        {
            var checkedList = Shown(new InputCheckedeColumnForm("多列", ItemDic, new List<string> { "甲" }));
            Find<CheckedListBox>(checkedList).SetItemChecked(2, true);
            Assert.Equal(new object[] { 1, 3 }, checkedList.SelectedItemGroup);

            var tree = Shown(new InputCheckedTreeForm("树", ItemDic, new List<string> { "乙/丙" }));
            TreeView treeView = Find<TreeView>(tree);
            Assert.Equal(new[] { "甲", "乙" }, treeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
            treeView.Nodes[0].Checked = true;
            Assert.Equal(new object[] { 1, 2 }, tree.SelectedItemGroup);
        }

        [Fact]
        public void InputMultipleFileForm_SingleSelectKeepsOneFile()
        {
            var files = new List<string> { @"a\x.txt", @"a\y.txt", "z.txt" };
            var form = Shown(new InputMultipleFileForm(files, "文件", new List<string> { "z.txt" }, null, 0, 1, new Dictionary<string, string> { { "z.txt", "说明" } }, false));
            TreeView treeView = Find<TreeView>(form);
            Assert.Equal("说明", treeView.Nodes[1].ToolTipText);
            Assert.Equal(1, treeView.Nodes[0].ImageIndex);
            Assert.Equal(new[] { "z.txt" }, form.SelectedFileNameGroup);
            treeView.Nodes[0].Nodes[1].Checked = true;
            Assert.Equal(new[] { @"a\y.txt" }, form.SelectedFileNameGroup.ToArray());
        }

        [Fact]
        public void SortAndTwoListForms_ReorderAndMove()
        {
            var sort = Shown(new SimpleSortForm("排序", new List<string> { "a", "b", "c" }));
            Find<ListBox>(sort).SelectedIndex = 2;
            Click(sort, "上移");
            Click(sort, "上移");
            Click(sort, "上移");
            Assert.Equal(new[] { "c", "a", "b" }, sort.SelectedItemGroup);

            List<string> left = new List<string> { "a", "b" }, right = new List<string> { "c" };
            var twoList = Shown(new TwoListForm("左", left, "右", right, "双列表", false));
            Find<ListBox>(twoList, l => l.Items.Contains("a")).SelectedItem = "a";
            Click(twoList, "→");
            Click(twoList, "确定");
            Assert.Equal(new[] { "b" }, left);
            Assert.Equal(new[] { "c", "a" }, right);
        }

        [Fact]
        public void ConfirmAndEditDataTableForms()
        {
            var confirm = Shown(new ConfirmForm("确认", "覆盖文件？"));
            Find<CheckBox>(confirm).Checked = true;
            Assert.True(confirm.IsApplyToAll);

            var table = new DataTable("t");
            table.Columns.Add("名称");
            table.Rows.Add("旧");
            var edit = Shown(new EditDataTableForm("编辑", new Dictionary<string, DataTable> { { "t", table } }, true, false, true, false));
            DataGridView grid = Find<DataGridView>(edit);
            Assert.True(grid.AllowUserToAddRows && !grid.AllowUserToDeleteRows);
            grid.Rows[0].Cells[0].Value = "新";
            Assert.Equal("新", edit.EditedTableDic["t"].Rows[0][0]);
            Assert.Equal("旧", table.Rows[0][0]);
        }

        [Fact]
        public void ExportFileForm_WritesCheckedFilesInChosenEncoding()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdth_export_" + Guid.NewGuid().ToString("N"));
            var items = new List<ExportFileItem> { new ExportFileItem { FileName = "sub/a.lua", Content = "中文" }, new ExportFileItem { FileName = "b.lua", Content = "b" } };
            var form = Shown(new ExportFileForm(items, dir, 2));
            Find<CheckedListBox>(form).SetItemChecked(1, false);
            Click(form, "导出");
            Assert.Equal("中文", File.ReadAllText(Path.Combine(dir, "sub/a.lua"), System.Text.Encoding.Unicode));
            Assert.False(File.Exists(Path.Combine(dir, "b.lua")));
        }

        [Fact]
        public void TextBoxPro_ClearMarkClearsText()
        {
            var box = new TextBoxPro { Text = "abc" };
            var form = Shown(new Form());
            form.Controls.Add(box);
            box.Size = new System.Drawing.Size(200, 30);
            MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
            Assert.Equal("abc", box.Text);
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
            grid.Rows.Add("c");
            Assert.Equal("c", grid.Rows[0].Cells[0].FormattedValue);
            Assert.Contains("c", column.Items.Cast<object>());
            grid.CurrentCell = grid.Rows[0].Cells[0];
            grid.BeginEdit(false);
            Assert.Equal(ComboBoxStyle.DropDown, ((ComboBox)grid.EditingControl).DropDownStyle);
        }

        public class Described
        {
            [System.ComponentModel.Description("第一行\n\n第三行\n第四行\n第五行")]
            public int Value { get; set; }
        }

        //PropertyGridPro通过反射调整.NET PropertyGrid内部的DocComment；Mono的PropertyGrid没有该控件，说明区域保持原样
        [Fact]
        public void PropertyGridPro_OnMonoLeavesHelpPanelAsIs()
        {
            var grid = new PropertyGridPro { Dock = DockStyle.Fill };
            var form = Shown(new Form { Height = 400 });
            form.Controls.Add(grid);
            grid.SelectedObject = new Described();
            Assert.Equal("Value", grid.SelectedGridItem.Label);
            Assert.Equal(0, grid.DescriptionAreaLineCount);
        }
    }
}
