// Part of the replacement of the application framework Torderel.Framework: enumerations and small types of the extended controls.
using System;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>Where the caption of a captioned control stands: above the input (default) or left of it.</summary>
    public enum CaptionAlignment { Above, Left, Top, North }

    public enum FormatType { None, Standard, Kontonummer, Numeric, Number, GeneralNumber, Date, Datum, Currency, WhereEnumeration }

    public enum NullConversionType { ConvertToNull, NullValueText }

    public enum DefaultImageType { Help, Add }

    public enum CalcFrequency { Default, Asynchronous }

    public enum AutoFitStyle { None, ExtendLastColumn }

    public enum AlphaNumericComparisonMode { Default }

    public enum ExtendedGroupBoxBorderStyle { Etched, Fixed3D, None }

    /// <summary>A value with the text shown for it (an item of an option set).</summary>
    public class ControlEntry
    {
        public ControlEntry(int value, string text)
        {
            Value = value;
            Text = text;
        }

        public int Value { get; }
        public string Text { get; }
        public override string ToString() => Text;
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
