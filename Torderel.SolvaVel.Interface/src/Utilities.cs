using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Hilfsfunktionen für Zellwerte, Belegnummern und Blattnamen.
    /// </summary>
    public static class Utilities {
        /// <summary>
        /// A booking sheet is named after its month, "MM.yyyy" (older books also "MM yyyy" or "MM_yyyy").
        /// </summary>
        private static readonly Regex MonthSheetPattern = new Regex(@"^(\d{2})[.\s_](\d{4})$");

        /// <summary>
        /// Reads a date from a cell value: a date, an Excel serial number or a date text.
        /// DateTime.MinValue means the cell holds no date.
        /// </summary>
        public static DateTime GetDate(object value) {
            switch (value) {
                case DateTime date:
                    return date;
                case string text:
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var parsed)
                        || DateTime.TryParse(text, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out parsed) ? parsed : DateTime.MinValue;
                case IConvertible number when number.GetTypeCode() >= TypeCode.SByte && number.GetTypeCode() <= TypeCode.Decimal:
                    var serial = number.ToDouble(CultureInfo.InvariantCulture);
                    return serial >= 1 && serial < 2958466 ? DateTime.FromOADate(serial) : DateTime.MinValue;
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Counts the last number in a document number on by one and keeps its width, e.g.
        /// "RE-0099" gives "RE-0100" and "A9" gives "A10". A text without digits stays as it is.
        /// </summary>
        public static string AutoIncrement(string belegfeld) {
            var match = Regex.Match(belegfeld ?? string.Empty, @"\d+(?=\D*$)");
            if (!match.Success) {
                return belegfeld;
            }
            var digits = match.Value;
            var next = (decimal.Parse(digits, CultureInfo.InvariantCulture) + 1).ToString(CultureInfo.InvariantCulture).PadLeft(digits.Length, '0');
            return belegfeld.Substring(0, match.Index) + next + belegfeld.Substring(match.Index + digits.Length);
        }

        /// <summary>
        /// Checks that a Belegfeld holds only the characters allowed in the export (RegexConstants);
        /// corrected is the text with every other character replaced by "%".
        /// </summary>
        public static bool CheckBelegfeld(string belegfeld, out string corrected) {
            corrected = Regex.Replace(belegfeld ?? string.Empty, RegexConstants.BelegReplacePattern, "%");
            return string.IsNullOrEmpty(belegfeld) || Regex.IsMatch(belegfeld, RegexConstants.BelegPattern);
        }

        /// <summary>
        /// Month of a booking sheet named "MM.yyyy"; 0 for any other sheet.
        /// </summary>
        public static int GetMonthFromSheet(string sheetName) {
            var match = MonthSheetPattern.Match(sheetName ?? string.Empty);
            return match.Success ? int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Year of a booking sheet named "MM.yyyy"; 0 for any other sheet.
        /// </summary>
        public static int GetYearFromSheet(string sheetName) {
            var match = MonthSheetPattern.Match(sheetName ?? string.Empty);
            return match.Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : 0;
        }
    }
}
