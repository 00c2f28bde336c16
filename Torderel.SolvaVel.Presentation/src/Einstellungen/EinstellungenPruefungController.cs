#region Using Directives

using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;

#endregion

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
	/// <summary>
	/// Exposes the session WorkbookSettings as bindable flags. While the settings are null, every
	/// flag reads false and every write is dropped.
	/// </summary>
	[UsedImplicitly]
	public sealed class EinstellungenPruefungController : Controller
	{
		#region States

		/// <summary>
		/// SessionState für die Einstellungen
		/// </summary>
		[State("EinstellungenSettings")]
		[UsedImplicitly]
		public WorkbookSettings EinstellungenSettings { get; set; }

		#endregion

		#region Properties

		/// <summary>
		/// Buchungsvorschläge aus dem Vormonat im aktuellen Monat zulässig
		/// </summary>
		[UsedImplicitly]
		public bool VormonatZulassen
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.VormonatZulassen; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.VormonatZulassen = value;
				}
			}
		}

		///<summary>
		/// The date is checked
		/// </summary>
		[UsedImplicitly]
		public bool DatumPruefen
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.DatumPruefen; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.DatumPruefen = value;
				}
			}
		}

		/// <summary>
		/// Kasse-Minusprüfung
		/// </summary>
		[UsedImplicitly]
		public bool Minuspruefung
		{
			// Reads false whenever the feature is unavailable, even if KassePruefen is stored as
			// true. The setter still writes the stored value unfiltered.
			get { return EinstellungenSettings != null && EinstellungenSettings.KassePruefen && MinuspruefungEnabled; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.KassePruefen = value;
				}
			}
		}

		/// <summary>
		/// Check after sort
		/// </summary>
		[UsedImplicitly]
		public bool SortierenUndPruefen
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.ImmerPruefen; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.ImmerPruefen = value;
				}
			}
		}

		/// <summary>
		/// Just check the current line
		/// </summary>
		[UsedImplicitly]
		public bool ZeilenweisePruefen
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.NurZeilePruefen; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.NurZeilePruefen = value;
				}
			}
		}

		/// <summary>
		/// Check all lines of the current month
		/// </summary>
		[UsedImplicitly]
		public bool NotZeilenweisePruefen
		{
			// Derived only, with no setter, so choosing the month radio button changes nothing by
			// itself. The stored value moves only through ZeilenweisePruefen.
			get { return !ZeilenweisePruefen; }
		}

		/// <summary>
		/// Allow the deletion of checked lines
		/// </summary>
		[UsedImplicitly]
		public bool AllowDeleteChecked
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.AllowDeleteChecked; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.AllowDeleteChecked = value;
				}
			}
		}

		///<summary>
		///Only defined kost are allowed
		///</summary>
		[UsedImplicitly]
		public bool DefinedKostOnly
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.DefinedKostOnly; }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.DefinedKostOnly = value;
				}
			}
		}

		/// <summary>
		/// Only numeric kost are allowed
		/// </summary>
		[UsedImplicitly]
		public bool NumericKostOnly
		{
			// A null NumericKostOnly reads as false. Writing always stores a non-null value.
			get { return EinstellungenSettings != null && EinstellungenSettings.NumericKostOnly.GetValueOrDefault(); }
			set
			{
				if (EinstellungenSettings != null)
				{
					EinstellungenSettings.NumericKostOnly = value;
				}
			}
		}

		///<summary>
		/// Vormonat zulassen ist nur bei Datumsprüfung aktiv
		///</summary>
		[UsedImplicitly]
		public bool VormonatZulassenEnabled
		{
			// Bound to the Enabled state of the previous-month option, so that option is only
			// editable while date checking is on.
			get { return DatumPruefen; }
		}

		///<summary>
		/// Kasse-Minusprüfung ist verfügbar
		///</summary>
		[UsedImplicitly]
		public bool MinuspruefungEnabled
		{
			get { return EinstellungenSettings != null && EinstellungenSettings.ToolKasse; }
		}

		///<summary>
		/// Kostenstellen-Optionen sind ab Stand 22 verfügbar
		///</summary>
		[UsedImplicitly]
		public bool KostOnlyEnabled
		{
			get
			{
				// Like the other members this reads false while EinstellungenSettings is null.
				// Stand 22 and above enables both cost-centre
				// options.
				return EinstellungenSettings != null && EinstellungenSettings.ToolStand >= 22;
			}
		}

		///<summary>
		/// Zeilenweise Prüfung ist nur bei Sortieren und Prüfen aktiv
		///</summary>
		[UsedImplicitly]
		public bool ZeilenweisePruefenEnabled
		{
			// Line-or-month mode can only be picked while check-after-entry is on.
			get { return SortierenUndPruefen; }
		}

		#endregion
	}
}
