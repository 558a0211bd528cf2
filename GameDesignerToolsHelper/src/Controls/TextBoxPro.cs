/*
 * Text box that paints a small cross at its right edge while the pointer is over it, and empties
 * the text when that cross is left-clicked. The cross is drawn straight onto the window after
 * every paint message the base class handles. It sits inside a square that is recomputed whenever
 * the control is resized. Mouse move and mouse leave switch its visibility and highlight, which
 * show at the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar.Controls;

namespace GameDesignerToolsHelper.Controls
{
    /// <summary>
    /// 输入框，支持一键清空文本
    /// </summary>
    public class TextBoxPro : TextBoxX
    {
        #region 常量定义
        /// <summary>
        /// Win32 message codes for client and non-client painting.
        /// </summary>
        private const int WM_PAINT = 0xf;
        private const int WM_NCPAINT = 0x85;
        #endregion

        #region 全局变量定义
        private bool clearMarkActivated = false;
        private bool clearMarkVisible = false;
        /// <summary>
        /// Height minus this span gives the square's side. The two offsets place the square from
        /// the right edge and from the top.
        /// </summary>
        private int clearMarkSpan = 10;
        private int clearMarkXOffset = 8;
        private int clearMarkYOffset = 1;
        private Pen clearMarkPen = null;
        private Pen clearMarkActivatedPen = null;
        private Rectangle clearMarkRegion = Rectangle.Empty;
        #endregion

        private Pen GetClearMarkPen()
        {
            // Pens are created on first use and kept. The watermark colour draws the idle cross
            // and the text colour draws the hovered one.
            if (clearMarkPen == null)
            {
                clearMarkPen = new Pen(WatermarkColor);
            }

            if (clearMarkActivatedPen == null)
            {
                clearMarkActivatedPen = new Pen(this.ForeColor);
            }

            if (clearMarkActivated)
            {
                return clearMarkActivatedPen;
            }
            else
            {
                return clearMarkPen;
            }
        }

        private void PaintClearMark()
        {
            // No cross is drawn for empty text, since there is nothing to clear.
            if (!clearMarkVisible || string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            using (Graphics graphics = System.Drawing.Graphics.FromHwnd(Handle))
            {
                Pen pen = GetClearMarkPen();
                // Filling with the window brush hides any text under the square before both
                // diagonals are drawn one pixel inside it.
                graphics.FillRectangle(SystemBrushes.Window, clearMarkRegion);
                graphics.DrawLine(pen, clearMarkRegion.X + 1, clearMarkRegion.Y + 1, clearMarkRegion.Right - 1, clearMarkRegion.Bottom - 1);
                graphics.DrawLine(pen, clearMarkRegion.X + 1, clearMarkRegion.Bottom - 1, clearMarkRegion.Right - 1, clearMarkRegion.Y + 1);
            }
        }

        private void HandleClearMarkClick()
        {
            Clear();
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler paints first, so the cross lands on top of the finished text box.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT || m.Msg == WM_NCPAINT)
            {
                PaintClearMark();
            }
        }

        private void UpdateClearMarkRegion()
        {
            // Example: Height 30 and Width 200 give a 20-pixel side at x 172, y 1, so the square
            // spans x 172–191 and y 1–20.
            int ClearMarkSide = Height - clearMarkSpan;
            int ClearMarkX = Width - ClearMarkSide - clearMarkXOffset;
            int ClearMarkY = clearMarkYOffset;
            clearMarkRegion = new Rectangle(ClearMarkX, ClearMarkY, ClearMarkSide, ClearMarkSide);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateClearMarkRegion();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            clearMarkVisible = true;
            clearMarkActivated = clearMarkRegion.Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            clearMarkVisible = false;
            clearMarkActivated = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left click inside the square clears the text. Other buttons and positions
            // keep normal text-box behaviour.
            if (e.Button == MouseButtons.Left && clearMarkRegion.Contains(e.Location))
            {
                HandleClearMarkClick();
            }
        }
    }
}
