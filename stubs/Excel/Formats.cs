// Stand-in for the Excel host: fill, font, borders and comments of cells (the classes behind Excel's interfaces).
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Only Color is kept; Excel's Interior also has ColorIndex, Pattern, ThemeColor and other
    /// properties.
    /// </summary>
    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        // Excel's colour number red + green * 256 + blue * 65536; white (16777215) for a cell without fill.
        public dynamic Color
        {
            get
            {
                var fill = range.First.Style.Fill;
                try
                {
                    var c = fill.BackgroundColor.Color;
                    return fill.PatternType == XLFillPatternValues.None ? 16777215d : c.R + c.G * 256d + c.B * 65536d;
                }
                catch (Exception)
                {
                    return 16777215d;
                }
            }
            set
            {
                int v = Convert.ToInt32(value);
                range.Format(s => Tuple.Create(s.Fill.BackgroundColor, s.Fill.PatternType),
                    (s, fill) => s.Fill.SetBackgroundColor(fill.Item1).Fill.SetPatternType(fill.Item2),
                    Tuple.Create(XLColor.FromArgb(v & 255, v >> 8 & 255, v >> 16 & 255), XLFillPatternValues.Solid));
            }
        }
    }

    /// <summary>
    /// Only Bold is kept; Excel's Font also has Name, Size, Italic, Color and more.
    /// </summary>
    public class FontClass : Font
    {
        private readonly Func<bool> getBold;
        private readonly Action<bool> setBold;

        internal FontClass(Func<bool> getBold, Action<bool> setBold)
        {
            this.getBold = getBold;
            this.setBold = setBold;
        }

        public object Bold
        {
            get => getBold();
            set => setBold(Convert.ToBoolean(value));
        }
    }

    public class CharactersClass : Characters
    {
        internal CharactersClass(Font font)
        {
            Font = font;
        }

        public Font Font { get; }
    }

    // The four edges of a range.
    public class BordersClass : Borders
    {
        private readonly Range range;

        internal BordersClass(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// Only the four outer edges are accepted and any other index throws; Excel's Borders also
        /// takes the diagonal and inside indexes.
        /// </summary>
        public Border this[XlBordersIndex Index] => Index >= XlBordersIndex.xlEdgeLeft && Index <= XlBordersIndex.xlEdgeRight
            ? new BorderClass(range, Index) : throw Xl.BadIndex();

        public IEnumerator GetEnumerator()
        {
            for (var i = XlBordersIndex.xlEdgeLeft; i <= XlBordersIndex.xlEdgeRight; i++) yield return this[i];
        }
    }

    public class BorderClass : Border
    {
        // Excel's XlLineStyle numbers and the ClosedXML styles they are kept as.
        private static readonly int[] ExcelStyles = { 1, -4115, 4, 5, -4118, -4119, 13, -4142 };
        private static readonly XLBorderStyleValues[] Styles =
        {
            XLBorderStyleValues.Thin, XLBorderStyleValues.Dashed, XLBorderStyleValues.DashDot, XLBorderStyleValues.DashDotDot,
            XLBorderStyleValues.Dotted, XLBorderStyleValues.Double, XLBorderStyleValues.SlantDashDot, XLBorderStyleValues.None
        };

        private readonly Range range;
        private readonly XlBordersIndex index;

        internal BorderClass(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        public object LineStyle
        {
            get
            {
                var border = range.First.Style.Border;
                var style = index == XlBordersIndex.xlEdgeLeft ? border.LeftBorder : index == XlBordersIndex.xlEdgeTop ? border.TopBorder
                    : index == XlBordersIndex.xlEdgeBottom ? border.BottomBorder : border.RightBorder;
                var i = Array.IndexOf(Styles, style);
                return i < 0 ? 1 : ExcelStyles[i];
            }
            set
            {
                var i = Array.IndexOf(ExcelStyles, Convert.ToInt32(value));
                var style = i < 0 ? XLBorderStyleValues.Thin : Styles[i];
                var x = range.Sheet.X;
                if (index == XlBordersIndex.xlEdgeLeft) x.Range(range.R1, range.C1, range.R2, range.C1).Style.Border.LeftBorder = style;
                else if (index == XlBordersIndex.xlEdgeTop) x.Range(range.R1, range.C1, range.R1, range.C2).Style.Border.TopBorder = style;
                else if (index == XlBordersIndex.xlEdgeBottom) x.Range(range.R2, range.C1, range.R2, range.C2).Style.Border.BottomBorder = style;
                else x.Range(range.R1, range.C2, range.R2, range.C2).Style.Border.RightBorder = style;
                range.Changed();
            }
        }
    }

    // A cell's comment; the size and place of its box are kept only while the object lives.
    public class CommentClass : Comment
    {
        private readonly Worksheet sheet;
        private readonly IXLCell cell;

        internal CommentClass(Worksheet sheet, IXLCell cell)
        {
            this.sheet = sheet;
            this.cell = cell;
            Shape = new Shape("Comment " + cell.Address, 4, new TextFrame(new FontClass(
                () => cell.GetComment().Any(t => t.Bold),
                bold => { foreach (var t in cell.GetComment()) t.Bold = bold; sheet.Parent.Changed(); })));
        }

        public Shape Shape { get; }

        // Without Text it only reads; without Start the text is replaced, with Start inserted (or overwritten) there.
        public string Text([Optional] object Text, [Optional] object Start, [Optional] object Overwrite)
        {
            var comment = cell.GetComment();
            var text = comment.Text;
            if (Xl.IsMissing(Text)) return text;
            var s = Text.ToString();
            if (Xl.IsMissing(Start))
            {
                text = s;
            }
            else
            {
                var i = Math.Min(Math.Max(Convert.ToInt32(Start) - 1, 0), text.Length);
                text = text.Substring(0, i) + s + text.Substring(Overwrite is true ? Math.Min(text.Length, i + s.Length) : i);
            }
            comment.ClearText();
            comment.AddText(text);
            sheet.Parent.Changed();
            return text;
        }

        public void Delete()
        {
            cell.Clear(XLClearOptions.Comments);
            sheet.Parent.Changed();
        }
    }
}
