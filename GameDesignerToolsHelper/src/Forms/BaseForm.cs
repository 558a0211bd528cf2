/*
 * Base dialog with OK and Cancel buttons docked right in a bottom panel and set as AcceptButton
 * and CancelButton, so Enter and Esc close it with those results. Subclasses place their main
 * control through AddMain and extra buttons through AddButton. The static helpers build and walk
 * trees from path strings for the tree dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 对话框基类：底部确定/取消按钮，主控件填满其余区域
    /// </summary>
    public class BaseForm : Form
    {
        protected Button m_okButton = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        protected Button m_cancelButton = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        protected Panel m_buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 28 };

        public BaseForm(string titleText)
        {
            Text = titleText;
            StartPosition = FormStartPosition.CenterParent;
            m_buttonPanel.Controls.AddRange(new Control[] { m_okButton, m_cancelButton });
            Controls.Add(m_buttonPanel);
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
        }

        protected T AddMain<T>(T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            // BringToFront makes the Fill control dock last, after the bottom panel has taken its
            // height.
            control.BringToFront();
            return control;
        }

        protected Button AddButton(string text, Action action)
        {
            // Extra buttons dock left, across from OK and Cancel.
            var button = new Button { Text = text, Dock = DockStyle.Left };
            button.Click += (s, e) => { action(); };
            m_buttonPanel.Controls.Add(button);
            return button;
        }

        //按路径(\或/分隔)逐级查找或创建节点，返回末级节点
        protected static TreeNode AddPathNode(TreeNodeCollection nodes, string path)
        {
            TreeNode node = null;
            foreach (string name in path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Existing siblings are reused, so "a/x" and "a/y" share node "a". A path with no
                // segments returns null.
                node = nodes.ContainsKey(name) ? nodes[name] : nodes.Add(name, name);
                nodes = node.Nodes;
            }
            return node;
        }

        protected static IEnumerable<TreeNode> GetAllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                // Depth-first, each parent before its children.
                foreach (TreeNode child in GetAllNodes(node.Nodes)) yield return child;
            }
        }
    }
}
