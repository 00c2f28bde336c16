/*
 * Exposes one master-data record, StammdatenInfo, as bindable properties: each getter reads from
 * it, and each setter writes to it and raises PropertyChanged. StammdatenInfo therefore has to be
 * assigned before any of these properties is touched. Values from the accounting system arrive in
 * two ways, through the "RwStammdatum" state change or through the browse work item, and both go
 * through SetRwValues. CanAnlegen and ValidateWj then decide whether the collected data is
 * complete and consistent. Services and the error image are looked up from the WorkItem on first
 * use and cached in the private fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Dataelements;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Workflow;


namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Implementiert die Stammdatenverwaltung.
	/// </summary>
	public sealed partial class MandantController : Controller, INotifyPropertyChanged
	{
		#region Members
		
		/// <summary>
		/// Caches for the lazily resolved properties below; they stay null until the matching
		/// property is first read.
		/// </summary>
		private IActionManager actionManager;
		private IDataelementManager dataelementManager;
		private IRechnungswesenService rechnungswesenService;
		private IResourceDataManager resourceDataManager;
		private Image errorProviderImage;
		#endregion

		#region Events

		/// <summary>
		/// Event, wenn sich Property ändert
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		/// <summary>
		/// Übernimmt die ausgewählten Rechnungswesen-Stammdaten. prüfe Input.
		/// </summary>
		[StateChanged("RwStammdatum", ThreadOption.Main)]
		[UsedImplicitly]
		public void OnRwStammdatumAuswahl(object sender, StateChangedEventArgs e)
		{
			// Any other payload, including null, is ignored, so only accounting results change the
			// record.
			RechnungswesenResult rr = e.NewValue as RechnungswesenResult;
			if (rr == null)
			{
				return;
			}
			SetRwValues(rr);
		}

		/// <summary>
		/// Each setter below already raises PropertyChanged, but the Waehrung setter only does so
		/// when the value differs. The explicit calls make sure every copied field is announced.
		/// Konto, Saldo, VerrechnungsKonto, SelectedLand and Wareneingang are not taken from the
		/// result.
		/// </summary>
		private void SetRwValues(RechnungswesenResult rr)
		{
			Berater = rr.Berater;
			Mandant = rr.Mandant;
			Name = rr.Name;
			Sachkontenlaenge = rr.Sachkontenlaenge;
			WjBeginn = rr.WjBeginn;
			WjEnde = rr.WjEnde;
			Waehrung = rr.Waehrung;
			OnPropertyChanged(nameof(Name));
			OnPropertyChanged(nameof(Berater));
			OnPropertyChanged(nameof(Mandant));
			OnPropertyChanged(nameof(Sachkontenlaenge));
			OnPropertyChanged(nameof(WjBeginn));
			OnPropertyChanged(nameof(WjEnde));
			OnPropertyChanged(nameof(Waehrung));
		}

		internal void OnRwStammdatumAuswahl()
		{
			// The work item is disposed when the block ends. If it is absent or not a UIWorkItem,
			// the exception below is thrown.
			using (UIWorkItem wki = WorkItem.Services.Get<IWorkItemManager>(true).GetWorkItem<IRechnungswesenBrowseWorkItem>(WorkItem) as UIWorkItem)
			{
				if (wki == null)
				{
					throw new SolvaVelException("No IRechnungswesenBrowseWorkItem ");
				}

				// Results are read only after Run returns.
				wki.Run();

				IRechnungswesenBrowseWorkItem bwki = wki as IRechnungswesenBrowseWorkItem;

				// Values are applied only when a result exists and its Result flag is true;
				// otherwise the current record stays as it is.
				if (bwki.Result != null && bwki.Result.Result)
				{
					SetRwValues(bwki.Result);
				}
			}
		}

		/// <summary>
		/// Setzt die Standardwährung, falls keine Währung angegeben ist.
		/// </summary>
		internal void FillDefaultValues()
		{
			// Both null and an empty string count as no currency.
			if (string.IsNullOrEmpty(Waehrung))
			{
				Waehrung = "EUR";
			}
		}

		/// <summary>
		/// bietet die Auswahl für die Erfassung an
		/// </summary>
		public ControlEntry[] GetItems()
		{
			// The key 1 marks the incoming direction and 2 the outgoing one. Types other than the
			// three handled here get an empty array, matching ErfassungVisible.
			List<ControlEntry> retval = new List<ControlEntry>(2);

			switch (Typ)
			{
				case AnlageTyp.Ware:
					retval.Add(new ControlEntry(1, "Wareneingang"));
					retval.Add(new ControlEntry(2, "Warenausgang"));
					break;

				case AnlageTyp.Rechnung:
				case AnlageTyp.Warenerfassung:
					retval.Add(new ControlEntry(1, "Rechnungseingang"));
					retval.Add(new ControlEntry(2, "Rechnungsausgang"));
					break;
			}

			return retval.ToArray();
		}
		internal bool CanAnlegen()
		{
			// For a Kasse, only a non-zero Konto is required. Otherwise the account length must be
			// at least 4 and Wareneingang must be set. A name, a fiscal-year start and an empty
			// ValidateWj message are required in every case.
			return
			  !string.IsNullOrEmpty(Name) && 
			  WjBeginn.HasValue &&
			  (StammdatenInfo.IsKasse ? (Konto != 0) : (Sachkontenlaenge.HasValue && Sachkontenlaenge.Value >= 4 && Wareneingang.HasValue)) &&
			  string.IsNullOrEmpty(ValidateWj());
		}

		#region Private Properties

		/// <summary>
		/// Aktion-Manager
		/// </summary>
		internal IActionManager ActionManager
		{
			get
			{
				// If the lookup returns null, the field stays null and the lookup runs again on
				// the next read.
				return actionManager ?? (actionManager = WorkItem.Services.Get<IActionManager>(true));
			}
		}

		/// <summary>
		/// Dataelement-Manager
		/// </summary>
		internal IDataelementManager DataelementManager
		{
			get
			{
				return dataelementManager ?? (dataelementManager = WorkItem.Services.Get<IDataelementManager>());
			}
		}



		/// <summary>
		/// Resourcedaten-Manager
		/// </summary>
		internal IResourceDataManager ResourceDataManager
		{
			get
			{
				return resourceDataManager ?? (resourceDataManager = WorkItem.Services.Get<IResourceDataManager>());
			}
		}


		/// <summary>
		/// Used only by RwButtonVisible, which queries it on every read.
		/// </summary>
		private IRechnungswesenService RechnungswesenService
		{
			get
			{
				return rechnungswesenService ?? (rechnungswesenService = WorkItem.Services.Get<IRechnungswesenService>());
			}
		}


		#endregion

		#region Public Properties

		/// <summary>
		/// Die Beraternummer
		/// </summary>
		[UsedImplicitly]
		[DisplayName("Beraternummer")]
		public int? Berater
		{
			get
			{
				return StammdatenInfo.Berater;
			}
			set
			{
				StammdatenInfo.Berater = value;
				OnPropertyChanged(nameof(Berater));
			}
		}

		/// <summary>
		/// Ist die Erfassungsauswahl sichtbar?
		/// </summary>
		[UsedImplicitly]
		public bool ErfassungVisible
		{
			get
			{
				// Must stay in sync with the cases in GetItems.
				if (Typ == AnlageTyp.Ware || Typ == AnlageTyp.Rechnung || Typ == AnlageTyp.Warenerfassung)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Die Kassennummer/Kontennummer oder 0 wenn nicht gesetzt
		/// </summary>
		[DisplayName("Konto")]
		[UsedImplicitly]
		public int Konto
		{
			get
			{
				// A missing number is reported as 0, which CanAnlegen treats as not set for a
				// Kasse.
				return StammdatenInfo.Konto ?? 0;
			}
			set
			{
				StammdatenInfo.Konto = value;

				// Konto reads back the value just stored. Numbers of 1000 or more set the length
				// to their digit count, so 12345 gives 5. Smaller or negative numbers set the
				// default length 4.
				if (Konto >= 1000)
				{
					Sachkontenlaenge = value.ToString().Length;
				}
				else
				{
					Sachkontenlaenge = 4;
				}

				OnPropertyChanged(nameof(Konto));
			}
		}

		/// <summary>
		/// Die Mandantennummer oder null wenn ungültig
		/// </summary>
		[DisplayName("Mandantennummer")]
		[UsedImplicitly]
		public int? Mandant
		{
			get
			{
				return StammdatenInfo.Mandant;
			}
			set
			{
				StammdatenInfo.Mandant = value;
				OnPropertyChanged(nameof(Mandant));
			}
		}

		/// <summary>
		/// Der Name des Mandanten
		/// </summary>
		[UsedImplicitly]
		public string Name
		{
			get
			{
				return StammdatenInfo.Name;
			}
			set
			{
				StammdatenInfo.Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		/// <summary>
		/// Ist der Button sichtbar?
		/// </summary>
		[UsedImplicitly]
		public bool RwButtonVisible
		{
			get
			{
				// Hidden in edit mode even when the accounting interface exists.
				return RechnungswesenService.ExistsInterface(WorkItem) && !IsEditMode;
			}
		}

		/// <summary>
		/// Die Länge der Sachkontennummern
		/// </summary>
		[UsedImplicitly]
		[DisplayName("Sachkontennummernlänge")]
		public int? Sachkontenlaenge
		{
			get
			{
				return StammdatenInfo.KtoLaenge;
			}
			set
			{
				StammdatenInfo.KtoLaenge = value;
				OnPropertyChanged(nameof(Sachkontenlaenge));
			}
		}

		/// <summary>
		/// Der Anfangssaldo des Mandanten
		/// </summary>
		[DisplayName("Anfangssaldo")]
		[Dataelement(346, "Torderel.SolvaVel.Dataelements.ProjectInventory")]
		[UsedImplicitly]
		public decimal? Saldo
		{
			get
			{
				return StammdatenInfo.Saldo;
			}
			set
			{
				StammdatenInfo.Saldo = value;
				OnPropertyChanged(nameof(Saldo));
			}
		}

		/// <summary>
		/// Stammdaten
		/// </summary>
		[State("Stammdaten")]
		[UsedImplicitly]
		public Stammdaten StammdatenInfo { get; set; }

		/// <summary>
		/// Typ der Anlage
		/// </summary>
		[UsedImplicitly]
		public AnlageTyp Typ
		{
			get
			{
				// Read-only here; it changes only when StammdatenInfo is replaced.
				return StammdatenInfo.Typ;
			}
		}

		/// <summary>
		/// Das errorProviderImage für das Tooltip.
		/// </summary>
		internal Image ErrorProviderImage
		{
			get
			{
				// Loaded from resources on first access and then reused.
				return errorProviderImage ?? (errorProviderImage = ResourceDataManager.Get<Image>("Info.Error_Image"));
			}
		}

		/// <summary>
		/// Verrechnungskonto
		/// </summary>
		[Dataelement(4, "Torderel.SolvaVel.Dataelements.ProjectInventory", NullText = "<Keine Angabe>")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		[DisplayName("Verrechnungskonto")]
		[UsedImplicitly]
		public int? VerrechnungsKonto
		{
			get
			{
				return StammdatenInfo.Verrechnungskonto;
			}
			set
			{
				StammdatenInfo.Verrechnungskonto = value;
				OnPropertyChanged(nameof(VerrechnungsKonto));
			}
		}

		/// <summary>
		/// die Währung
		/// </summary>
		[UsedImplicitly]
		[Dataelement(10001, "Torderel.SolvaVel.Dataelements.ProjectInventory", NullText = "<Keine Angabe>")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		[DisplayName("Währung")]
		public string Waehrung
		{
			get
			{
				return StammdatenInfo.Waehrung;
			}
			set
			{
				// Suppresses notifications when the same currency is assigned again.
				if (StammdatenInfo.Waehrung != value)
				{
					StammdatenInfo.Waehrung = value;
					OnPropertyChanged(nameof(Waehrung));
				}
			}
		}

		/// <summary>
		/// Die Ländereinstellung des Mandanten.
		/// </summary>
		[Dataelement(10002, "Torderel.SolvaVel.Dataelements.ProjectInventory")]
		[TypeConverter(typeof(DataelementValueTypeConverter))]
		[DisplayName("Ländereinstellung")]
		[UsedImplicitly]
		public int SelectedLand
		{
			get
			{
				return (int)StammdatenInfo.Land;
			}
			set
			{
				// The int is cast to LandEnum without a range check.
				StammdatenInfo.Land = (LandEnum)value;
				OnPropertyChanged(nameof(SelectedLand));
			}
		}

		/// <summary>
		/// Wirtschaftsjahr
		/// </summary>
		[DisplayName("Wirtschaftsjahresbeginn")]
		[UsedImplicitly]
		public DateTime? WjBeginn
		{
			get
			{
				return StammdatenInfo.WjBeginn;
			}
			set
			{
				// Both dates are announced because ValidateWj compares the pair, so a binding on
				// either field re-reads both.
				StammdatenInfo.WjBeginn = value;
				OnPropertyChanged(nameof(WjBeginn));
				OnPropertyChanged(nameof(WjEnde));
			}
		}

		/// <summary>
		/// Wirtschaftsjahr
		/// </summary>
		[DisplayName("Wirtschaftsjahresende")]
		[UsedImplicitly]
		public DateTime? WjEnde
		{
			get
			{
				return StammdatenInfo.WjEnde;
			}
			set
			{
				StammdatenInfo.WjEnde = value;
				OnPropertyChanged(nameof(WjBeginn));
				OnPropertyChanged(nameof(WjEnde));
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Benachrichtigt Abonnenten dieses Ereignis
		/// </summary>
		/// <param name="propertyName">Name der Property</param>
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			// The default null name becomes the calling member's name. With no subscribers,
			// nothing is raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		internal string ValidateWj()
		{
			string retbvl = string.Empty;

			// An incomplete pair is not an error here; CanAnlegen separately requires WjBeginn.
			if (WjBeginn == null || WjEnde == null)
			{
				return string.Empty;
			}

			// The limit is one year after the start minus one day. For a start on the first of a
			// month, the end may be at most the last day of the preceding month a year later; one
			// day more yields this message.
			if (WjBeginn.Value.AddYears(1).AddDays(-1) < WjEnde.Value)
			{
				retbvl = "Wirtschaftsjahresbeginn und -ende dürfen nicht mehr als ein Jahr auseinanderliegen.";

				return SetWjEnde(retbvl);
			}

			// Reached only when the span is not over a year, which includes every case where the
			// end lies before the start.
			if (WjBeginn > WjEnde)
			{
				const string retval2 = "Das Wirtschaftsjahresende muss jünger als der Beginn sein.";
				return SetWjEnde(retval2);
			}
			return retbvl;
		}

		/// <summary>
		/// Returns the message it receives unchanged.
		/// </summary>
		private string SetWjEnde(string retbvl)
		{

			return retbvl;
		}

		#endregion
	}
}
