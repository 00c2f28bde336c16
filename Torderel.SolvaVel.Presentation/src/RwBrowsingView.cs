using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.SolvaVel.Interface;


namespace Torderel.SolvaVel.Presentation
{
	[TypeOptimizer]
	[SmartPart("Torderel.SolvaVel.Presentation.RwBrowsingView")]
	[ActionContext("View")]
	public partial class RwBrowsingView : UserControl, ISmartPartInfoProvider
	{
		private readonly UIWorkItem workItem; //!< The work item
		private readonly IActionManager actionManager; //!< The action manager

		private IListBrowserSmartPart listBrowser;
		private FilterJahr actFilter;
		private ExtendedGrid extendedGrid;
		#region C'tors

		/// <summary>
		/// Initializes a new instance of the <see cref="RwBrowsingView"/> class.
		/// </summary>
		/// <param name="workItem">The work item.</param>
		/// <param name="actionManager">The action manager.</param>
		public RwBrowsingView( [ServiceDependency] UIWorkItem workItem , [ServiceDependency] IActionManager actionManager )
		{
			this.workItem = workItem;
			this.actionManager = actionManager;
			// Designer components such as presentationProvider1 exist only after
			// InitializeComponent, so the owner work item has to be set after it.
			InitializeComponent();
			presentationProvider1.OwnerWorkItem = workItem;
			// The filter starts as all years, so the all-years menu entry is the one shown as
			// checked until the user picks another filter.
			this.actFilter = FilterJahr.AllYears;
		}

		#endregion

		#region Eventlisteners

		/// <summary>
		/// Publishes the activate view event.
		/// </summary>
		/// <exclude/>
		[EventPublication( "topic://IActionManager/ActivateActionContext" )]
		public event EventHandler<ActionContextEventArgs> ActivateActionContext;

		#endregion

		#region Overrides

		/// <summary>
		/// Called after the control has been completely created (i.e. it has received its handle).
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Raise the show view event because our window handle was created
			var temp = ActivateActionContext;
			// The handler is copied to a local first, so a subscriber that unsubscribes between
			// the check and the call cannot cause a null invocation.
			if ( temp != null ) {
				temp( this, new ActionContextEventArgs( this ) );

			}

			// Action routes and status are updated only here, once the handle exists, so the
			// filter menu reflects actFilter from the start.
			actionManager.UpdateActionStatusRoutes( this );
			actionManager.UpdateActionTargetRoutes( this );
			actionManager.QueryStatus( this );
		}

		#endregion

		#region ISmartPartInfo Members

		/// <summary>
		/// Gets the smart part info.
		/// </summary>
		/// <param name="smartPartInfoType">Type of the smart part info.</param>
		/// <returns>
		/// An instance of type <paramref name="smartPartInfoType"/> with information about the view.
		/// </returns>
		public ISmartPartInfo GetSmartPartInfo( Type smartPartInfoType )
		{
			return infoProvider.GetSmartPartInfo( smartPartInfoType );
		}

		#endregion

		#region Action ProcessingYear

		/// <summary>
		/// Zeige nur Kanzleien die im Bearbeitungsjahr sind
		/// </summary>
		[ActionTarget("Kasse.CurrentProcessingYear")]
		public void CurrentProcessingYear()
		{
			this.SetFilter(FilterJahr.CurrentProcessingYear);
			this.actionManager.QueryStatus();
		}

		/// <summary>
		/// Current processing year status.
		/// </summary>
		/// <param name="status">The status.</param>
		[ActionStatus("Kasse.CurrentProcessingYear")]
		public void StatusCurrentProcessingYear(CommandStatusQueryResult status)
		{
			status.IsChecked = this.actFilter == FilterJahr.CurrentProcessingYear;
		}

		#endregion

		#region Action Last3Years

