// Part of the replacement of the application framework Torderel.Framework: the captioned text input.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A caption and a TextBox. Text forwards to the inner box; bound values are shown with
    /// FormatString (except while the box is being edited) and read back leniently, empty text as null.
    /// InputMask limits the keys: '#', 'd', 'M', 'y' stand for digits, other mask characters are allowed as typed.
    /// </summary>
    public class ExtendedTextBox : CaptionedControl
    {
        private readonly TextBox box = new TextBox();

        public ExtendedTextBox()
        {
            Controls.Add(box);
            Size = new Size(200, 40);
            box.TextChanged += (s, e) =>
            {
                Editing = true;
                try
                {
                    OnTextChanged(e);
                }
                finally
                {
                    Editing = false;
                }
            };
            box.KeyPress += FilterKey;
            box.LostFocus += (s, e) => ValueBinding?.ReadValue();
        }

        /// <summary>True while a change of the text is passed on (to the bindings).</summary>
        internal bool Editing { get; private set; }

        protected override Control Inner => box;

        protected override bool IsValueProperty(string propertyName) => propertyName == "Text";

        [Browsable(true)]
        public override string Text
        {
            get => box.Text;
            set => box.Text = value;
        }

        public string FormatString { get; set; }

        public string InputMask { get; set; }

        public FormatType TorderelFormatType { get; set; }

        public long DataElementId { get; set; }

        public string DEProjectInventoryKey { get; set; }

        public bool ReadOnly
        {
            get => box.ReadOnly;
            set => box.ReadOnly = value;
        }

        public int MaxLength
        {
            get => box.MaxLength;
            set => box.MaxLength = value;
        }

        public bool Multiline
        {
            get => box.Multiline;
            set
            {
                box.Multiline = value;
                box.AcceptsReturn = value;
                box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
                PerformLayout();
            }
        }

        public new bool TabStop
        {
            get => box.TabStop;
            set => box.TabStop = base.TabStop = value;
        }

        public new bool Focus() => box.Focus();

        protected override void FormatValue(ConvertEventArgs e)
        {
            if (e.DesiredType != typeof(string))
                return;
            if (e.Value == null || e.Value == DBNull.Value)
                e.Value = string.Empty;
            else if (!string.IsNullOrEmpty(FormatString) && e.Value is IFormattable f && !(e.Value is Enum) && !box.Focused)
                e.Value = f.ToString(FormatString, CultureInfo.CurrentCulture);
        }

        private void FilterKey(object sender, KeyPressEventArgs e)
        {
            var mask = InputMask;
            if (string.IsNullOrEmpty(mask) || char.IsControl(e.KeyChar) || box.ReadOnly)
                return;
            bool digit = char.IsDigit(e.KeyChar);
            bool literal = mask.Any(c => "#dMy".IndexOf(c) < 0 && (c == e.KeyChar || (c == '.' || c == ',') && (e.KeyChar == '.' || e.KeyChar == ',')));
            if (!digit && !literal)
                e.Handled = true;
            else if (mask.All(c => c == '#') && box.TextLength - box.SelectionLength >= mask.Length)
                e.Handled = true;
        }
    }
}
