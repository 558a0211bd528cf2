/*
 * Shows each table of the dictionary on its own tab in a grid bound to a copy, with read-only,
 * add-row and delete-row options passed through. Edits are read back from EditedTableDic under the
 * same keys.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 编辑表格窗口：每张表一页，编辑的是表的副本
    /// </summary>
    public class EditDataTableForm : BaseForm
    {
        public Dictionary<string, DataTable> EditedTableDic { get; } = new Dictionary<string, DataTable>();

        public EditDataTableForm(string titleText, Dictionary<string, DataTable> tableDic, bool autoAdjustColumn, bool readOnly, bool canAddRow, bool canDeleteRow) : base(titleText)
        {
            TabControl tabControl = AddMain(new TabControl());
            foreach (var pair in tableDic)
            {
                // Binding a copy leaves the caller's table untouched even when the dialog is
                // cancelled.
                DataTable table = pair.Value.Copy();
                EditedTableDic[pair.Key] = table;
                var page = new TabPage(pair.Key);
                var grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    DataSource = table,
                    ReadOnly = readOnly,
                    AllowUserToAddRows = canAddRow,
                    AllowUserToDeleteRows = canDeleteRow,
                };
                //绑定完成后再设置列宽模式(Mono在绑定前按列宽自动调整会越界，表格不显示行)
                grid.DataBindingComplete += (s, e) => { grid.AutoSizeColumnsMode = autoAdjustColumn ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None; };
                page.Controls.Add(grid);
                tabControl.TabPages.Add(page);
            }
        }
    }
}
