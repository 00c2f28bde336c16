// Stand-in for the Excel host: the worksheet functions the code calls, over cell values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public class WorksheetFunction
    {
        internal WorksheetFunction()
        {
        }

        public double CountA(params object[] Args) => Values(Args).Count(v => v != null);

        /// <summary>
        /// Here and in Min only doubles count, so int or decimal arguments and error cells are
        /// skipped; Excel counts any number and fails on an error.
        /// </summary>
        public double Max(params object[] Args) => Values(Args).OfType<double>().DefaultIfEmpty(0).Max();

        public double Min(params object[] Args) => Values(Args).OfType<double>().DefaultIfEmpty(0).Min();

        // Criteria as in Excel: an optional =, <>, <, >, <= or >= and a number or a text (with * and ? for =, <>).
        public double CountIf(Range Arg1, object Arg2)
        {
            var m = Regex.Match(Convert.ToString(Arg2, CultureInfo.InvariantCulture) ?? "", "^(<=|>=|<>|<|>|=)?(.*)$", RegexOptions.Singleline);
            string op = m.Groups[1].Value, operand = m.Groups[2].Value;
            var isNumber = double.TryParse(operand, NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
            var pattern = new Regex("^" + Regex.Escape(operand).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            return Arg1.All().Select(c => Xl.Get(c, false)).Count(v =>
            {
                int cmp;
                if (isNumber)
                {
                    if (v is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed)) v = parsed;
                    if (!(v is double d)) return op == "<>";
                    cmp = d.CompareTo(number);
                }
                else
                {
                    // Booleans and errors never match here, though Excel counts them for TRUE or
                    // #N/A.
                    if (v != null && !(v is string)) return op == "<>";
                    if (op == "" || op == "=" || op == "<>") return pattern.IsMatch((string)v ?? "") != (op == "<>");
                    if (v == null) return false;
                    cmp = string.Compare((string)v, operand, StringComparison.OrdinalIgnoreCase);
                }
                return op == "<" ? cmp < 0 : op == ">" ? cmp > 0 : op == "<=" ? cmp <= 0 : op == ">=" ? cmp >= 0 : op == "<>" ? cmp != 0 : cmp == 0;
            });
        }

        // Cells of ranges as Value2 gives them (dates as numbers), other arguments as they are.
        private static IEnumerable<object> Values(object[] args) => args.Where(a => !Xl.IsMissing(a))
            .SelectMany(a => a is Range r ? r.All().Select(c => Xl.Get(c, false)) : new[] { a });
    }
}