		/// <summary>
		/// Status für die letzten 3 Jahre
		/// </summary>
		[ActionStatus("Kasse.Last3ProcessingYears")]
		public void Last3YearsStatus(CommandStatusQueryResult status)
		{
			status.IsChecked = this.actFilter == FilterJahr.Last3Years;
		}

		/// <summary>
		/// Zeige jahre der letzten 3 Jahre
		/// </summary>
		[ActionTarget("Kasse.Last3ProcessingYears")]
		public void Last3Years()
		{
				// Like the other filter actions, this sets the filter first, so the following
				// status query checks the new entry.
				SetFilter(FilterJahr.Last3Years);
			actionManager.QueryStatus();
		}

		#endregion

		/// <summary>
		/// Implements Filter
		/// </summary>
		/// <param name="i"></param>
		private void SetFilter(FilterJahr i)
		{
			this.actFilter = i;
			// This only works after RwBrowsingViewLoad has created listBrowser, so filter actions
			// depend on the view having loaded.
			this.listBrowser.DataSource = Controller.SetFilter(i);
		}
		/// <summary>
		/// Status für das aktuelle Kalenderjahr
		/// </summary>
		/// <param name="status">The status.</param>
		[ActionStatus("Kasse.CurrentCalendarYear")]
		public void CurrentCalendarYearStatus(CommandStatusQueryResult status)
		{
			status.IsChecked = this.actFilter == FilterJahr.CurrentCalenderYear;
		}

		/// <summary>
		/// Current Calendar Year menu action
		/// </summary>
		[ActionTarget("Kasse.CurrentCalendarYear")]
		public void CurrentCalendarYear()
		{
			SetFilter(FilterJahr.CurrentCalenderYear);
			actionManager.QueryStatus();
		}

		/// <summary>
		/// Status für alle Jahre
		/// </summary>
		/// <param name="status">The status.</param>
		[ActionStatus("Kasse.AllYears")]
		public void AllStatus(CommandStatusQueryResult status)
		{
			status.IsChecked = this.actFilter == FilterJahr.AllYears;
		}

		/// <summary>
		/// All Years menu action
		/// </summary>
		[ActionTarget("Kasse.AllYears")]
		public void AllYears()
		{
			SetFilter(FilterJahr.AllYears);
			actionManager.QueryStatus();
		}


		/// <summary>
		/// Occurs when [refresh smart part info].
		/// </summary>
		public event System.EventHandler RefreshSmartPartInfo;

