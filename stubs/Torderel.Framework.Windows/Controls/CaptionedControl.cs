// Part of the replacement of the application framework Torderel.Framework: the caption and binding behaviour shared by the extended input controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A caption label plus one input control. The caption stands above the input unless CaptionAlign
    /// puts it to the left (CaptionWidth wide). With AutoSetCaption and no Caption of its own the
    /// caption is taken from the [DisplayName] of the bound property.
    /// </summary>
    public abstract class CaptionedControl : UserControl
    {
        private readonly Label caption = new Label { AutoEllipsis = true, Visible = false };
        private string captionText;
        private int captionWidth = 100;
        private CaptionAlignment captionAlign;

        protected CaptionedControl()
        {
            Controls.Add(caption);
            BindingRefresh.Attach(this);
            DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding b) OnBindingAdded(b); };
        }

        protected abstract Control Inner { get; }

        /// <summary>The property whose bindings carry the value (Text, SelectedValue …).</summary>
        protected abstract bool IsValueProperty(string propertyName);

        public string Caption
        {
            get => captionText;
            set
            {
                captionText = value;
                caption.Text = value;
                caption.Visible = !string.IsNullOrEmpty(value);
                PerformLayout();
            }
        }

        public int CaptionWidth
        {
            get => captionWidth;
            set { captionWidth = value; PerformLayout(); }
        }

        public CaptionAlignment CaptionAlign
        {
            get => captionAlign;
            set { captionAlign = value; PerformLayout(); }
        }

        public bool AutoSetCaption { get; set; } = true;

        public bool AttachConversionHandlers { get; set; } = true;

        public Control InnerControl => Inner;

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var r = DisplayRectangle;
            var inner = Inner;
            if (inner == null)
                return;
            if (!caption.Visible)
            {
                inner.Bounds = r;
            }
            else if (captionAlign == CaptionAlignment.Above)
            {
                // A line of the font, as much as the designers' sizes leave for a caption above.
                int h = FontHeight + 2;
                caption.TextAlign = ContentAlignment.BottomLeft;
                caption.Bounds = new Rectangle(r.X, r.Y, r.Width, h);
                inner.Bounds = new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h));
            }
            else
            {
                int w = Math.Min(captionWidth, r.Width);
                caption.TextAlign = captionAlign == CaptionAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.TopLeft;
                caption.Bounds = new Rectangle(r.X, r.Y + (captionAlign == CaptionAlignment.Left ? 0 : 3), w, captionAlign == CaptionAlignment.Left ? Math.Min(r.Height, inner.Height) : r.Height - 3);
                inner.Bounds = new Rectangle(r.X + w, r.Y, r.Width - w, r.Height);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyAutoCaption();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            ApplyAutoCaption();
        }

        protected virtual void OnBindingAdded(Binding binding)
        {
            if (!IsValueProperty(binding.PropertyName))
                return;
            if (AttachConversionHandlers)
            {
                binding.Format += (s, e) => { ApplyAutoCaption(); FormatValue(e); };
                binding.Parse += (s, e) => ParseValue(binding, e);
            }
            ApplyAutoCaption();
        }

        /// <summary>The binding that carries the value, if any.</summary>
        protected Binding ValueBinding => DataBindings.Cast<Binding>().FirstOrDefault(b => IsValueProperty(b.PropertyName));

        /// <summary>The data source property behind the value binding (its attributes give caption and value list).</summary>
        protected PropertyDescriptor BoundProperty => BindingSupport.BoundProperty(ValueBinding);

        private void ApplyAutoCaption()
        {
            if (!AutoSetCaption || !string.IsNullOrEmpty(captionText))
                return;
            var display = BoundProperty?.Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;
            if (display != null && !string.IsNullOrEmpty(display.DisplayName))
                Caption = display.DisplayName + ":";
        }

        protected virtual void FormatValue(ConvertEventArgs e)
        {
        }

        protected virtual void ParseValue(Binding binding, ConvertEventArgs e)
        {
            BindingSupport.Parse(binding, e);
        }
    }

    /// <summary>Conversions between the text of an input and the bound property, and access to that property.</summary>
    internal static class BindingSupport
    {
        private static readonly string[] DateFormats = { "dd.MM.yyyy", "d.M.yyyy", "ddMMyyyy", "dd.MM.yy", "d.M.yy", "ddMMyy" };

        public static PropertyDescriptor BoundProperty(Binding binding)
        {
            if (binding == null || binding.DataSource == null)
                return null;
            var info = binding.BindingMemberInfo;
            var props = ItemProperties(binding.DataSource);
            foreach (var part in (info.BindingPath ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var step = props?.Find(part, true);
                props = step == null ? null : TypeDescriptor.GetProperties(step.PropertyType);
            }
            return props?.Find(info.BindingField, true);
        }

        /// <summary>The properties of the items a data source stands for (a list's elements, a type, a single object).</summary>
        public static PropertyDescriptorCollection ItemProperties(object dataSource)
        {
            switch (dataSource)
            {
                case ITypedList typed:
                    return typed.GetItemProperties(null);
                case Type type:
                    return TypeDescriptor.GetProperties(type);
                case IEnumerable list when !(dataSource is string):
                    return TypeDescriptor.GetProperties(ItemType(list));
                default:
                    return TypeDescriptor.GetProperties(dataSource);
            }
        }

        /// <summary>The element type of a list (from its indexer, else its first element).</summary>
        public static Type ItemType(object list)
        {
            if (list is BindingSource bs)
                return bs.DataSource == null ? typeof(object) : ItemType(bs.List);
            var indexer = list.GetType().GetProperties().FirstOrDefault(p => p.Name == "Item" && p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == typeof(int));
            if (indexer != null && indexer.PropertyType != typeof(object))
                return indexer.PropertyType;
            var first = (list as IEnumerable)?.Cast<object>().FirstOrDefault();
            return first?.GetType() ?? typeof(object);
        }

        private static object CurrentValue(Binding binding)
        {
            try
            {
                var item = binding.BindingManagerBase?.Current;
                return item == null ? null : BoundProperty(binding)?.GetValue(item);
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentException || ex is InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>Empty text gives null (or keeps the value of a non-nullable property); numbers and dates are read leniently.</summary>
        public static void Parse(Binding binding, ConvertEventArgs e)
        {
            if (e.DesiredType == null || e.DesiredType == typeof(object))
                return;
            var type = Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType;
            if (e.Value == null || e.Value is DBNull)
            {
                // No value (nothing selected) cannot go into a value type: that keeps its value.
                e.Value = type == e.DesiredType && type.IsValueType ? CurrentValue(binding) : null;
                return;
            }
            if (!(e.Value is string s) || e.DesiredType == typeof(string))
                return;
            s = s.Trim();
            if (s.Length == 0)
            {
                e.Value = type != e.DesiredType || !type.IsValueType ? null : CurrentValue(binding);
                return;
            }
            try
            {
                if (type == typeof(DateTime))
                {
                    e.Value = DateTime.TryParseExact(s, DateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)
                        ? d : DateTime.Parse(s, CultureInfo.CurrentCulture);
                }
                else if (IsNumber(type))
                {
                    var n = decimal.Parse(s.Replace(" ", ""), NumberStyles.Any, CultureInfo.CurrentCulture);
                    e.Value = Convert.ChangeType(n, type, CultureInfo.InvariantCulture);
                }
                else
                {
                    var converter = BoundProperty(binding)?.Converter;
                    if (converter != null && converter.CanConvertFrom(typeof(string)))
                        e.Value = converter.ConvertFrom(null, CultureInfo.CurrentCulture, s);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex is NotSupportedException || ex is InvalidCastException)
            {
                // Text that does not (yet) read as a value leaves the bound value as it is.
                e.Value = CurrentValue(binding);
            }
        }

        public static bool IsNumber(Type t) =>
            t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal) || t == typeof(double)
            || t == typeof(float) || t == typeof(byte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort);
    }
}
