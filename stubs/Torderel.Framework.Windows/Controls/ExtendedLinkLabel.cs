// Part of the replacement of the application framework Torderel.Framework: the link label (a clickable text with an optional icon).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>Shows TextContent (hover and focus fonts as set) after an optional default icon, and raises LinkClicked on a click or Enter/Space.</summary>
    public class ExtendedLinkLabel : UserControl
    {
        private string textContent;
        private bool hover;

        public ExtendedLinkLabel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            Cursor = Cursors.Hand;
            TextContentForeColor = Color.FromArgb(0, 70, 140);
            TextContentHoverForeColor = Color.FromArgb(0, 100, 200);
        }

        public event EventHandler LinkClicked;

        public string TextContent
        {
            get => textContent;
            set { textContent = value; Invalidate(); }
        }

        public string HintContent { get; set; }

        public Font TextContentFont { get; set; }

        public Font TextContentHoverFont { get; set; }

        public Font TextContentActivatedFont { get; set; }

        public Font TextContentActivatedHoverFont { get; set; }

        public Color TextContentForeColor { get; set; }

        public Color TextContentHoverForeColor { get; set; }

        public bool UseDefaultImageContent { get; set; }

        public DefaultImageType DefaultImageType { get; set; }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); hover = true; Invalidate(); }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hover = false; Invalidate(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled)
                LinkClicked?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
                OnClick(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            int x = 0;
            if (UseDefaultImageContent)
            {
                int s = Math.Min(12, Height - 1);
                var box = new Rectangle(0, (Height - s) / 2, s, s);
                using (var pen = new Pen(Enabled ? TextContentForeColor : SystemColors.GrayText, 2))
                {
                    if (DefaultImageType == DefaultImageType.Add)
                    {
                        g.DrawLine(pen, box.Left + s / 2, box.Top + 1, box.Left + s / 2, box.Bottom - 1);
                        g.DrawLine(pen, box.Left + 1, box.Top + s / 2, box.Right - 1, box.Top + s / 2);
                    }
                    else
                    {
                        g.DrawEllipse(pen, box);
                        using (var font = new Font(Font.FontFamily, s * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
                        using (var brush = new SolidBrush(pen.Color))
                            g.DrawString("?", font, brush, box, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    }
                }
                x = s + 4;
            }
            bool focused = Focused;
            var fontToUse = hover ? (focused ? TextContentActivatedHoverFont : TextContentHoverFont) ?? new Font(TextContentFont ?? Font, FontStyle.Underline)
                : (focused ? TextContentActivatedFont : null) ?? TextContentFont ?? Font;
            using (var brush = new SolidBrush(Enabled ? (hover ? TextContentHoverForeColor : TextContentForeColor) : SystemColors.GrayText))
                g.DrawString(textContent ?? string.Empty, fontToUse, brush, new RectangleF(x, 0, Math.Max(0, Width - x), Height), new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter });
        }
    }
}
