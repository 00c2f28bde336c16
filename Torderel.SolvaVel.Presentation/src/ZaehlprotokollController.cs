/*
 * Presents one selected count sheet from a loaded list to a data-bound view as flat properties:
 * name, date, daily balance and fifteen rows, each with a value and a count. Row sums, the total
 * and the difference are computed on every read from the selected sheet, so the controller caches
 * no row data and edits land on the sheet at once. Selecting a sheet raises a change for every
 * bound property. Editing a count raises its row sum, the total and the difference, and editing
 * the name re-evaluates whether counts may be entered. Uebernahme copies the selection and the
 * list back into the shared state, and AddNewEntry asks the list to create a sheet for a date.
 */
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Binds one count sheet to the view; the per-row properties assume the selected sheet holds at
    /// least fifteen rows, indexed 0 to 14.
    /// </summary>
    public sealed class ZaehlprotokollController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for SelectedZaehlprotokoll. Writing it directly skips the setter, so none
        /// of the change notifications would be raised.
        /// </summary>
        private Zaehlprotokoll selectedZaehlprotokoll;

        /// <summary>
        /// Plain auto-property that raises no change when replaced. ListeZaehlprotokolle and
        /// AddNewEntry both read through it.
        /// </summary>
        [State("Zaehlprotokoll")]
        public ZaehlprotokollList Zaehlprotokoll { get; set; }       
        
        /// <summary>
        /// Evaluated on every read. It yields null while no list object is set, and Uebernahme then
        /// stores that null.
        /// </summary>
        [UsedImplicitly]
        public List<Zaehlprotokoll> ListeZaehlprotokolle => Zaehlprotokoll?.Zaehlprotokolle; 

        /// <summary>
        /// Carries the key "SelectedZaehlprotokoll", the same key Uebernahme writes the selection
        /// under.
        /// </summary>
        [State("SelectedZaehlprotokoll")]
        [UsedImplicitly]
        public Zaehlprotokoll SelectedZaehlprotokoll
        {
            get { return selectedZaehlprotokoll; }
            // The static Equals treats two nulls as equal, so clearing an already empty selection
            // returns early and raises nothing.
            set
            {
                // Skips the notifications when the same sheet is selected again.
                if (Equals(value, selectedZaehlprotokoll)) return;
              
                // The field is assigned before any event fires, because handlers re-read the
                // properties and must already see the new sheet.
                selectedZaehlprotokoll = value;
                // Every bound field reads through the selected sheet, so switching sheets must
                // raise a change for each of them or the view keeps showing the old sheet's
                // values. A new per-row property needs its own line here.
                OnPropertyChanged("Name");
                OnPropertyChanged("DatumKey");
                OnPropertyChanged("Tagessaldo");
                // The two Enabled flags depend only on whether a sheet is selected and named, so
                // they change with every switch.
                OnPropertyChanged("WerteEnabled");
                OnPropertyChanged("NameEnabled");
                // If the new value is null, a handler re-reading a Wert or Summe property reaches
                // the null sheet in the Wert getter, while the Anzahl getters yield 0.
                OnPropertyChanged("Wert0");
                OnPropertyChanged("Anzahl0");
                OnPropertyChanged("Wert1");
                OnPropertyChanged("Anzahl1");
                OnPropertyChanged("Wert2");
                OnPropertyChanged("Anzahl2");
                OnPropertyChanged("Wert3");
                OnPropertyChanged("Anzahl3");
                OnPropertyChanged("Wert4");
                OnPropertyChanged("Anzahl4");
                OnPropertyChanged("Wert5");
                OnPropertyChanged("Anzahl5");
                OnPropertyChanged("Wert6");
                OnPropertyChanged("Anzahl6");
                OnPropertyChanged("Wert7");
                OnPropertyChanged("Anzahl7");
                OnPropertyChanged("Wert8");
                OnPropertyChanged("Anzahl8");
                OnPropertyChanged("Wert9");
                OnPropertyChanged("Anzahl9");
                OnPropertyChanged("Wert10");
                OnPropertyChanged("Anzahl10");
                OnPropertyChanged("Wert11");
                OnPropertyChanged("Anzahl11");
                OnPropertyChanged("Wert12");
                OnPropertyChanged("Anzahl12");
                OnPropertyChanged("Wert13");
                OnPropertyChanged("Anzahl13");
                OnPropertyChanged("Wert14");
                OnPropertyChanged("Anzahl14");
                // The row sums are announced after all values and counts, followed by the total
                // and the difference that are built from them.
                OnPropertyChanged("Summe0");
                OnPropertyChanged("Summe1");
                OnPropertyChanged("Summe2");
                OnPropertyChanged("Summe3");
                OnPropertyChanged("Summe4");
                OnPropertyChanged("Summe5");
                OnPropertyChanged("Summe6");
                OnPropertyChanged("Summe7");
                OnPropertyChanged("Summe8");
                OnPropertyChanged("Summe9");
                OnPropertyChanged("Summe10");
                OnPropertyChanged("Summe11");
                OnPropertyChanged("Summe12");
                OnPropertyChanged("Summe13");
                OnPropertyChanged("Summe14");
                OnPropertyChanged("Gesamtsumme");
                OnPropertyChanged("Abweichung");
            }
        }

        [UsedImplicitly]
        [State("MinDate")]
        public System.DateTime MinDate { get; set; }

        [UsedImplicitly]
        [State("MaxDate")]
        public System.DateTime MaxDate { get; set; }

        [UsedImplicitly]
        [DisplayName("Bearbeiter")]
        public string Name
        {
            // Throws when no sheet is selected; NameEnabled and WerteEnabled are false then, so
            // the view should not reach this getter.
            get { return SelectedZaehlprotokoll.Name; }
            // No equality check here, so both changes are raised on every write, even when the
            // name is unchanged.
            set
            {
                SelectedZaehlprotokoll.Name = value; 
                // Entering a name unlocks the count fields, so WerteEnabled is re-evaluated on
                // every edit.
                OnPropertyChanged("WerteEnabled");
                OnPropertyChanged("Name");
            }
        }
        /// <summary>
        /// The DisplayName attribute supplies the label "Auswahl" to components that read it.
        /// </summary>
        [UsedImplicitly]
        [DisplayName("Auswahl")]
        public System.DateTime DatumKey
        {
            get { return SelectedZaehlprotokoll.DatumKey; }
            // Writes straight to the sheet and raises no change event.
            set { SelectedZaehlprotokoll.DatumKey = value; }
        }

        [UsedImplicitly]
        public decimal? Gesamtsumme
        {
            get
            {
               // Always recomputed from the fifteen row sums rather than read from the sheet.
               // Example: 3 × 50 plus 12 × 2 gives 174.
               return
                Summe0 + Summe1 + Summe2 + Summe3 + Summe4 + Summe5 + Summe6 + Summe7 + Summe8 + Summe9 + Summe10 + Summe11 + Summe12 + Summe13 + Summe14;
            }
            set
            {
                // Stores the value on the sheet, while the getter ignores the stored value and
                // keeps summing the rows.
                SelectedZaehlprotokoll.Gesamtsumme = value;
                // Raises only Abweichung, because the Gesamtsumme getter recomputes from the rows
                // whatever was stored.
                OnPropertyChanged("Abweichung");
            } 
        }

        /// <summary>
        /// A pass-through to the sheet. A null balance makes Abweichung null.
        /// </summary>
        [UsedImplicitly]
        public decimal? Tagessaldo
        {
            get { return SelectedZaehlprotokoll.Tagessaldo; }
            set { SelectedZaehlprotokoll.Tagessaldo = value; }
        }

        [UsedImplicitly]
        public decimal? Abweichung {
            // Expected balance minus counted total, so a shortfall is positive. Example: balance
            // 200, counted 174 gives 26. It is null whenever Tagessaldo is null.
            get { return Tagessaldo - Gesamtsumme; }
            // Stores the given value on the sheet. Reading it back still yields the computed
            // difference, not this value.
            set { SelectedZaehlprotokoll.Abweichung = value; }
        }

        [UsedImplicitly]
        public bool WerteEnabled => SelectedZaehlprotokoll != null && !string.IsNullOrEmpty(Name); 
        
        [UsedImplicitly]
        public bool NameEnabled => SelectedZaehlprotokoll != null;

        /// <summary>
        /// Unlike the Anzahl getters, the Wert getters have no null check and throw when no sheet
        /// is selected.
        /// </summary>
        [UsedImplicitly]
        public decimal Wert0 => SelectedZaehlprotokoll.ZeilenListe[0].Wert;
        /// <summary>
        /// Same shape for every row: only the index differs, and each setter announces its own
        /// Summe.
        /// </summary>
        [UsedImplicitly]
        public int Anzahl0
        {
            // Reads 0 when no sheet is selected, so the view shows an empty count instead of
            // failing.
            get { return SelectedZaehlprotokoll?.ZeilenListe[0].Anzahl ?? 0; }
            // Summe0 is announced here, together with Gesamtsumme and Abweichung, which change as
            // well.
            set { SelectedZaehlprotokoll.ZeilenListe[0].Anzahl = value; OnPropertyChanged("Summe0"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        /// <summary>
        /// The int count converts implicitly to decimal, so the product never loses precision. A
        /// decimal overflow throws an OverflowException instead of wrapping. Example: value 50,
        /// count 3 gives 150. The result is never null when it returns, but the nullable type lets
        /// Gesamtsumme and Abweichung use lifted arithmetic.
        /// </summary>
        [UsedImplicitly]
        
        public decimal? Summe0 => Wert0*Anzahl0;

        /// <summary>
        /// Row 1 mirrors row 0 with index 1. All fifteen Wert getters index the list by a fixed
        /// position.
        /// </summary>
        [UsedImplicitly]
        public decimal Wert1 => SelectedZaehlprotokoll.ZeilenListe[1].Wert;
        [UsedImplicitly]
        public int Anzahl1
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[1].Anzahl ?? 0; }
            // The setter does not raise a change for Anzahl1 itself, only for the values derived
            // from it.
            set { SelectedZaehlprotokoll.ZeilenListe[1].Anzahl = value; OnPropertyChanged("Summe1"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe1 => Wert1 * Anzahl1;

        [UsedImplicitly]
        public decimal Wert2 => SelectedZaehlprotokoll.ZeilenListe[2].Wert;
        [UsedImplicitly]
        public int Anzahl2
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[2].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[2].Anzahl = value; OnPropertyChanged("Summe2"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe2 => Wert2 * Anzahl2;

        [UsedImplicitly]
        public decimal Wert3 => SelectedZaehlprotokoll.ZeilenListe[3].Wert;
        [UsedImplicitly]
        public int Anzahl3
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[3].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[3].Anzahl = value; OnPropertyChanged("Summe3"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        /// <summary>
        /// The operands are written in the other order, but multiplication gives the same result as
        /// in the other rows. Example: count 4 and value 20 give 80.
        /// </summary>
        [UsedImplicitly]
        public decimal? Summe3 => Anzahl3 * Wert3;

        [UsedImplicitly]
        public decimal Wert4 => SelectedZaehlprotokoll.ZeilenListe[4].Wert;
        [UsedImplicitly]
        public int Anzahl4
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[4].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[4].Anzahl = value; OnPropertyChanged("Summe4"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe4 => Wert4 * Anzahl4;

        [UsedImplicitly]
        public decimal Wert5 => SelectedZaehlprotokoll.ZeilenListe[5].Wert;
        [UsedImplicitly]
        public int Anzahl5
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[5].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[5].Anzahl = value; OnPropertyChanged("Summe5"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe5 => Wert5 * Anzahl5;

        [UsedImplicitly]
        public decimal Wert6 => SelectedZaehlprotokoll.ZeilenListe[6].Wert;
        [UsedImplicitly]
        public int Anzahl6
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[6].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[6].Anzahl = value; OnPropertyChanged("Summe6"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe6 => Wert6 * Anzahl6;

        [UsedImplicitly]
        public decimal Wert7 => SelectedZaehlprotokoll.ZeilenListe[7].Wert;
        [UsedImplicitly]
        public int Anzahl7
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[7].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[7].Anzahl = value; OnPropertyChanged("Summe7"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe7 => Wert7 * Anzahl7;

        /// <summary>
        /// Row 8 follows the same pattern as rows 0 to 7.
        /// </summary>
        [UsedImplicitly]
        public decimal Wert8 => SelectedZaehlprotokoll.ZeilenListe[8].Wert;
        [UsedImplicitly]
        public int Anzahl8 
        { 
            // The null-conditional covers the whole chain, so a missing sheet yields 0 rather than
            // reading the row.
            get { return SelectedZaehlprotokoll?.ZeilenListe[8].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[8].Anzahl = value; OnPropertyChanged("Summe8"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe8 => Wert8 * Anzahl8;

        [UsedImplicitly]
        public decimal Wert9 => SelectedZaehlprotokoll.ZeilenListe[9].Wert;
        [UsedImplicitly]
        public int Anzahl9
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[9].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[9].Anzahl = value; OnPropertyChanged("Summe9"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe9 => Wert9 * Anzahl9;

        [UsedImplicitly]
        public decimal Wert10 => SelectedZaehlprotokoll.ZeilenListe[10].Wert;
        [UsedImplicitly]
        public int Anzahl10
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[10].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[10].Anzahl = value; OnPropertyChanged("Summe10"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe10 => Wert10 * Anzahl10; 

        [UsedImplicitly]
        public decimal Wert11 => SelectedZaehlprotokoll.ZeilenListe[11].Wert;
        [UsedImplicitly]
        public int Anzahl11
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[11].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[11].Anzahl = value; OnPropertyChanged("Summe11"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe11 => Wert11 * Anzahl11; 

        [UsedImplicitly]
        public decimal Wert12 => SelectedZaehlprotokoll.ZeilenListe[12].Wert;
        [UsedImplicitly]
        public int Anzahl12
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[12].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[12].Anzahl = value; OnPropertyChanged("Summe12"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe12 => Wert12 * Anzahl12; 

        [UsedImplicitly]
        public decimal Wert13 => SelectedZaehlprotokoll.ZeilenListe[13].Wert;
        [UsedImplicitly]
        public int Anzahl13
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[13].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[13].Anzahl = value; OnPropertyChanged("Summe13"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        [UsedImplicitly]
        public decimal? Summe13 => Wert13 * Anzahl13; 

        /// <summary>
        /// Index 14 is the last row read, which is why the sheet must hold at least fifteen rows.
        /// </summary>
        [UsedImplicitly]
        public decimal Wert14 => SelectedZaehlprotokoll.ZeilenListe[14].Wert;
        [UsedImplicitly]
        public int Anzahl14
        {
            get { return SelectedZaehlprotokoll?.ZeilenListe[14].Anzahl ?? 0; }
            set { SelectedZaehlprotokoll.ZeilenListe[14].Anzahl = value; OnPropertyChanged("Summe14"); OnPropertyChanged("Gesamtsumme"); OnPropertyChanged("Abweichung"); }  
        }
        /// <summary>
        /// The last of the fifteen terms that Gesamtsumme adds up.
        /// </summary>
        [UsedImplicitly]
        public decimal? Summe14 => Wert14 * Anzahl14;


        /// <summary>
        /// Every call in this class passes the name explicitly, so the CallerMemberName default is
        /// never used. The strings must match the property names exactly, because a misspelt name
        /// raises a change that no binding listens for.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When there are no subscribers the event is null, and no event is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Raised for every notification above. Binding code subscribes to it to refresh the view.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Writes the current selection and the list back into the shared state. It does nothing
        /// when no state is attached.
        /// </summary>
        public void Uebernahme()
        {
            // State may be unset before the controller is wired up.
            if (State == null)
                return;

            // Written under the same key that the SelectedZaehlprotokoll property declares in its
            // State attribute.
            State["SelectedZaehlprotokoll"] = SelectedZaehlprotokoll;
            // The list goes under the key "Zaehlprotokolle", and anything reading it back must use
            // that exact name.
            State["Zaehlprotokolle"] = ListeZaehlprotokolle;
        }

        /// <summary>
        /// Returns whatever the list creates. The selection is not changed and no event is raised,
        /// so the caller has to assign the result to SelectedZaehlprotokoll if the view should show
        /// it.
        /// </summary>
        public Zaehlprotokoll AddNewEntry(System.DateTime retVal)
        {
            // The date comes from ZaehlprotokollDateTimePicker.SelectedDate. Throws when the list
            // has not been loaded yet.
            return Zaehlprotokoll.AddNewZaehlprotokoll(retVal);
        }
    }


}
