// Stand-in for the Excel host: the defined names of a workbook, of the workbook itself and of its sheets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Names : IEnumerable
    {
        private readonly Workbook workbook;

        internal Names(Workbook workbook)
        {
            this.workbook = workbook;
        }

        private List<Name> All => workbook.X.DefinedNames.Select(n => (Name)new NameClass(workbook, n, null))
            .Concat(workbook.List.SelectMany(s => s.X.DefinedNames.Select(n => new NameClass(workbook, n, s)))).ToList();

        public int Count => All.Count;

        public Name this[object Index] => Index is string name
            ? All.FirstOrDefault(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Xl.BadIndex()
            : Xl.At(All, Index);

        public IEnumerator GetEnumerator() => All.GetEnumerator();

        // A Name "Sheet!name" belongs to that sheet, any other to the workbook.
        public Name Add([Optional] object Name, [Optional] object RefersTo)
        {
            var name = Name.ToString();
            var bang = name.LastIndexOf('!');
            var sheet = bang < 0 ? null : workbook.Sheets[name.Substring(0, bang).Trim('\'')];
            var names = sheet == null ? workbook.X.DefinedNames : sheet.X.DefinedNames;
            var added = names.Add(name.Substring(bang + 1), RefersTo.ToString().TrimStart('='));
            workbook.Changed();
            return new NameClass(workbook, added, sheet);
        }
    }

    public class NameClass : Name
    {
        private readonly Workbook workbook;
        private readonly IXLDefinedName name;
        private readonly Worksheet sheet;

        internal NameClass(Workbook workbook, IXLDefinedName name, Worksheet sheet)
        {
            this.workbook = workbook;
            this.name = name;
            this.sheet = sheet;
        }

        public string _Default => "=" + name.RefersTo;

        // A sheet's name reads "Sheet!name", quoted as Excel quotes sheet names ('01.2024'!name).
        public string Name
        {
            get => sheet == null ? name.Name
                : (Regex.IsMatch(sheet.Name, @"^[\p{L}_][\p{L}\d_.]*$") ? sheet.Name : "'" + sheet.Name + "'") + "!" + name.Name;
            set { name.Name = value.Substring(value.LastIndexOf('!') + 1); workbook.Changed(); }
        }

        public object RefersTo
        {
            get => "=" + name.RefersTo;
            set { name.RefersTo = value.ToString().TrimStart('='); workbook.Changed(); }
        }

        // The stand-in's formulas are in en-US form, whatever the locale.
        public object RefersToLocal
        {
            get => RefersTo;
            set => RefersTo = value;
        }

        public Range RefersToRange
        {
            get
            {
                var target = name.Ranges.FirstOrDefault() ?? throw Xl.Error("Application-defined or object-defined error.");
                return workbook.Wrap(target.Worksheet).Of(target);
            }
        }

        public void Delete()
        {
            name.Delete();
            workbook.Changed();
        }
    }
}
