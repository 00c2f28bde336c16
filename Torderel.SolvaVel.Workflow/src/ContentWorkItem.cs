/*
 * Drives the main frame. OnRunStarted sets the shell title, updates presentations and runs the
 * start launcher, then runs the Excel check and the disabled-element check as child work items
 * before activating. Menu actions bound through ActionTarget each start a child work item: a
 * new-entry wizard whose result feeds an INeuanlage work item, the log view, the management
 * window, or a browse step routed to the single MandantWorkItem. On activation the item
 * republishes the action context event with itself as the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Workflow.Neuanlage;

namespace Torderel.SolvaVel.Workflow
{
	[ActionContext("MainFrame")]
	public sealed class ContentWorkItem : UIWorkItem
	{
		private readonly IEnvironmentManager environmentManager;
		private readonly IShellWorkItem shellWorkItem;
        private MandantWorkItem mandant;

	    public ContentWorkItem([ServiceDependency]IShellWorkItem shellWorkItem, [ServiceDependency]IEnvironmentManager environmentManager)
		{
			this.shellWorkItem = shellWorkItem;
			this.environmentManager = environmentManager;
		}
        
        /// <summary>
        /// Only a non-null lookup is cached. A null result leaves the field empty, so the next
        /// access searches again and can find a MandantWorkItem created later.
        /// </summary>
        private MandantWorkItem Mandant
        {
            get { return mandant??(mandant = GetMandant()); }
        }

        [UsedImplicitly]
		[ActionTarget("Main.Neuanlage")]
		public void Neuanlage()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (var item = this.WorkItems.AddNew<NeuanlageWizardWorkItem>())
				{
					item.Start(null);
					// Only a completed wizard goes on. A cancelled or failed wizard is just
					// disposed, and the shell stays open.
					if (item.Succesfully)
					{
						Stammdaten newStammdaten = item.Item;
						// The INeuanlage implementation is looked up through the work item manager
						// rather than created by type. If none is found, a SolvaVelException is
						// thrown.
						var neuanlage = this.Services.Get<IWorkItemManager>(true).GetWorkItem(this, typeof(INeuanlage)) as INeuanlage;
						if (neuanlage == null)
						{
							throw new SolvaVelException("Konnte Neuanlage nicht starten!");
						}

						// The master data is set before Run so that the run starts with the new
						// data.
						neuanlage.NeuanlageStammdaten = newStammdaten;
						((UIWorkItem)neuanlage).Run();

						// Shows KB10016 on success and KB10019 otherwise, passing the error as the
						// message argument. The shell then closes in both cases.
						this.Services.Get<IMessageManager>(true).Show<MessageResult>(neuanlage.Success ? "KB10016" : "KB10019", neuanlage.Error);
						this.Services.Get<IPresentationManager>(true).CloseShell(this.shellWorkItem.Shell);
					}
				}
			}
		}

		[UsedImplicitly]
		[ActionTarget("Settings.Protokoll")]
		public void ProtokollAnzeigen()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (var item = this.WorkItems.AddNew<ProtokollWorkItem>())
				{
					item.Run();
				}
			}
		}

        [UsedImplicitly]
        [ActionTarget("Main.RwDaten")]
        public void RwMandantenBrowsing()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Without a MandantWorkItem yet, one is started on empty master data, so the chosen
                // client's data has a view to go to.
                if (Mandant == null)
                {
                    State["Stammdaten"] = new Stammdaten();
                    WorkItems.AddNew<MandantWorkItem>().Run();
                }
                // When a MandantWorkItem was added just above, this access finds it through
                // GetMandant, because the earlier null result was not cached.
                Mandant.RwMandantenBrowsing();
            }
        }

        [EventPublication("topic://IActionManager/ActivateActionContext")]
        [UsedImplicitly]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        [UsedImplicitly]
		[ActionTarget("Main.Verwaltung")]
		public void Verwaltung()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (var item = this.WorkItems.AddNew<OpenVerwaltungWorkItem>())
				{
					item.Run();
					// The shell closes only when the management item sets ReturnValue to true.
					if (item.ReturnValue)
					{
						Services.Get<IPresentationManager>(true).CloseShell(this.shellWorkItem.Shell);
					}
				}
			}
		}

		private MandantWorkItem GetMandant()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				ICollection<MandantWorkItem> foundItems = WorkItems.FindByType<MandantWorkItem>();
				// Both zero and several matches give null. For example, two MandantWorkItems found
				// yields null, not the first one.
				return foundItems.Count != 1 ? null : foundItems.ElementAt(0);
			}
		}

		private void CheckDisabledElements()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (var item = WorkItems.AddNew<CheckDisabledElementsWorkItem>())
				{
					item.Run();
				}
			   
			}
		}
       
        protected override void OnActivated()
        {
            base.OnActivated();
            // The event is raised after the base activation, with this item as the context. The
            // null-conditional call covers the case where no subscriber is attached.
            ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this));
        }

        protected override void OnRunStarted()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				IShellWorkspace shellWorkspace = this.shellWorkItem.Shell;
				// The title comes from the name and version of the current application component.
				shellWorkspace.Title = this.environmentManager.CurrentApplicationComponent.NameWithVersion;
				IPresentationManager presentationManager = Services.Get<IPresentationManager>(true);
				presentationManager.UpdatePresentations();

			    var item = this.WorkItems.AddNew<StartLauncherWorkitem>();
				item.Run();

			    // A failed Excel check closes the shell, but the method still goes on to check
			    // disabled elements and to activate.
			    if (!this.CheckExcel())
			    {
			        presentationManager.CloseShell(shellWorkspace);
			    }
			    this.CheckDisabledElements();

                Activate();
            }
		}

		private bool CheckExcel()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (CheckExcelWorkItem item = this.WorkItems.AddNew<CheckExcelWorkItem>())
				{
					item.Run();
					return item.Succesfully;
				}
			}
		}
	}
}
