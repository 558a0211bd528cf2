/*
 * Text-input dialogs built on BaseForm. The single-line form exposes its TextBox text, and the
 * multi-line form turns the same box into a multi-line editor. The list form uses a ComboBox that
 * either allows free text or, with listStyle, only the listed choices. The list-box form is
 * created empty and filled through RefreshData, so one instance can be shown again with new
 * content.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 单行输入窗口
    /// </summary>
    public class InputSingleLineTextForm : BaseForm
    {
        protected TextBox m_textBox;

        public string InputText { get { return m_textBox.Text; } }

        public bool UseSystemPasswordChar
        {
            get { return m_textBox.UseSystemPasswordChar; }
            set { m_textBox.UseSystemPasswordChar = value; }
        }

        public InputSingleLineTextForm(string inputText, string titleText) : base(titleText)
        {
            m_textBox = AddMain(new TextBox { Text = inputText });
        }
    }

    /// <summary>
    /// 多行输入窗口
    /// </summary>
    public class InputMultipleLineTextForm : InputSingleLineTextForm
    {
        public bool ReadOnly
        {
            get { return m_textBox.ReadOnly; }
            set { m_textBox.ReadOnly = value; }
        }

        public InputMultipleLineTextForm(string inputText, string titleText) : base(inputText, titleText)
        {
            m_textBox.Multiline = true;
            m_textBox.AcceptsReturn = true;
            m_textBox.ScrollBars = ScrollBars.Both;
        }
    }

    /// <summary>
    /// 列表输入窗口：listStyle时只能从列表中选择
    /// </summary>
    public class InputListTextForm : BaseForm
    {
        private ComboBox m_comboBox;

        public string InputText { get { return m_comboBox.Text; } }

        public InputListTextForm(string inputText, string titleText, List<string> selectionGroup, bool listStyle, bool acceptEmpty) : base(titleText)
        {
            m_comboBox = AddMain(new ComboBox { DropDownStyle = listStyle ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown });
            m_comboBox.Items.AddRange(selectionGroup.ToArray());
            // In list style a value that is not in the list leaves nothing selected.
            if (listStyle) m_comboBox.SelectedItem = inputText;
            else m_comboBox.Text = inputText;
            m_okButton.Click += (s, e) =>
            {
                // Setting DialogResult to None keeps the dialog open when empty input is not
                // allowed.
                if (!acceptEmpty && string.IsNullOrEmpty(InputText)) DialogResult = DialogResult.None;
            };
        }
    }

    /// <summary>
    /// 列表框选择窗口
    /// </summary>
    public class InputListBoxForm : BaseForm
    {
        private ListBox m_listBox;

        public string SelectedItem { get { return m_listBox.SelectedItem as string; } }

        public InputListBoxForm() : base("")
        {
            m_listBox = AddMain(new ListBox());
        }

        public void RefreshData(string inputText, string titleText, List<string> selectionGroup)
        {
            Text = titleText;
            m_listBox.Items.Clear();
            m_listBox.Items.AddRange(selectionGroup.ToArray());
            // If inputText is not among the items, nothing ends up selected and SelectedItem
            // returns null.
            m_listBox.SelectedItem = inputText;
        }
    }
}
