/*
 * Checks that Office can be used before the main work goes on. An empty Office version from the
 * environment service, or a 64-bit platform reported by an external lookup program, shows a
 * message and leaves Succesfully false. Otherwise Succesfully becomes true. Callers run the work
 * item and then read Succesfully.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
	[UsedImplicitly]
	internal sealed class CheckExcelWorkItem : UIWorkItem
	{
		private readonly IEnvironmentManager environmentManager;
		private readonly IEnvironmentService environmentService;
		private IMessageManager messageManager;

		public CheckExcelWorkItem([ServiceDependency]IEnvironmentService environmentService, [ServiceDependency]IEnvironmentManager environmentManager)
		{
			this.environmentService = environmentService;
			this.environmentManager = environmentManager;
		}

		/// <summary>
		/// Resolved from the services on first use and cached, so the lookup runs at most once per
		/// instance.
		/// </summary>
		private IMessageManager MessageManager => this.messageManager ?? (this.messageManager = this.Services.Get<IMessageManager>(true));

		public bool Succesfully { get; set; }

		protected override void OnRunStarted()
		{
			if (string.IsNullOrEmpty(this.environmentService.GetOfficeVersion()))
			{
				this.MessageManager.Show<MessageResult>("KB10062");
                Succesfully = false;
			    return;
			}

		    // Only an exit code of exactly 64 blocks the run; 32, or the 0 returned after a
		    // missing file or a failed start, lets it succeed.
		    if (CheckInstalledOfficePlatform() == 64)
		    {
                Succesfully = false;
		        MessageManager.Show<MessageResult>("KB10014");
		        return;
		    }

		    Succesfully = true;
		}

		/// <summary>
		/// Gibt die Installationsart (x64 oder x86) von MS-Office wieder
		/// 0 falls Office nicht installiert ist
		/// 64 falls x64 Installation vorhanden ist
		/// 32 falls x32 Installation vorhanden ist.
		/// </summary>
		/// <returns></returns>
		private int CheckInstalledOfficePlatform()
		{
			const string serviceContextId = "K0000133";
			// The lookup program is expected under the service folder of the component registered
			// as K0000133.
			string path = Path.Combine(this.environmentManager.GetComponent(serviceContextId).ProgPath, "service\\Torderel.Bop.Tools.OfficeVersionLookup.exe");
			try
			{
				var startInfo = new ProcessStartInfo(path, "/platform") {WindowStyle = ProcessWindowStyle.Hidden};
				using (var officePlatformProcess = new Process())
				{
					officePlatformProcess.StartInfo = startInfo;
					if (officePlatformProcess.Start())
					{
						officePlatformProcess.WaitForExit();
						// The exit code of the program is the platform number itself. WaitForExit
						// blocks the calling thread until the program ends.
						return officePlatformProcess.ExitCode;
					}
				}
			}
			catch (FileNotFoundException)
			{
				return 0;
			}
			catch (Win32Exception)
			{
				return 0;
			}
			// Reached when Start returns false without throwing, so that case also reports 0.
			return 0;
		}
	}
}
