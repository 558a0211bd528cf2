/*
 * A dialog that lists what was changed and asks for a remark. The combo box offers the recent
 * remarks and starts with the default one, both taken from ConfigManager after
 * LoadRemarkConfigValue. Pressing OK copies the text into Remarks and hands it to ConfigManager
 * together with whether it should become the default.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TableHelperLibrary.Managers;

namespace TableHelperLibrary.Forms
{
    /// <summary>
    /// 输入修改备注的窗体（显示修改内容，备注可选最近使用的或默认的）
    /// </summary>
    public class InputModifyDescriptionForm : Form
    {
        private ListView modifyInfoListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private ComboBox remarkComboBox = new ComboBox { Dock = DockStyle.Bottom };
        private CheckBox defaultRemarkCheckBox = new CheckBox { Dock = DockStyle.Bottom, Text = "设为默认备注" };
        private Button okButton = new Button { Dock = DockStyle.Right, Text = "确定", DialogResult = DialogResult.OK };
        private Button cancelButton = new Button { Dock = DockStyle.Right, Text = "取消", DialogResult = DialogResult.Cancel };

        /// <summary>
        /// 输入的备注
        /// </summary>
        public string Remarks { get; private set; }

        public InputModifyDescriptionForm(Dictionary<string, string[]> modifyInfoDic)
        {
            Text = "输入修改备注";
            StartPosition = FormStartPosition.CenterParent;
            modifyInfoListView.Columns.Add("修改项", 150);
            modifyInfoListView.Columns.Add("修改内容", 300);
            foreach (KeyValuePair<string, string[]> pair in modifyInfoDic)
            {
                // Each item shows its name and its values joined by ", ", so { "old", "new" }
                // shows as: old, new.
                modifyInfoListView.Items.Add(new ListViewItem(new string[] { pair.Key, string.Join(", ", pair.Value) }));
            }
            ConfigManager.LoadRemarkConfigValue();
            remarkComboBox.Items.AddRange(ConfigManager.RecentRemarkGroup.ToArray());
            remarkComboBox.Text = ConfigManager.DefaultRemark;
            // The button's DialogResult closes the dialog after this handler returns; on Cancel
            // the handler never runs and Remarks stays null.
            okButton.Click += (sender, e) =>
            {
                Remarks = remarkComboBox.Text;
                ConfigManager.SaveRemarkConfigValue(Remarks, defaultRemarkCheckBox.Checked);
            };
            Panel buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = okButton.Height };
            buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });
            // The Fill list is added first so it is docked last and takes only the space the
            // bottom-docked controls leave; likewise OK, added after Cancel, sits at the right
            // edge.
            Controls.AddRange(new Control[] { modifyInfoListView, remarkComboBox, defaultRemarkCheckBox, buttonPanel });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
