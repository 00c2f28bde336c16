/*
 * Makes sure the log file exists and then opens it in the program the operating system associates
 * with it.
 */
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using System.IO;

namespace Torderel.SolvaVel.Workflow
{
    public class ProtokollWorkItem : UIWorkItem
    {
        protected override void OnRunStarted()
        {
            IEnvironmentService envservice = Services.Get<IEnvironmentService>(true);
            string logfile = envservice.GetLogFilePath();
            // An empty file is created first so that the shell has an existing file to open.
            if (!File.Exists(logfile))
            {
                // The using block disposes the stream right away, so the new file is not left
                // locked while the viewer opens it.
                using (File.Create(logfile))
                {
                }
            }
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(logfile) { Verb = "open" });
        }
    }
}
