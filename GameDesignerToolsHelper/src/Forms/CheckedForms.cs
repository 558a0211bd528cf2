/*
 * Multi-select dialogs that show dictionary keys and return the values of the checked entries. The
 * list form keeps the keys in a CheckedListBox and maps checked keys back through the dictionary.
 * The tree form splits keys into path nodes and stores each value in the Tag of the node where its
 * path ends. Folder nodes keep a null Tag and are left out of the result. The file form reuses the
 * tree with each file name as both key and value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 多选列表窗口：显示键，返回选中项的值
    /// </summary>
    public class InputCheckedListForm : BaseForm
    {
        protected CheckedListBox m_checkedListBox;
        private Dictionary<string, object> m_itemDic;

        /// <summary>
        /// Checked keys are looked up in m_itemDic in list order.
        /// </summary>
        public List<object> SelectedItemGroup { get { return m_checkedListBox.CheckedItems.Cast<string>().Select(key => { return m_itemDic[key]; }).ToList(); } }

        public InputCheckedListForm(string titleText, Dictionary<string, object> itemDic, List<string> selectedItemGroup) : base(titleText)
        {
            m_itemDic = itemDic;
            m_checkedListBox = AddMain(new CheckedListBox { CheckOnClick = true });
            // Selected names that are not dictionary keys are ignored, since only keys become
            // items.
            foreach (string key in itemDic.Keys) m_checkedListBox.Items.Add(key, selectedItemGroup.Contains(key));
        }
    }

    /// <summary>
    /// 多列多选窗口
    /// </summary>
    public class InputCheckedeColumnForm : InputCheckedListForm
    {
        public InputCheckedeColumnForm(string titleText, Dictionary<string, object> itemDic, List<string> selectedItemGroup) : base(titleText, itemDic, selectedItemGroup)
        {
            m_checkedListBox.MultiColumn = true;
        }
    }

    /// <summary>
    /// 多选树窗口：键按\或/分级显示，返回选中项的值
    /// </summary>
    public class InputCheckedTreeForm : BaseForm
    {
        protected TreeView m_treeView;

        /// <summary>
        /// Checked folder nodes have no Tag and are skipped. A key that is also the prefix of
        /// another key still gets its own Tag.
        /// </summary>
        public List<object> SelectedItemGroup { get { return GetAllNodes(m_treeView.Nodes).Where(node => { return node.Checked && node.Tag != null; }).Select(node => { return node.Tag; }).ToList(); } }

        public InputCheckedTreeForm(string titleText, Dictionary<string, object> itemDic, List<string> selectedItemGroup) : base(titleText)
        {
            m_treeView = AddMain(new TreeView { CheckBoxes = true, ShowNodeToolTips = true });
            foreach (var pair in itemDic)
            {
                TreeNode node = AddPathNode(m_treeView.Nodes, pair.Key);
                node.Tag = pair.Value;
                node.Checked = selectedItemGroup.Contains(pair.Key);
            }
            m_treeView.ExpandAll();
        }
    }

    /// <summary>
    /// 多选文件选择框
    /// </summary>
    public class InputMultipleFileForm : InputCheckedTreeForm
    {
        public List<string> SelectedFileNameGroup { get { return SelectedItemGroup.Cast<string>().ToList(); } }

        public InputMultipleFileForm(List<string> fileNameGroup, string titleText, List<string> selectedFileNameGroup, ImageList imageList,
            int fileNodeImageIndex, int folderNodeImageIndex, Dictionary<string, string> fileInfoDic, bool enableMultiSelect)
            : base(titleText, fileNameGroup.ToDictionary(fileName => { return fileName; }, fileName => { return (object)fileName; }), selectedFileNameGroup)
        {
            m_treeView.ImageList = imageList;
            foreach (TreeNode node in GetAllNodes(m_treeView.Nodes))
            {
                // A null Tag marks a folder node.
                node.ImageIndex = node.SelectedImageIndex = node.Tag == null ? folderNodeImageIndex : fileNodeImageIndex;
                string fileInfo;
                if (node.Tag != null && fileInfoDic != null && fileInfoDic.TryGetValue((string)node.Tag, out fileInfo)) node.ToolTipText = fileInfo;
            }

            //单选时勾选一个文件则取消其它文件
            m_treeView.AfterCheck += (s, e) =>
            {
                // Unchecking, including the unchecks below, returns at once, so clearing the other
                // nodes does not recurse.
                if (enableMultiSelect || !e.Node.Checked) return;
                foreach (TreeNode node in GetAllNodes(m_treeView.Nodes)) if (node != e.Node) node.Checked = false;
            };
        }
    }
}
