// Example: Excel's part in the jobs the workbooks' macros start. It opens a workbook in the Excel stand-in, calls one
// method of a COM class of Torderel.SolvaVel.Server the way the macro does, prints what the method returns and saves the workbooks.
//
//   ExcelHost <workbook> <Class.Method> [argument ...]
//
// An argument "sheet:<name>" is that worksheet of the workbook, made the active one (the user runs the macro from it),
// "range:<sheet>!<address>" a range of it, "workbook" the workbook itself; any other argument is converted to the
// method's parameter type (number, True/False, text).
// Example: ExcelHost Kasse.xlsm KWEBuchen.Buchen sheet:01.2025 13 False
//
//   ExcelHost <program.exe>
//
// runs a program of the product (the launcher) beside this Excel; a book its Neuanlage left open is then saved with
// the book's own Speichern (KWEDokument.Speichern), as the user does with its button.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 1 && args[0].EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
        {
            // The program picks its content by its entry assembly: it runs in an application domain of its own.
            AppDomain program = AppDomain.CreateDomain(System.IO.Path.GetFileNameWithoutExtension(args[0]), null, AppDomain.CurrentDomain.SetupInformation);
            program.ExecuteAssembly(System.IO.Path.GetFullPath(args[0]));
            program.DoCallBack(SaveNewBooks);
            return 0;
        }
        if (args.Length < 2)
        {
            Console.Error.WriteLine("ExcelHost <workbook> <Class.Method> [argument ...]");
            return 2;
        }
        var excel = new Application();
        Workbook workbook = excel.Workbooks.Open(System.IO.Path.GetFullPath(args[0]));
        string[] name = args[1].Split('.');
        Type type = typeof(Torderel.SolvaVel.Server.Connector).Assembly.GetType("Torderel.SolvaVel.Server." + name[0], true);
        string[] values = args.Skip(2).ToArray();
        MethodInfo method = type.GetMethods().First(m => m.Name == name[1] && m.GetParameters().Length == values.Length);
        object[] arguments = method.GetParameters().Select((p, i) => Argument(workbook, values[i], p.ParameterType)).ToArray();
        object com = Activator.CreateInstance(type);
        // As the macro does before calling KWEDokument or KWEBericht: it hands over its workbook and Excel.
        type.GetProperty("XlWorkbook")?.SetValue(com, workbook);
        type.GetProperty("XlApplication")?.SetValue(com, excel);
        try
        {
            object result = method.Invoke(com, arguments);
            Console.WriteLine("{0} = {1}", args[1], method.ReturnType == typeof(void) ? "(void)" : result);
            foreach (ParameterInfo parameter in method.GetParameters().Where(p => p.IsOut))
                Console.WriteLine("{0} = {1}", parameter.Name, arguments[parameter.Position]);
            if (type.GetProperty("LastError") != null)
                Console.WriteLine("LastError = {0}", type.GetProperty("LastError").GetValue(com));
        }
        finally
        {
            (com as IDisposable)?.Dispose();
        }
        // As the user would in Excel: save the workbook, and the new ones the job opened, beside it.
        foreach (Workbook open in OpenWorkbooks())
        {
            if (open != workbook && string.IsNullOrEmpty(open.Path))
                open.SaveAs(System.IO.Path.Combine(workbook.Path, open.Name + ".xlsm"), XlFileFormat.xlOpenXMLWorkbookMacroEnabled);
            else
                open.Save();
            Console.WriteLine("saved: {0}", open.FullName);
        }
        QuitAll();
        return 0;
    }

    private static void SaveNewBooks()
    {
        foreach (Workbook open in OpenWorkbooks())
        {
            var dokument = new Torderel.SolvaVel.Server.KWEDokument { XlWorkbook = open };
            Console.WriteLine("KWEDokument.Speichern = {0}: {1} {2}", dokument.Speichern(false), open.FullName, dokument.LastError);
        }
        QuitAll();
    }

    // The workbooks open in the Excel instances, those the job opened among them.
    private static System.Collections.Generic.List<Workbook> OpenWorkbooks() =>
        Application.Running.ToList().SelectMany(a => a.Workbooks.Cast<Workbook>()).ToList();

    private static void QuitAll()
    {
        foreach (Application running in Application.Running.ToList())
            running.Quit();
    }

    private static object Argument(Workbook workbook, string value, Type type)
    {
        if (value == "workbook")
            return workbook;
        if (value.StartsWith("sheet:"))
        {
            Worksheet sheet = workbook.Worksheets[value.Substring(6)];
            sheet.Activate();
            return sheet;
        }
        if (value.StartsWith("range:"))
        {
            string[] parts = value.Substring(6).Split('!');
            return ((Worksheet)workbook.Worksheets[parts[0]]).Range[parts[1]];
        }
        Type target = type.IsByRef ? type.GetElementType() : type;
        return target == typeof(object) ? value : Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
    }
}
