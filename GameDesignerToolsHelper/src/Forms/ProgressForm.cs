/*
 * Standalone progress window that the caller updates from its own loop. UpdateProgress sets the
 * bar and the text, then pumps pending messages so the window repaints and a Cancel click can set
 * Cancel during the work.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Forms
{
    /// <summary>
    /// 进度窗口
    /// </summary>
    public class ProgressForm : Form
    {
        private ProgressBar m_progressBar = new ProgressBar { Dock = DockStyle.Top };
        private Label m_descriptionLabel = new Label { Dock = DockStyle.Top };
        private Button m_cancelButton = new Button { Text = "取消", Dock = DockStyle.Bottom };

        public bool Cancel { get; private set; }

        public ProgressForm(int maxValue, bool canCancel)
        {
            Text = "进度";
            ClientSize = new Size(400, 80);
            StartPosition = FormStartPosition.CenterScreen;
            m_progressBar.Maximum = maxValue;
            m_cancelButton.Visible = canCancel;
            m_cancelButton.Click += (s, e) => { Cancel = true; };
            Controls.AddRange(new Control[] { m_cancelButton, m_progressBar, m_descriptionLabel });
        }

        public void UpdateProgress(int currentValue, string description)
        {
            // currentValue must lie between 0 and maxValue, or ProgressBar throws.
            m_progressBar.Value = currentValue;
            m_descriptionLabel.Text = description;
            Application.DoEvents();
        }
    }
}
