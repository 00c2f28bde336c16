// Example: does the Office extension host's part for the extension of Torderel.SolvaVel.GoalExtension. It creates the host's context with a
// document (and, given a workbook, the Excel stand-in with that workbook open as the application's native instance),
// connects the extension, calls Execute with the id and arguments from the command line, prints the return code and
// the document's metadata, and saves the workbook and the new ones the job opened.
//   OfficeExtensionHost <id> [<workbook>] [<key> <value> ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using TORDEREL.Framework.Interop.Office.Goal;
using TORDEREL.Framework.Interop.Office.Goal.MSOTypes;
using Torderel.SolvaVel.GoalExtension;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out int id))
        {
            Console.Error.WriteLine("OfficeExtensionHost <id> [<workbook>] [<key> <value> ...]");
            return 2;
        }
        // A workbook opened from a file counts as a document that was saved before.
        string file = args.Length > 1 && File.Exists(args[1]) ? Path.GetFullPath(args[1]) : null;
        var excel = new Application();
        Workbook workbook = file == null ? null : excel.Workbooks.Open(file);
        var document = new OfficeDocument { WasEverSaved = file != null };
        var context = new OfficeContext { CalcApplication = new ExcelApplication(excel) { ActiveDocument = document } };

        var extension = new Extension();
        extension.Connect(context, ExtensionExecuteMode.Startup);
        int result = extension.Execute(id, args.Skip(file == null ? 1 : 2).ToArray());
        Console.WriteLine("Execute({0}) = {1}", id, result);
        foreach (var entry in (IEnumerable<KeyValuePair<string, string>>)document.MetaData)
            Console.WriteLine("  {0} = {1}", entry.Key, entry.Value);

        if (workbook != null)
        {
            // As the user would in Excel: save the workbook, and the new ones the job opened (the updated book), beside it.
            foreach (Workbook open in Application.Running.ToList().SelectMany(a => a.Workbooks.Cast<Workbook>()).ToList())
            {
                if (open != workbook && string.IsNullOrEmpty(open.Path))
                    open.SaveAs(Path.Combine(workbook.Path, open.Name + ".xlsm"), XlFileFormat.xlOpenXMLWorkbookMacroEnabled);
                else
                    open.Save();
                Console.WriteLine("Gespeichert: {0}", open.FullName);
            }
        }
        extension.Disconnect();
        return result;
    }
}
