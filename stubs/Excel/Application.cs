// Stand-in for the Excel host: one running Excel instance and its list of open workbooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private XlWindowState windowState = XlWindowState.xlNormal;
        internal int Created;

        public Application()
        {
            Workbooks = new Workbooks(this);
            WorksheetFunction = new WorksheetFunction();
            lock (Running) Running.Add(this);
        }

        // The Excel instances running in this process: what the system's table of running instances (read by
        // Marshal.GetActiveObject, which Mono lacks) would show a host or a user.
        public static readonly List<Application> Running = new List<Application>();

        public Workbooks Workbooks { get; }
        public WorksheetFunction WorksheetFunction { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public Worksheet ActiveSheet => ActiveWorkbook?.ActiveSheet;
        public Range Selection => ActiveSheet?.Selection;
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public string Caption { get; set; } = "Excel";
        public string Version => "16.0";

        // Excel gives "<printer> on <port>"; the stand-in prints nothing and has no printer chosen yet.
        public string ActivePrinter { get; set; } = "";

        // The stand-in has no main window.
        public int Hwnd => 0;

        public dynamic WindowState
        {
            get => windowState;
            set => windowState = (XlWindowState)Convert.ToInt32(value);
        }

        // No VBA: every macro call fails the way Excel's does when it cannot run the macro.
        public dynamic Run(object Macro, params object[] Args)
        {
            throw Xl.Error("Cannot run the macro '" + Macro + "'. The macro may not be available in this workbook or all macros may be disabled.");
        }

        // No dialog: the proposed name counts as confirmed; without one the dialog counts as cancelled (False).
        public dynamic GetSaveAsFilename([Optional] object InitialFilename, [Optional] object FileFilter,
            [Optional] object FilterIndex, [Optional] object Title, [Optional] object ButtonText)
        {
            return Xl.IsMissing(InitialFilename) ? (object)false : Path.GetFullPath(InitialFilename.ToString());
        }

        public void Quit()
        {
            foreach (var workbook in Workbooks.List.ToList())
            {
                workbook.Close(false);
            }
            lock (Running) Running.Remove(this);
        }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application application;
        internal readonly List<Workbook> List = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public int Count => List.Count;

        public Workbook this[object Index] => Index is string name
            ? List.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Xl.BadIndex()
            : Xl.At(List, Index);

        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();

        // Add() gives an empty workbook, Add(template) a new, unsaved workbook made from the template file.
        public Workbook Add([Optional] object Template)
        {
            var template = Xl.IsMissing(Template) ? null : Path.GetFullPath(Template.ToString());
            var name = (template == null ? "Book" : Path.GetFileNameWithoutExtension(template)) + ++application.Created;
            return Opened(new Workbook(application, template == null ? null : Load(template), name, null));
        }

        public Workbook Open(string Filename)
        {
            var file = Path.GetFullPath(Filename);
            var open = List.FirstOrDefault(w => string.Equals(w.Name, Path.GetFileName(file), StringComparison.OrdinalIgnoreCase));
            if (open != null)
            {
                if (!string.Equals(open.FullName, file, StringComparison.OrdinalIgnoreCase))
                {
                    throw Xl.Error("A document with the name '" + open.Name + "' is already open.");
                }
                open.Activate();
                return open;
            }
            return Opened(new Workbook(application, Load(file), Path.GetFileName(file), Path.GetDirectoryName(file)));
        }

        internal void Closed(Workbook workbook)
        {
            List.Remove(workbook);
            if (application.ActiveWorkbook == workbook)
            {
                application.ActiveWorkbook = List.LastOrDefault();
            }
        }

        private Workbook Opened(Workbook workbook)
        {
            List.Add(workbook);
            workbook.Activate();
            return workbook;
        }

        private static XLWorkbook Load(string file)
        {
            if (!File.Exists(file))
            {
                throw Xl.Error("Sorry, we couldn't find " + file + ".");
            }
            try
            {
                return new XLWorkbook(file);
            }
            catch (Exception e)
            {
                throw Xl.Error("Excel cannot open the file '" + Path.GetFileName(file) + "': " + e.Message);
            }
        }
    }
}