		/// <summary>
		/// Fires the refresh smart part info.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			EventHandler handler = RefreshSmartPartInfo;
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		[UsedImplicitly, Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
		public RechnungswesenBrowsingController Controller { get; set; }

		#region methode

		private void RwBrowsingViewLoad(object sender, EventArgs e)
		{
			var sm = workItem.Services.Get<ISmartPartManager>(true);
			listBrowser = sm.AddNewSmartPart<IListBrowserSmartPart>("KasseListBrowser", workItem);

			listBrowser.ViewStyle = ListBrowserViewStyle.Grouped;
			listBrowser.FormattedSearchPrompt = "Name, Berater oder Mandant";

			listBrowser.SetSearchColumnKeys("Berater", "Mandant", "Name");

			listBrowser.DataSource = Controller.ListeRechnungswesen;

			extendedGrid = listBrowser.PlatformGrid as ExtendedGrid;
			// SetSelected and the double-click handler rely on the grid being an ExtendedGrid, so
			// any other grid type stops the load here.
			Guard.OperationIsValid(extendedGrid != null);

			extendedGrid.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ExtendLastColumn;
			extendedGrid.MouseDoubleClick += Grid_MouseDoubleClick;

			// This is set after the first DataSource, so later swaps from a filter or a data path
			// keep the user's search filters.
			listBrowser.DataSourceChangedBehaviour = GridSearchDataSourceChangedBehaviour.SetFilters;

			// The workspace key must match the designer's control name "listspace".
			workItem.Workspaces["listspace"].Show(listBrowser);

			dropDownFilter.OwnerWorkItem = workItem;

			extendedComboBox1.DataSource = Controller.Datenpfade;
			extendedComboBox1.DisplayMember = "Pfad";

			listBrowser.NewListBrowserResult += listBrowser_NewListBrowserResult;

			dropDownFilter.OwnerWorkItem = workItem;

			dropDownFilter.ItemPresentationKeys.AddRange(new[] {
				"Kasse.AllYears1",
			});

			// The template produced by the "Kasse.AllYears1" key is removed again, and the four
			// filter entries are added below in the order the menu shows them.
			dropDownFilter.CommandBarHost.RemoveControlTemplate("Kasse.AllYears1");

			var ict = dropDownFilter.CommandBarHost.AddNewControlTemplate("Kasse.CurrentProcessingYear", "Kasse.CurrentProcessingYear", Torderel.Framework.PresentationModel.CommandBars.CommandBarControlTemplateStyle.ShowImageAndText);
			dropDownFilter.CommandBarHost.ControlTemplates[0].AddControlTemplate(ict);

			ict = dropDownFilter.CommandBarHost.AddNewControlTemplate("Kasse.Last3ProcessingYears", "Kasse.Last3ProcessingYears", Torderel.Framework.PresentationModel.CommandBars.CommandBarControlTemplateStyle.ShowImageAndText);
			dropDownFilter.CommandBarHost.ControlTemplates[0].AddControlTemplate(ict);

			ict = dropDownFilter.CommandBarHost.AddNewControlTemplate("Kasse.CurrentCalendarYear", "Kasse.CurrentCalendarYear", Torderel.Framework.PresentationModel.CommandBars.CommandBarControlTemplateStyle.ShowImageAndText);
			dropDownFilter.CommandBarHost.ControlTemplates[0].AddControlTemplate(ict);

			ict = dropDownFilter.CommandBarHost.AddNewControlTemplate("Kasse.AllYears", "Kasse.AllYears", Torderel.Framework.PresentationModel.CommandBars.CommandBarControlTemplateStyle.ShowImageAndText);
			dropDownFilter.CommandBarHost.ControlTemplates[0].AddControlTemplate(ict);

			// A filter image already supplied by the presentation key is kept, and the resource
			// image is only a fallback.
			if (this.dropDownFilter.Image == null)
			{
				this.dropDownFilter.Image = global::Torderel.SolvaVel.Presentation.Properties.Resources.FI_Filter_24x24;
			}
		}
		private void Grid_MouseDoubleClick(object sender, EventArgs e)
		{
			SetSelected();
		}

		private void ExtendedComboBox1SelectedItemChanged(object sender, EventArgs e)
		{
			Datenpfad pfad = this.extendedComboBox1.SelectedItem as Datenpfad;
			// SelectedItem is null or not a Datenpfad when nothing is selected, and the list then
			// stays as it is.
			if (pfad == null)
				return;

			listBrowser.DataSource = Controller.GetRwPfad(pfad.Pfad);
		}

		void listBrowser_NewListBrowserResult(object sender, DataEventArgs<Torderel.Framework.PresentationModel.SmartParts.ListBrowserResult> e)
		{
			SetSelected();

			// RwResult is stored before the dialog result is set, because setting it closes the
			// modal dialog.
			this.ParentForm.DialogResult = DialogResult.OK;
		}

		private void SetSelected()
		{
			// A result is stored only for exactly one selected row. Otherwise an earlier RwResult
			// stays, and a row not bound to RechnungswesenResult stores null.
			if (this.extendedGrid.Selection.Rows.Count == 1) {
				this.workItem.State["RwResult"] = this.extendedGrid.Selection.Rows[ 0 ].BindedObject as RechnungswesenResult;
			}
		}
		#endregion methode
		/// <summary>
		/// button1 carries DialogResult.OK, so the dialog closes after this click with whatever
		/// SetSelected stored.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			SetSelected();
		}

	}
}
