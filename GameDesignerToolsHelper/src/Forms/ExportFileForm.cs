/*
 * Export dialog that lists the items to export, all checked, along with an output folder and an
 * encoding choice. Clicking OK, relabelled Export, writes each checked item's Content to FileName
 * under the folder in the chosen encoding before the dialog closes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GameDesignerToolsHelper.Items;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 导出独立文件窗口：把勾选的文件以所选编码写到输出目录
    /// </summary>
    public class ExportFileForm : BaseForm
    {
        /// <summary>
        /// fileEncodingIndex indexes this array: 0 is Default, 1 is UTF-8, 2 is Unicode. An index
        /// outside it fails when SelectedIndex is set.
        /// </summary>
        private static readonly Encoding[] m_encodingGroup = { Encoding.Default, Encoding.UTF8, Encoding.Unicode };
        private CheckedListBox m_fileListBox;
        private TextBox m_directoryTextBox = new TextBox { Dock = DockStyle.Top };
        private ComboBox m_encodingComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public ExportFileForm(List<ExportFileItem> exportItemGroup, string outputDirectory, int fileEncodingIndex) : base("导出文件")
        {
            m_fileListBox = AddMain(new CheckedListBox { CheckOnClick = true, DisplayMember = "FileName" });
            foreach (ExportFileItem item in exportItemGroup) m_fileListBox.Items.Add(item, true);
            m_directoryTextBox.Text = outputDirectory;
            m_encodingComboBox.Items.AddRange(m_encodingGroup.Select(encoding => { return encoding.WebName; }).ToArray());
            m_encodingComboBox.SelectedIndex = fileEncodingIndex;
            // Added after the main control, so the two Top-docked boxes sit above the list.
            Controls.AddRange(new Control[] { m_encodingComboBox, m_directoryTextBox });
            m_okButton.Text = "导出";
            m_okButton.Click += (s, e) => { Export(); };
        }

        private void Export()
        {
            Encoding encoding = m_encodingGroup[m_encodingComboBox.SelectedIndex];
            foreach (ExportFileItem item in m_fileListBox.CheckedItems)
            {
                string filePath = Path.Combine(m_directoryTextBox.Text, item.FileName);
                string directoryPath = Path.GetDirectoryName(filePath);
                // FileName may hold subfolders, which are created under the output folder before
                // writing.
                if (!string.IsNullOrEmpty(directoryPath)) Directory.CreateDirectory(directoryPath);
                File.WriteAllText(filePath, item.Content, encoding);
            }
        }
    }
}
