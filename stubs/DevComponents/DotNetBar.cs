// Stand-in for DevComponents.DotNetBar (commercial control library): the bar items and controls 003 uses.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItem
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
    }

    public class LabelItem : BaseItem { }

    public class ProgressBarItem : BaseItem
    {
        public int Value { get; set; }
        public int Maximum { get; set; } = 100;
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : Control
    {
        public int Value { get; set; }
        public int Maximum { get; set; } = 100;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Maximum > 0) e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, 0, Width * Value / Maximum, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }

    public class TextBoxX : TextBox
    {
        public Color WatermarkColor { get; set; } = SystemColors.GrayText;
    }
}
