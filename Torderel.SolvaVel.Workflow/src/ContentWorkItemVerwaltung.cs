/*
 * Drives the management window. OnRunStarted titles the shell, stores the data paths in State and
 * shows the Verwaltung view. The ActionTarget methods then act on the file list found in State
 * under SelectedDatei. Delete sends the selected files to the recycle service unless Excel has
 * them open. Open opens them through the Excel access service, Verwalten edits the paths and
 * reloads them, and Uebernahme hands the files to a transfer work item. Open and Uebernahme end by
 * running the File.Exit action on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
	[ActionContext("MainFrame")]
	internal sealed class ContentWorkItemVerwaltung : UIWorkItem
	{
		private readonly IShellWorkItem shellWorkItem;
		private IMessageManager messageManager;

		[InjectionConstructor]
		public ContentWorkItemVerwaltung([ServiceDependency] IShellWorkItem shellWorkItem)
		{
			this.shellWorkItem = shellWorkItem;
		}

		[EventPublication("topic://IActionManager/ActivateActionContext")]
		[UsedImplicitly]
		public event EventHandler<ActionContextEventArgs> ActivateActionContext;

		/// <summary>
		/// Resolved from the services on first access and then reused.
		/// </summary>
		public IMessageManager MessageManager => this.messageManager ?? (this.messageManager = this.Services.Get<IMessageManager>(true));

		[UsedImplicitly]
		[ActionTarget("Verwaltung.Delete")]
		public void OnFileDelete()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				// A missing entry, or one of any type other than List<Datei>, gives null and shows
				// KB10061 instead.
				var selectedFiles = this.State["SelectedDatei"] as List<Datei>;
				if (selectedFiles == null)
				{
					this.MessageManager.Show<MessageResult>("KB10061");
					return;
				}

				// The argument picks the singular or plural word. Answering No stops before
				// anything is deleted.
				if (this.MessageManager.Show<MessageResult>("KB10060", selectedFiles.Count == 1 ? "Datei" : "Dateien") == MessageResult.No)
				{
					return;
				}

				// If the service returns anything other than a List<OpenWorkbook>, the cast yields
				// null and no file is treated as open.
				var openWorkbooks = this.Services.Get<IExcelAccessService>(true).ReadOpenWorkbooksList() as List<OpenWorkbook>;
				int noDeleteCounter = 0;

				var recycleService = Services.Get<IRecycleService>(true);
				foreach (Datei datei in selectedFiles)
				{
					// A file is matched to an open workbook by exact string equality of its path
					// with the workbook's file name.
					if (openWorkbooks != null && openWorkbooks.Exists(item => item.Filename == datei.FilePath))
					{
						noDeleteCounter++;
						continue;
					}
					try
					{
						recycleService.Recyle(datei.FilePath);
					}
					catch (OperationCanceledException)
					{
						// A cancelled recycle counts as not deleted. Other exceptions leave the
						// method.
						noDeleteCounter++;
					}
				}
				// The view reads the chosen path's books anew.
				this.State["GeloeschteDateien"] = selectedFiles;

				if (noDeleteCounter <= 0) return;
				// The count picks the wording: for example, 3 skipped files get the plural forms,
				// and 1 gets the singular ones.
				if (noDeleteCounter > 1)
				{
					this.MessageManager.Show<MessageResult>("KB10012", "Dateien können", "sind");
				}
				else
				{
					this.MessageManager.Show<MessageResult>("KB10012", "Datei kann", "ist");
				}
			}
		}

		[UsedImplicitly]
		[ActionTarget("Verwaltung.Open")]
		public void OnFileOpen()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				// With no selection, Open returns silently, unlike Delete, which shows a message.
				var selectedFiles = this.State["SelectedDatei"] as List<Datei>;
				if (selectedFiles == null)
				{
					return;
				}

				var excelaccessService = this.Services.Get<IExcelAccessService>(true);
				bool bFinish = false;
				// Open is called inside the loop, so each file is opened just before its
				// result is checked and released.
				foreach (Datei datei in selectedFiles)
				{
					dynamic worksheet = null;
					try
					{
						worksheet = excelaccessService.Open(datei, this, false, true);
						if (worksheet != null)
						{
							bFinish = true;
						}
					}
					catch (COMException coe)
					{
						// A COM error whose message contains 0x80010001 is passed over without a
						// message. Any other COM or Win32 error shows KB10084, and the loop goes
						// on with the next file.
						if (!coe.Message.Contains("0x80010001"))
						{
							this.MessageManager.Show<MessageResult>("KB10084", coe.Message);
						}
					}
					catch (Win32Exception e)
					{
						this.MessageManager.Show<MessageResult>("KB10084", e.Message);
					}
					finally
					{
						// Release is called for every file, including one whose Open threw and
						// left worksheet null.
						excelaccessService.Release(worksheet);
					}
				}

				// One successful open among several files is enough to exit.
				if (bFinish)
				{
					Exit();
				}
			}
		}

		[UsedImplicitly]
		[ActionTarget("Verwaltung.Verwalten")]
		public void OnVerwalten()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (var item = this.WorkItems.AddNew<PfadverwaltungWorkItem>())
				{
					item.Run();
				}

				// The paths are read again after the path dialog so State holds any changes made
				// there.
				var datenPfade = this.Services.Get<IEnvironmentService>(true).ReadPfade();
				this.State["Datenpfade"] = datenPfade;
			}
		}

		[UsedImplicitly]
		[ActionTarget("Verwaltung.Uebernahme")]
		public void OnVerwaltungUebernahme()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				var selectedFiles = this.State["SelectedDatei"] as List<Datei>;
				// With no selection, nothing happens.
				if (selectedFiles == null) return;
				var item = this.WorkItems.AddNew<UebernahmeWorkItem>();
				item.Files = selectedFiles;
				item.Run();
				// Only a reported Success triggers Exit; otherwise the management window stays
				// open.
				if (item.Success)
				{
					Exit();
				}
			}
		}
		protected override void OnActivated()
		{
			base.OnActivated();
			ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this));
		}
		protected override void OnRunStarted()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				var shellWorkspace = this.shellWorkItem.Shell;
				shellWorkspace.Title = "Kassen- und Warenerfassung - Verwaltung";

				var datenPfade = this.Services.Get<IEnvironmentService>(true).ReadPfade();
				this.State["Datenpfade"] = datenPfade;

				// The view is created from its type name with this work item passed in, and it is
				// then shown in the shell before activation.
				var smartPart = this.Services.Get<ISmartPartManager>(true).AddNewSmartPart("Verwaltung", "Torderel.SolvaVel.Presentation.VerwaltungView", this);
				shellWorkspace.Show(smartPart);
				Activate();
			}
		}

		private void Exit()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				// Closing goes through the File.Exit action. If no such action is found, nothing
				// happens.
				var action = Services.Get<IActionManager>(true).GetAction("File.Exit");
				action?.Execute();
			}
		}
	}
}
