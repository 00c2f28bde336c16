/*
 * Exposes the column-visibility, required-column and carry-over flags of a workbook settings
 * object as bindable boolean properties for a settings view. Most column and Need setters write
 * straight into EinstellungenSettings and then set State["DirtyColumns"] to true, while the Carry
 * setters backed by Schleppen flags change only the settings. Each Need flag drives a matching
 * Enabled property; when a column is needed, its Spalte getter reports true and its setter ignores
 * input. Most getters return false, and most setters do nothing, while EinstellungenSettings is
 * null. Only a few setters raise PropertyChanged, so other changes reach bindings only through the
 * framework.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.StateModel;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Presentation.Einstellungen 
{
	[UsedImplicitly]
	public sealed class EinstellungenSpaltenController : Controller, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields for the two State-mirrored flags; unlike the other flags, they do not
		/// live in EinstellungenSettings.
		/// </summary>
		private bool carryAutoIncrement;
		private bool carryPresetFields;
		
		/// <summary>
		/// Raised only by the SpalteGegenkonto, NeedGegenkonto, NeedKost1 and NeedKost2 setters.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// With no subscribers the null-conditional call does nothing.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Settings object that nearly every other property reads and writes through; replacing it
		/// switches every derived flag at once, with no change notification from this class.
		/// </summary>
		[State("EinstellungenSettings")]
		[UsedImplicitly]
		public Torderel.SolvaVel.Interface.DataObjects.WorkbookSettings EinstellungenSettings
		{
			get;
			set;
		}
		[State("CarryPresetFields")]
		[UsedImplicitly]
		public bool CarryPresetFields
		{
			get
			{
				return this.carryPresetFields;
			}
			set
			{
				// Returning on an unchanged value keeps the State entry from being rewritten when
				// the view pushes back the same value.
				if (this.carryPresetFields == value)
					return;
				this.carryPresetFields = value;
				// Without a State the new value lives only in the field; it is not copied into
				// State later.
				if(this.State == null)
					return;
				// The State key matches the State attribute name, so the field and the state entry
				// stay in step.
				this.State["CarryPresetFields"] = this.carryPresetFields;
			}
		}
		[State("CarryAutoIncrement")]
		[UsedImplicitly]
		public bool CarryAutoIncrement
		{
			get
			{
				return this.carryAutoIncrement;
			}
			set
			{
				if (this.carryAutoIncrement == value)
					return;
				this.carryAutoIncrement = value;
				if(this.State == null)
					return;
				this.State["CarryAutoIncrement"] = this.carryAutoIncrement;
			}
		}
		[UsedImplicitly]
		public bool SpalteStatus
		{
			get
			{
				// The null check must come first because SupportsGobd reads
				// EinstellungenSettings.ToolGuid without guarding against null.
				if (EinstellungenSettings == null)
				{
					return false;
				}

				// For a ToolGuid in the SupportsGobd list this reports true even when
				// OptSpalteStatus is false; the setter still stores the option.
				return SupportsGobd || EinstellungenSettings.OptSpalteStatus;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteStatus = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteLfdNr
		{
			get
			{
				// Same rule as SpalteStatus in one expression; && short-circuits before
				// SupportsGobd can read null settings.
				return EinstellungenSettings != null && (SupportsGobd || EinstellungenSettings.OptSpalteLfdNr);
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteLfdNr = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteKost1
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					// Example: with NeedKost1 true, SpalteKost1Enabled is false, so this returns
					// true even if OptSpalteKost1 is false. The == true comparison means only a
					// true option counts.
					return EinstellungenSettings.OptSpalteKost1 == true || SpalteKost1Enabled == false;
				}

				return false;
			}
			set
			{
				// While the column is needed, writes are dropped, so the stored option keeps its
				// earlier value and reappears once NeedKost1 is cleared.
				if (EinstellungenSettings == null || SpalteKost1Enabled == false)
					return;
				EinstellungenSettings.OptSpalteKost1 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteKost2
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.OptSpalteKost2 == true || SpalteKost2Enabled == false;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null || SpalteKost2Enabled == false)
					return;
				EinstellungenSettings.OptSpalteKost2 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteKostMenge
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.OptSpalteKostMenge == true;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteKostMenge = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteBeleg2
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.OptSpalteBeleg2;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteBeleg2 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteSkonto
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.OptSpalteSkonto;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteSkonto = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool SpalteGegenkonto
		{
			get
			{
				// Forced to true while NeedGegenkonto is set, in the same way as SpalteKost1.
				return EinstellungenSettings != null && (EinstellungenSettings.OptSpalteGegenkonto || SpalteGegenkontoEnabled == false);
			}
			set
			{
				if (EinstellungenSettings == null || SpalteGegenkontoEnabled == false)
					return;
				EinstellungenSettings.OptSpalteGegenkonto = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
				// Raised after the dirty mark so listeners see State already updated.
				OnPropertyChanged("SpalteGegenkonto");
			}
		}
		[UsedImplicitly]
		public bool SpalteUSt
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.OptSpalteUSt;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.OptSpalteUSt = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}

		[UsedImplicitly]
		public bool NeedBeleg1
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.NeedsSpalteBeleg1;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.NeedsSpalteBeleg1 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool NeedGegenkonto
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.NeedsSpalteGegenKto;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.NeedsSpalteGegenKto = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
				// Raised so bindings refresh this property and SpalteGegenkontoEnabled and
				// SpalteGegenkonto, which both derive from it.
				OnPropertyChanged("NeedGegenkonto");
				OnPropertyChanged("SpalteGegenkontoEnabled");
				OnPropertyChanged("SpalteGegenkonto");
			}
		}
		[UsedImplicitly]
		public bool NeedKonto
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.NeedsSpalteKonto;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.NeedsSpalteKonto = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
			}
		}
		[UsedImplicitly]
		public bool NeedKost1
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.NeedsSpalteKost1;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.NeedsSpalteKost1 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
				// Raised in this order so the enabled state refreshes before the forced
				// SpalteKost1 value is re-read.
				OnPropertyChanged("NeedKost1");
				OnPropertyChanged("SpalteKost1Enabled");
				OnPropertyChanged("SpalteKost1");
			}
		}
		[UsedImplicitly]
		public bool NeedKost2
		{
			get
			{
				return EinstellungenSettings != null && EinstellungenSettings.NeedsSpalteKost2;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.NeedsSpalteKost2 = value;
				if(State != null)
				{
					State["DirtyColumns"] = true;
				}
				// Mirrors NeedKost1 for the second cost column.
				OnPropertyChanged("NeedKost2");
				OnPropertyChanged("SpalteKost2Enabled");
				OnPropertyChanged("SpalteKost2");
			}
		}
		
		[UsedImplicitly]
		public bool CarryBeleg1
		{
			// The Carry properties map to Schleppen flags in the settings; their setters skip the
			// DirtyColumns mark and raise no notification.
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenBeleg1 == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenBeleg1 = value;
			}
		}
		[UsedImplicitly]
		public bool CarryDatum
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenDatum == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenDatum = value;
			}
		}
		[UsedImplicitly]
		public bool CarryGegenkonto
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenGegKto == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenGegKto = value;
			}
		}
		[UsedImplicitly]
		public bool CarryKonto
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenKonto == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenKonto = value;
			}
		}
		[UsedImplicitly]
		public bool CarryKost1
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenKost1 == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenKost1 = value;
			}
		}
		[UsedImplicitly]
		public bool CarryText
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenText == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenText = value;
			}
		}
		[UsedImplicitly]
		public bool CarryUSt
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenUSt == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenUSt = value;
			}
		}
		[UsedImplicitly]
		public bool CarryWarenart
		{
			get
			{
				if (EinstellungenSettings != null)
				{
					return EinstellungenSettings.SchleppenWarenArt == true;
				}

				return false;
			}
			set
			{
				if (EinstellungenSettings == null)
					return;
				EinstellungenSettings.SchleppenWarenArt = value;
			}
		}

		[UsedImplicitly]
		public bool SpalteGegenkontoEnabled
		{
			get
			{
				// Inverse of the Need flag; the Spalte getter and setter both consult it to lock
				// the column.
				return !NeedGegenkonto;
			}
		}
		[UsedImplicitly]
		public bool SpalteKost1Enabled
		{
			get
			{
				return !NeedKost1;
			}
		}
		[UsedImplicitly]
		public bool SpalteKost2Enabled
		{
			get
			{
				return !NeedKost2;
			}
		}

		[UsedImplicitly]
		private bool SupportsGobd
		{
			get
			{
				// Exact, case-sensitive string comparison against three fixed ToolGuid values;
				// there is no null check here, so callers must ensure EinstellungenSettings is
				// set.
				return
					EinstellungenSettings.ToolGuid == "2DF62115-D965-4F88-A8C6-F4B166B723BB" ||
					EinstellungenSettings.ToolGuid == "2E00BCB6-DEE2-45A7-8E5C-EB2D5E3E45A6" ||
					EinstellungenSettings.ToolGuid == "1FCA3A7E-2BBA-49BE-825C-0EC648DF081C";
			}
		}

		[UsedImplicitly]
		public bool NotSupportsGobd
		{
			get
			{
				// Negated form for bindings that need the opposite flag.
				return !this.SupportsGobd;
			}
		}

		[UsedImplicitly]
		public bool ToolBuild220Enabled
		{
			get
			{
				// True for a ToolStand of 22 or more; reads EinstellungenSettings directly, so it
				// needs the settings to be set before a binding reads it.
				return EinstellungenSettings.ToolStand >= 22;
			}
		}
		[UsedImplicitly]
		public bool ToolBuild220AndKasseEnabled
		{
			get
			{
				// Combines the ToolStand threshold with IsKasseEnabled, so both must hold.
				return EinstellungenSettings.ToolStand >= 22 && IsKasseEnabled;
			}
		}

		[UsedImplicitly]
		public bool IsKasseEnabled
		{
			get
			{
				// True when ToolKasse is false.
				return !EinstellungenSettings.ToolKasse;
			}
		}

		[UsedImplicitly]
		public string CarryTextCaption
		{
			get
			{
				// A false ToolKasse selects "Name und Ort", a true one "Buchungstext"; nothing
				// notifies the view when this caption changes.
				if (!EinstellungenSettings.ToolKasse)
				{
					return "Name und Ort";
				}
				else
				{
					return "Buchungstext";
				}
			}
		}
	}
}
