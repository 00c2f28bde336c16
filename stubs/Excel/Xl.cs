// Stand-in for the Excel host: Excel's errors, indexes and cell values as the object model hands them out and takes them in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal static class Xl
    {
        // In ClosedXML's XLError order, with Excel's numbers (Value gives an error as 0x800A0000 + number).
        private static readonly string[] ErrorTexts = { "#NULL!", "#DIV/0!", "#VALUE!", "#REF!", "#NAME?", "#NUM!", "#N/A" };
        private static readonly int[] ErrorNumbers = { 2000, 2007, 2015, 2023, 2029, 2036, 2042 };
        private static readonly string[] DateFormats = { "M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss" };

        internal static bool IsMissing(object value) => value == null || value is Missing;

        internal static bool Is(object value, int number) => !IsMissing(value) && Convert.ToInt32(value) == number;

        // Excel's run-time error 1004, which it raises for most failing calls.
        internal static COMException Error(string message) => new COMException(message, unchecked((int)0x800A03EC));

        internal static COMException BadIndex() => new COMException("Invalid index.", unchecked((int)0x8002000B));

        internal static T At<T>(IList<T> list, object index)
        {
            int i = Convert.ToInt32(index);
            if (i < 1 || i > list.Count) throw BadIndex();
            return list[i - 1];
        }

        internal static int ColumnNumber(string letters)
        {
            try
            {
                return XLHelper.GetColumnNumberFromLetter(letters);
            }
            catch (ArgumentException)
            {
                throw new COMException("Type mismatch.", unchecked((int)0x80020005));
            }
        }

        // Range.Value (dates as DateTime, amounts in a currency format as Currency, i.e. decimal) or Range.Value2 (both as
        // doubles); a formula gives its result.
        internal static object Get(IXLCell cell, bool value)
        {
            XLCellValue v;
            try
            {
                v = cell.Value;
            }
            catch (Exception)
            {
                v = cell.CachedValue;
            }
            switch (v.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Text: return v.GetText();
                case XLDataType.Error: return unchecked((int)0x800A0000) + ErrorNumbers[(int)v.GetError()];
                case XLDataType.DateTime: return value ? (object)v.GetDateTime() : v.GetDateTime().ToOADate();
                case XLDataType.TimeSpan: return v.GetTimeSpan().TotalDays;
                default: return value && IsDateFormat(cell) ? (object)DateTime.FromOADate(v.GetNumber())
                    : value && IsCurrencyFormat(cell) ? (object)decimal.Round((decimal)v.GetNumber(), 4) : v.GetNumber();
            }
        }

        // Range.Formula: the formula, or the constant as Excel writes it (numbers and dates in en-US form).
        internal static string FormulaOf(IXLCell cell, bool r1c1)
        {
            if (cell.HasFormula) return "=" + (r1c1 ? cell.FormulaR1C1 : cell.FormulaA1);
            var v = cell.CachedValue;
            switch (v.Type)
            {
                case XLDataType.Blank: return "";
                case XLDataType.Boolean: return v.GetBoolean() ? "TRUE" : "FALSE";
                case XLDataType.Text: return v.GetText();
                case XLDataType.Error: return ErrorTexts[(int)v.GetError()];
                case XLDataType.DateTime:
                    var d = v.GetDateTime();
                    return d.ToString(d.TimeOfDay == TimeSpan.Zero ? DateFormats[0] : DateFormats[2], CultureInfo.InvariantCulture);
                case XLDataType.TimeSpan: return v.GetTimeSpan().TotalDays.ToString("R", CultureInfo.InvariantCulture);
                default: return v.GetNumber().ToString("R", CultureInfo.InvariantCulture);
            }
        }

        // Text starting with "=" becomes a formula; other text is taken as Excel takes an entry.
        internal static void Put(IXLCell cell, object value, bool r1c1)
        {
            if (value is string s && s.Length > 1 && s[0] == '=')
            {
                if (r1c1) cell.FormulaR1C1 = s.Substring(1); else cell.FormulaA1 = s.Substring(1);
                return;
            }
            cell.Value = value is string text ? Parse(text, cell)
                : IsMissing(value) || value is DBNull ? Blank.Value
                : XLCellValue.FromObject(value, CultureInfo.InvariantCulture);
        }

        // Numbers, en-US dates, TRUE/FALSE and error values are converted unless the cell is formatted as text ("@").
        private static XLCellValue Parse(string s, IXLCell cell)
        {
            var t = s.Trim();
            if (s.Length == 0) return Blank.Value;
            if (cell.Style.NumberFormat.NumberFormatId == 49 || cell.Style.NumberFormat.Format == "@") return s;
            if (Regex.IsMatch(t, @"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?$")) return double.Parse(t, CultureInfo.InvariantCulture);
            if (DateTime.TryParseExact(t, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return date;
            if (bool.TryParse(t, out var b)) return b;
            var error = Array.IndexOf(ErrorTexts, t.ToUpperInvariant());
            return error >= 0 ? (XLCellValue)(XLError)error : s;
        }

        // Excel's currency formats: the built-in ones (5-8) and any that show a currency sign ([$-407] is a locale, no sign).
        private static bool IsCurrencyFormat(IXLCell cell)
        {
            var format = cell.Style.NumberFormat;
            return format.NumberFormatId >= 5 && format.NumberFormatId <= 8
                || !string.IsNullOrEmpty(format.Format) && format.Format.Replace("[$-", "[").IndexOfAny(new[] { '€', '$', '£', '¥' }) >= 0;
        }

        private static bool IsDateFormat(IXLCell cell)
        {
            var format = cell.Style.NumberFormat;
            var id = format.NumberFormatId;
            return id >= 14 && id <= 22 || id >= 45 && id <= 47
                || !string.IsNullOrEmpty(format.Format) && new ExcelNumberFormat.NumberFormat(format.Format).IsDateTimeFormat;
        }
    }
}
