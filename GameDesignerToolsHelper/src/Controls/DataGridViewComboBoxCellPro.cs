/*
 * Lets a grid combo box cell hold values that are not yet in its list. InitializeEditingControl
 * turns the grid's editing control into an editable drop-down with suggestions and hooks its
 * Validating event. When the user leaves the box, comboBox_Validating appends unseen text to the
 * control's and the owning column's Items and writes it into the current cell. GetFormattedValue
 * does the same for values that arrive from data, adding them before the base formatting looks the
 * value up in Items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Controls
{
    /// <summary>
    /// 带下拉功能的ComboBox
    /// </summary>
    public class DataGridViewComboBoxCellPro : DataGridViewComboBoxCell
    {
        // Override to enable the editing of the drop down list
        public override void InitializeEditingControl(
            int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(
                rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // EditingControl is the grid's active editor. The as-cast yields null for any other
            // editor type, and the settings are then skipped.
            ComboBox comboBox = this.DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                // DropDown style makes the text part editable, which the plain combo box cell does
                // not allow. Suggest lists matching items while the user types.
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
                comboBox.Validating += new CancelEventHandler(comboBox_Validating);
            }
        }

        /// <summary>
        /// 输入框变成combobox
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellStyle"></param>
        /// <param name="valueTypeConverter"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override object GetFormattedValue(object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Null and whitespace-only values are left out, so blank entries never join the list.
            if (value != null && !string.IsNullOrEmpty(value.ToString().Trim()))
            {
                if (Items.IndexOf(value) == -1)
                {
                    Items.Add(value);
                    // The value also goes into the column's Items, so other cells of the column
                    // offer it too.
                    DataGridViewComboBoxColumn column = OwningColumn as DataGridViewComboBoxColumn;
                    column.Items.Add(value);
                }
            }

            return base.GetFormattedValue(value, rowIndex,
                ref cellStyle, valueTypeConverter,
                formattedValueTypeConverter, context);
        }

        /// <summary>
        /// 输入自定义项
        /// </summary>
        private void comboBox_Validating(object sender, CancelEventArgs e)
        {
            DataGridViewComboBoxEditingControl comboBoxControl = sender as DataGridViewComboBoxEditingControl;
            // A blank entry leaves the cell as the base control set it.
            if (comboBoxControl == null ||
                string.IsNullOrEmpty(comboBoxControl.Text.Trim()))
            {
                return;
            }

            DataGridView dataGrig = comboBoxControl.EditingControlDataGridView;
            Object newValue = comboBoxControl.Text;
            // Text already in the list needs no further step.
            if (comboBoxControl.Items.IndexOf(newValue) != -1)
            {
                return;
            }

            DataGridViewComboBoxColumn column = dataGrig.CurrentCell.OwningColumn as DataGridViewComboBoxColumn;
            comboBoxControl.Items.Add(newValue);
            column.Items.Add(newValue);
            // Storing the typed text as the cell's Value keeps the entry now that it is a valid
            // item.
            dataGrig.CurrentCell.Value = newValue;
        }

    }
}
