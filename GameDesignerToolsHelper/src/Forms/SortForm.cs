/*
 * Dialogs for ordering lists. SortForm moves the selected item up or down and reports the current
 * order, and SimpleSortForm only changes the constructor order. TwoListForm moves items between
 * two lists and writes both back into the caller's lists only when OK is clicked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 排序窗口：上移/下移选中项
    /// </summary>
    public class SortForm : BaseForm
    {
        private ListBox m_listBox;

        public List<string> SortedItemGroup { get { return m_listBox.Items.Cast<string>().ToList(); } }

        public SortForm(List<string> itemGroup, string titleText) : base(titleText)
        {
            m_listBox = AddMain(new ListBox());
            m_listBox.Items.AddRange(itemGroup.ToArray());
            AddButton("下移", () => { MoveSelectedItem(1); });
            AddButton("上移", () => { MoveSelectedItem(-1); });
        }

        private void MoveSelectedItem(int offset)
        {
            int index = m_listBox.SelectedIndex;
            int newIndex = index + offset;
            // Out-of-range moves are ignored. Example: with 3 items, index 2 and offset 1 give
            // newIndex 3, so nothing happens.
            if (index < 0 || newIndex < 0 || newIndex >= m_listBox.Items.Count) return;
            object item = m_listBox.Items[index];
            m_listBox.Items.RemoveAt(index);
            m_listBox.Items.Insert(newIndex, item);
            // Reselecting the item lets the same button be pressed again to keep moving it.
            m_listBox.SelectedIndex = newIndex;
        }
    }

    /// <summary>
    /// 简单排序窗体
    /// </summary>
    public class SimpleSortForm : SortForm
    {
        public List<string> SelectedItemGroup { get { return SortedItemGroup; } }

        public SimpleSortForm(string titleText, List<string> itemGroup) : base(itemGroup, titleText)
        {
        }
    }

    /// <summary>
    /// 双列表窗口：在两个列表间移动项，确定后写回两个列表
    /// </summary>
    public class TwoListForm : BaseForm
    {
        private ListBox m_list1 = new ListBox { Dock = DockStyle.Fill };
        private ListBox m_list2 = new ListBox { Dock = DockStyle.Fill };

        public TwoListForm(string list1Description, List<string> list1Group, string list2Description, List<string> list2Group, string titleText, bool readOnly) : base(titleText)
        {
            // The right list fills the main area, and the left list sits in a fixed 140-wide group
            // box docked left.
            AddMain(new GroupBox { Text = list2Description }).Controls.Add(m_list2);
            var list1Box = new GroupBox { Text = list1Description, Dock = DockStyle.Left, Width = 140 };
            list1Box.Controls.Add(m_list1);
            Controls.Add(list1Box);
            // Sending the button panel to the back makes it dock first, so it spans the full width
            // beneath both lists.
            m_buttonPanel.SendToBack();
            m_list1.Items.AddRange(list1Group.ToArray());
            m_list2.Items.AddRange(list2Group.ToArray());
            AddButton("←", () => { MoveSelectedItem(m_list2, m_list1); }).Enabled = !readOnly;
            AddButton("→", () => { MoveSelectedItem(m_list1, m_list2); }).Enabled = !readOnly;
            m_okButton.Click += (s, e) =>
            {
                // The lists are written back only on OK, so Cancel leaves the caller's lists as
                // they were.
                list1Group.Clear();
                list1Group.AddRange(m_list1.Items.Cast<string>());
                list2Group.Clear();
                list2Group.AddRange(m_list2.Items.Cast<string>());
            };
        }

        private static void MoveSelectedItem(ListBox source, ListBox target)
        {
            object item = source.SelectedItem;
            if (item == null) return;
            source.Items.Remove(item);
            // The moved item goes to the end of the target list.
            target.Items.Add(item);
        }
    }
}
