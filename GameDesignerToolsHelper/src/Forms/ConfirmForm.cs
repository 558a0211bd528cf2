/*
 * Confirmation dialog with the description in the main area and an "apply to all" checkbox on the
 * button panel. The caller reads DialogResult and IsApplyToAll once it closes.
 */
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 确认对话框，可选择应用到全部
    /// </summary>
    public class ConfirmForm : BaseForm
    {
        private CheckBox m_applyToAllCheckBox = new CheckBox { Text = "应用到全部", Dock = DockStyle.Left };

        public bool IsApplyToAll { get { return m_applyToAllCheckBox.Checked; } }

        public ConfirmForm(string titleText, string description) : base(titleText)
        {
            AddMain(new Label { Text = description });
            m_buttonPanel.Controls.Add(m_applyToAllCheckBox);
        }
    }
}
