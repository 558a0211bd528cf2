/*
 * Combo box column whose cell template is DataGridViewComboBoxCellPro, so every cell it creates
 * accepts typed values missing from its list.
 */
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Controls
{
    /// <summary>
    /// 类型为DataGridViewComboBoxCellPro的cell所属的列
    /// </summary>
    public class DataGridViewComboBoxColumnPro : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxColumnPro()
        {
            DataGridViewComboBoxCellPro cell = new DataGridViewComboBoxCellPro();
            CellTemplate = cell;
        }
    }
}
