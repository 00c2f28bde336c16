// Part of the replacement of the application framework Torderel.Framework: the group box with a caption strip.
using System.Drawing;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A container whose content area starts below a caption strip one font height high. The caption
    /// is the Text, followed by a line in BorderLineColor (Etched and Fixed3D borders).
    /// </summary>
    public class ExtendedGroupBox : UserControl
    {
        private Color captionForeColor = Color.FromArgb(0, 70, 140);
        private Color borderLineColor = Color.FromArgb(190, 190, 190);
        private ExtendedGroupBoxBorderStyle borderStyle;

        public ExtendedGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color CaptionForeColor
        {
            get => captionForeColor;
            set { captionForeColor = value; Invalidate(); }
        }

        public Color BorderLineColor
        {
            get => borderLineColor;
            set { borderLineColor = value; Invalidate(); }
        }

        public new ExtendedGroupBoxBorderStyle BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                var p = Padding;
                int top = CaptionHeight;
                return new Rectangle(p.Left, top + p.Top, System.Math.Max(0, Width - p.Horizontal), System.Math.Max(0, Height - top - p.Vertical));
            }
        }

        /// <summary>As a group box, an auto-sized one leaves room for the caption strip above docked content.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            var size = base.GetPreferredSize(proposedSize);
            foreach (Control child in Controls)
            {
                if (child.Visible && child.Dock != DockStyle.None)
                    return new Size(size.Width, size.Height + CaptionHeight);
            }
            return size;
        }

        /// <summary>The height of the caption strip: one line of the font.</summary>
        private int CaptionHeight => System.Math.Max(FontHeight, TextRenderer.MeasureText("Ag", Font).Height);

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var size = Size.Ceiling(g.MeasureString(Text ?? string.Empty, Font));
            using (var brush = new SolidBrush(Enabled ? captionForeColor : SystemColors.GrayText))
                g.DrawString(Text, Font, brush, 0, 0);
            if (borderStyle == ExtendedGroupBoxBorderStyle.None)
                return;
            int y = CaptionHeight / 2;
            using (var pen = new Pen(borderLineColor))
                g.DrawLine(pen, size.Width + 3, y, Width, y);
            if (borderStyle == ExtendedGroupBoxBorderStyle.Fixed3D)
                g.DrawLine(Pens.White, size.Width + 3, y + 1, Width, y + 1);
        }
    }
}
