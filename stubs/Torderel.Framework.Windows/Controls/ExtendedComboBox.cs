// Part of the replacement of the application framework Torderel.Framework: the captioned combo box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.Dataelements;
using Torderel.Framework.PresentationModel;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A caption and a ComboBox. Without a data source of its own, and once OwnerWorkItem is set, the
    /// items come from the [Dataelement] value list of the bound property (AutoSetDEEnumData).
    /// NullValueText is shown while the list is empty.
    /// </summary>
    public class ExtendedComboBox : CaptionedControl
    {
        public enum ExtendedComboBoxStyle { DropDown, DropDownList }

        private readonly ComboBox combo = new ComboBox();
        private readonly Label nullLabel = new Label { Visible = false, ForeColor = SystemColors.GrayText, TextAlign = ContentAlignment.MiddleLeft };
        private ExtendedComboBoxStyle style;
        private IBindingList observedList;
        private UIWorkItem ownerWorkItem;
        private NullConversionType nullConversion;
        private string nullValueText;
        private bool filling;

        public ExtendedComboBox()
        {
            Controls.Add(nullLabel);
            Controls.Add(combo);
            Size = new Size(200, 41);
            combo.SelectedIndexChanged += (s, e) => { if (!filling) SelectedItemChanged?.Invoke(this, e); };
            combo.SelectedValueChanged += (s, e) => { if (!filling) SelectedValueChanged?.Invoke(this, e); };
            combo.DataSourceChanged += (s, e) => ObserveList();
            combo.Resize += (s, e) => UpdateNullText();
        }

        public event EventHandler SelectedItemChanged;

        public event EventHandler SelectedValueChanged;

        protected override Control Inner => combo;

        protected override bool IsValueProperty(string propertyName) =>
            propertyName == "SelectedValue" || propertyName == "SelectedItem" || propertyName == "Text";

        [Browsable(true)]
        public override string Text
        {
            get => combo.Text;
            set => combo.Text = value;
        }

        public ExtendedComboBoxStyle DropDownStyle
        {
            get => style;
            set
            {
                style = value;
                combo.DropDownStyle = value == ExtendedComboBoxStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public object DataSource
        {
            get => combo.DataSource;
            set
            {
                BindingSourceChain.Follow(value);
                combo.DataSource = value;
            }
        }

        public string DisplayMember
        {
            get => combo.DisplayMember;
            set => combo.DisplayMember = value;
        }

        public string ValueMember
        {
            get => combo.ValueMember;
            set => combo.ValueMember = value;
        }

        [Bindable(true)]
        public object SelectedItem
        {
            get => combo.SelectedItem;
            set => combo.SelectedItem = value;
        }

        [Bindable(true)]
        public object SelectedValue
        {
            get => combo.SelectedValue;
            set
            {
                if (string.IsNullOrEmpty(combo.ValueMember))
                    combo.SelectedItem = value;
                else if (value == null)
                    combo.SelectedIndex = -1;
                else
                    combo.SelectedIndex = IndexOfValue(value);
            }
        }

        /// <summary>The item whose value is the given one (compared as text when the types differ, e.g. 49 and "49").</summary>
        private int IndexOfValue(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            int loose = -1;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                var itemValue = ValueOf(combo.Items[i]);
                if (Equals(itemValue, value))
                    return i;
                if (loose < 0 && Convert.ToString(itemValue, CultureInfo.InvariantCulture) == text)
                    loose = i;
            }
            return loose;
        }

        private object ValueOf(object item) => TypeDescriptor.GetProperties(item).Find(combo.ValueMember, true)?.GetValue(item);

        public bool ReadOnly
        {
            get => !combo.Enabled;
            set => combo.Enabled = !value;
        }

        public NullConversionType NullConversion
        {
            get => nullConversion;
            set { nullConversion = value; UpdateNullText(); }
        }

        public string NullValueText
        {
            get => nullValueText;
            set { nullValueText = value; UpdateNullText(); }
        }

        public bool AutoSetDEEnumData { get; set; } = true;

        public bool AutoSetFormatString { get; set; } = true;

        public UIWorkItem OwnerWorkItem
        {
            get => ownerWorkItem;
            set
            {
                ownerWorkItem = value;
                FillFromDataelement();
            }
        }

        private void FillFromDataelement()
        {
            if (!AutoSetDEEnumData || ownerWorkItem == null || combo.DataSource != null)
                return;
            if (!(BoundProperty?.Attributes[typeof(DataelementAttribute)] is DataelementAttribute attribute))
                return;
            var inventory = ownerWorkItem.Services.Get<IDataelementManager>()?.GetProjectInventory(attribute.Inventory);
            var values = inventory?.GetDataelement<ISingleValueEnumerationDataelement>(attribute.Id)?.SingleValues;
            if (values == null)
                return;
            filling = true;
            try
            {
                combo.ValueMember = "InternalValue";
                combo.DisplayMember = "DisplayString";
                combo.DataSource = values;
            }
            finally
            {
                filling = false;
            }
            ValueBinding?.ReadValue();
        }

        private void ObserveList()
        {
            if (observedList != null)
                observedList.ListChanged -= OnListChanged;
            observedList = combo.DataSource as IBindingList;
            if (observedList != null)
                observedList.ListChanged += OnListChanged;
            UpdateNullText();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) => UpdateNullText();

        private void UpdateNullText()
        {
            bool show = NullConversion == NullConversionType.NullValueText && !string.IsNullOrEmpty(NullValueText) && combo.Items.Count == 0;
            nullLabel.Text = NullValueText;
            nullLabel.Bounds = combo.Bounds;
            nullLabel.Visible = show;
            if (show)
                nullLabel.BringToFront();
        }
    }
}
