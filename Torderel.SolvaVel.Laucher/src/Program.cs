/*
 * Sets the working directory to the executable's folder, runs a new Program, and shows any
 * escaping exception through ExceptionInfo under a fixed caption.
 */
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using System;
using System.Reflection;

namespace Torderel.SolvaVel.Laucher
{
    class Program : ShellApplication<UIWorkItem>
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Relative paths resolved later then point at the assembly's folder, not the
                // launch directory.
                System.IO.Directory.SetCurrentDirectory(
                    System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));

                new Program().Run();
            }
            catch (Exception error)
            {
                ExceptionInfo.ShowException("Kassen und Warenerfassung für Excel", error);
            }
        }
    }
}
