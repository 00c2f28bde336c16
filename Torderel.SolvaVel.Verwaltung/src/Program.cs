/*
 * Starts the management shell as a single running instance. Main first moves the working directory
 * to the executable's folder, then claims a named mutex. If another process already holds it, that
 * process's window is brought to the front by its title instead of a second run starting. Any
 * exception thrown during startup or Run is shown through ExceptionInfo.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Verwaltung
{
    internal sealed class Program : ShellApplication<UIWorkItem>
    {
        private const int SW_SHOWNORMAL = 1;

        /// <summary>Holt das Fenster mit dem angegebenen <paramref name="windowName"/> in den Vordergrund.</summary>
        /// <param name="windowName">Der Titel des zu aktivierenden Fensters.</param>
        private static void ShowToFront(string windowName)
        {
            // A null class name matches by window title only; if no window has exactly this title,
            // hWnd is zero and the next two calls find no window.
            IntPtr hWnd = NativeMethods.FindWindow(null, windowName);
            NativeMethods.ShowWindow(hWnd, SW_SHOWNORMAL);
            NativeMethods.SetForegroundWindow(hWnd);
        }

        /// <summary>Entrypoint</summary>
        [STAThread]
        private static void Main()
        {
            // Pins relative paths to the program folder, whatever folder it was launched from.
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (directoryName != null)
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                Directory.SetCurrentDirectory(directoryName);
            }
            try
            {
                bool createdNew;
                // The using keeps the mutex held for all of Run and releases its name when the
                // application ends.
                using (new Mutex(true, "Torderel.SolvaVel.Verwaltung", out createdNew))
                {
                    if (createdNew == false)
                    {
                        // This title must match the running instance's main window title exactly,
                        // or nothing is activated.
                        ShowToFront("Kassen- und Warenerfassung - Verwaltung");
                    }
                    else
                    {
                        new Program().Run();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionInfo.ShowException("Kassen und Warenerfassung für Excel", e);
            }
        }
    }
}
