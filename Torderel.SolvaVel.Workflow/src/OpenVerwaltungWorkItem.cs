/*
 * Starts the Verwaltung executable from the program path of the current application component and
 * reports through ReturnValue whether a start was made.
 */
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Workflow
{
    public partial class OpenVerwaltungWorkItem : UIWorkItem
    {
        private readonly IEnvironmentManager environmentManager;
        internal bool ReturnValue { get; set; }

        public OpenVerwaltungWorkItem([ServiceDependency] IEnvironmentManager environmentManager)
        {
            this.environmentManager = environmentManager;
        }
        protected override void OnRunStarted()
        {
            if (IsVerwaltungLoaded())
            {
                ReturnValue = true;
                return;
            }
            var path = Path.Combine(environmentManager.CurrentApplicationComponent.ProgPath, "Torderel.SolvaVel.Verwaltung.exe");
            // When the file is missing nothing is started and ReturnValue keeps its previous
            // value.
            if (File.Exists(path))
            {
                var processStartInfo = new ProcessStartInfo(path);
                try
                {
                    // ReturnValue becomes true as soon as Process.Start returns, without waiting
                    // for the started program.
                    Process.Start(processStartInfo);
                    ReturnValue = true;
                }
                catch (System.InvalidOperationException ex)
                {
                    // Only these two start failures are caught: each is logged, shown to the user
                    // and sets ReturnValue to false, while other exceptions leave this method.
                    Tracer.Error("SolvaVel", ex.Message);
                    ShowMessages(ex.Message);
                    ReturnValue = false;
                }
                catch (Win32Exception ex)
                {
                    Tracer.Error("SolvaVel", ex.Message);
                    ShowMessages(ex.Message);
                    ReturnValue = false;
                }
            }
        }
        private bool IsVerwaltungLoaded()
        {
            return false;
        }
    }
}
