/*
 * Lets the user edit one booking row and, in split mode, build a list of partial bookings whose
 * amounts are netted against a total. Each field property reads and writes a working copy
 * (InternalRow), sets the dirty flag and raises PropertyChanged for binding. Uebernehmen validates
 * the working row, then either appends a clone of it to SplitBuchungen or writes it back into the
 * row picked by Edit. It then recomputes the running total and the remainder and clears the
 * fields, carrying chosen values over as the workbook settings direct. Row, Context, Split and the
 * other [State] members are injected, and Save hands the collected list to WriteLines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Buchungen
{
    /// <summary>
    /// Binds a booking-entry view to one working row and to the split list. Whenever the row can be
    /// absent, a getter returns null or false and a setter does nothing.
    /// </summary>
    [UsedImplicitly]
    public sealed class InputBuchungController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// Shows the confirmation and validation prompts. The Show result decides the flow in
        /// CheckForDirty, Uebernehmen and CheckBeleg.
        /// </summary>
        private readonly IMessageManager messageManager;
        /// <summary>
        /// Backing field for CarryAutoIncrement. It is mirrored into State whenever it changes.
        /// </summary>
        private bool carryAutoIncrement;
        private RunningContext context;
        private bool split;
        /// <summary>
        /// The row injected through the Row state. InternalRow holds a clone of it, so edits do not
        /// touch this object until the data is copied back elsewhere.
        /// </summary>
        private RowContent row;
        /// <summary>
        /// Set by every row field setter. It is reset only by Clear, ClearValues and SetDirtyFalse,
        /// and it is read by CheckForDirty.
        /// </summary>
        private bool dirty;

        /// <summary>
        /// The running net of all SplitBuchungen, kept as a non-negative amount plus a side in
        /// gesamtbetragEinnahmenAusgaben.
        /// </summary>
        private decimal gesamtbetrag;
        private string gesamtbetragEinnahmenAusgaben;
        /// <summary>
        /// What is still open of the split total, as a non-negative amount plus a side in
        /// restbetragEinnahmenAusgaben.
        /// </summary>
        private decimal restbetrag;
        private string restbetragEinnahmenAusgaben;
        /// <summary>
        /// Not null only while a line chosen by Edit is being changed. It is the list entry itself,
        /// so CopyValues writes straight into SplitBuchungen, and ClearText and Uebernehmen branch
        /// on it.
        /// </summary>
        private RowContent editRow;

        /// <summary>
        /// The current grid selection. SetSelectedItems always replaces it with a non-null list,
        /// which EditEnabled, DeleteEnabled, Edit and Delete rely on.
        /// </summary>
        [NotNull] private List<RowContent> listSelectedBuchungen;


        /// <summary>
        /// Published at work-item scope, so subscribers in the same work item receive the split
        /// list when Save runs.
        /// </summary>
        [EventPublication("WriteLines", PublicationScope.WorkItem)] [UsedImplicitly]
        public event EventHandler<DataEventArgs<List<RowContent>>> WriteLines;

        /// <summary>
        /// The working row that every field property binds to. It is a clone or a fresh RowContent,
        /// except in the one Context case where it is Row itself.
        /// </summary>
        private RowContent InternalRow { get; set; }

        [InjectionConstructor]
        public InputBuchungController([ServiceDependency] IMessageManager messageManager)
        {
            // Both lists are created here so that SplitBuchungen, which is get-only, and the
            // selection are never null.
            this.messageManager = messageManager;
            SplitBuchungen = new List<RowContent>();
            listSelectedBuchungen = new List<RowContent>();
        }

        [State("RowContent")] [UsedImplicitly]
        public RowContent Row
        {
            get { return row; }
            set
            {
                // The value must not be null, because Clone is called on it right away.
                row = value;
                // A clone keeps the injected row unchanged while the user types. If Clone does not
                // return a RowContent, InternalRow becomes null and every field property goes
                // inert.
                InternalRow = row.Clone() as RowContent;
                if (InternalRow != null)
                {
                    // The injected row's amount and side become the split total that CalculateRest
                    // starts from.
                    GesamtUmsatzSplit = InternalRow.Umsatz;
                    GesamtEinnahmenAusgabenSplit = InternalRow.EinnahmeAusgabe;
                    CalculateRest();
                }
            }
        }

        /// <summary>
        /// Recomputes the remainder from scratch: it starts at the total, or at the working row's
        /// amount when not in split mode, and nets each split line against it.
        /// </summary>
        private void CalculateRest()
        {
            RestbetragEinnahmenAusgaben = GesamtEinnahmenAusgabenSplit;
            // A missing amount counts as 0. In split mode the start is GesamtUmsatzSplit;
            // otherwise it is the working row's own Umsatz. Split must be evaluated first, because
            // InternalRow is read only in the non-split case.
            Restbetrag = Split ? GesamtUmsatzSplit ?? 0 : InternalRow.Umsatz ?? 0;
            foreach (RowContent rowContent in SplitBuchungen)
            {
                CalculateRest(rowContent);
            }
        }

        /// <summary>
        /// Nets one split line against the remainder. A line on the same side reduces it, and a
        /// line on the other side adds to it.
        /// </summary>
        private void CalculateRest(RowContent rowContent)
        {
            decimal value = rowContent.Umsatz ?? 0;
            if (RestbetragEinnahmenAusgaben == rowContent.EinnahmeAusgabe)
            {
                // Example with a remainder of 70 E. A 30 E line leaves 40 E, a 90 E line flips the
                // result to 20 A, and a 10 A line gives 80 E.
                if (Restbetrag >= value)
                {
                    Restbetrag -= value;
                }
                else
                {
                    // The line exceeds what is left on this side, so the surplus becomes a
                    // remainder on the opposite side. The amount stays non-negative.
                    Restbetrag = value - Restbetrag;
                    RestbetragEinnahmenAusgaben = RestbetragEinnahmenAusgaben == "E" ? "A" : "E";
                }
            }
            else
            {
                Restbetrag += value;
            }
        }

        [State("Split")]
        [UsedImplicitly]
        public bool Split
        {
            get { return split; }
            set
            {
                // Skipping equal values avoids a redundant PropertyChanged notification.
                if (value == split)
                {
                    return;
                }

                split = value;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public bool SplitEnabled
        {
            // Splitting is offered only when not already splitting, with a positive amount and a
            // date entered. A null amount counts as 0.
            get { return !Split && (Umsatz ?? (decimal) 0) > 0 && Datum != null; }
        }

        [UsedImplicitly]
        public bool IsWare { get; set; }

        [State("KontoLaenge")] [UsedImplicitly]
        public int KontoLaenge { get; set; }

        [State("Context")]
        [UsedImplicitly]
        public RunningContext Context
        {
            get { return context; }
            set
            {
                context = value;
                // A working row is created only if Row did not already supply one, so an existing
                // clone is never replaced here.
                if (InternalRow == null)
                {
                    // Outside split mode, the injected row itself becomes the working row, without
                    // a clone. Edits then write straight into it, unlike the clone that the Row
                    // setter makes.
                    if (!Split && Row != null)
                    {
                        InternalRow = Row;
                    }
                    else
                    {
                        // If Context is set before Row, this fresh row is later replaced by the
                        // clone from the Row setter.
                        InternalRow = new RowContent(context);
                    }
                }

                // Context must not be null. For a Kasse mandate, Konto is prefilled from the
                // workbook's KtoNummer through the setter, which marks the row dirty. Any other
                // mandate switches the view to Ware mode.
                if (context.MdtStammdaten.IsKasse)
                {
                    Konto = context.WorkbookSettings.KtoNummer.ToString();
                }
                else
                {
                    IsWare = true;
                }
            }
        }

        /// <summary>
        /// The total and side that the split lines must be netted against. The Row setter seeds
        /// them from the injected row.
        /// </summary>
        public string GesamtEinnahmenAusgabenSplit { get; set; }
        public decimal? GesamtUmsatzSplit { get; set; }

        [UsedImplicitly]
        public string BuchungstextCaption => IsWare ? "Name und Ort:" : "Buchungstext:";

        [UsedImplicitly]
        public decimal? Umsatz
        {
            get { return InternalRow?.Umsatz; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                // Unchanged values return early, so dirty stays as it is and no notification
                // fires.
                if (value == InternalRow.Umsatz)
                {
                    return;
                }

                InternalRow.Umsatz = value;
                dirty = true;
                OnPropertyChanged();
                // SplitEnabled depends on Umsatz, so the view must re-query it.
                OnPropertyChanged("SplitEnabled");
            }
        }

        [DisplayName(@"E/A")]
        [UsedImplicitly]
        public string EinnahmeAusgabe
        {
            get { return InternalRow?.EinnahmeAusgabe; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                // The comparison uses the raw input before normalization. Typing "e" on a row that
                // already holds "E" therefore still writes "E" and marks the row dirty.
                if (InternalRow.EinnahmeAusgabe != value)
                {
                    // Lowercase input is normalized: "e" and "s" map to "E", and "a" and "h" map
                    // to "A". Any other value is stored exactly as typed.
                    if (value == "e")
                    {
                        value = "E";
                    }

                    if (value == "a")
                    {
                        value = "A";
                    }
                    if (value == "s")
                    {
                        value = "E";
                    }

                    if (value == "h")
                    {
                        value = "A";
                    }
                    InternalRow.EinnahmeAusgabe = value;
                    dirty = true;
                    OnPropertyChanged("SplitEnabled");
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName(@"BU")]
        [UsedImplicitly]
        public string BuSchluessel
        {
            get { return InternalRow?.BuSchluessel; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (InternalRow.BuSchluessel != value)
                {
                    InternalRow.BuSchluessel = value;
                    dirty = true;
                    OnPropertyChanged();
                }
            }
        }

        [UsedImplicitly]
        public string Gegenkonto
        {
            get { return InternalRow?.Gegenkonto; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (InternalRow.Gegenkonto != value)
                {
                    InternalRow.Gegenkonto = value;
                    dirty = true;
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName(@"Belegfeld 1")]
        [UsedImplicitly]
        public string Belegfeld1
        {
            get { return InternalRow?.Belegfeld1; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Belegfeld1)
                {
                    return;
                }

                InternalRow.Belegfeld1 = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [DisplayName(@"Belegfeld 2")]
        [UsedImplicitly]
        public string Belegfeld2
        {
            get { return InternalRow?.Belegfeld2; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Belegfeld2)
                {
                    return;
                }

                InternalRow.Belegfeld2 = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public DateTime? Datum
        {
            get { return InternalRow?.Datum; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                // Equals on the nullable DateTime also treats two nulls as equal, so clearing an
                // already empty date does not set dirty.
                if (value.Equals(InternalRow.Datum))
                {
                    return;
                }

                InternalRow.Datum = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public string Konto
        {
            get { return InternalRow?.Konto; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (InternalRow.Konto != value)
                {
                    InternalRow.Konto = value;
                    dirty = true;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Konto is editable only in Ware mode, which the Context setter turns on for mandates that
        /// are not Kasse.
        /// </summary>
        [UsedImplicitly]
        public bool KontoReadOnly => !IsWare;

        [DisplayName("KOST1")]
        [UsedImplicitly]
        public string Kost1
        {
            get { return InternalRow?.Kost1; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (InternalRow.Kost1 != value)
                {
                    InternalRow.Kost1 = value;
                    dirty = true;
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName(@"KOST2")]
        [UsedImplicitly]
        public string Kost2
        {
            get { return InternalRow?.Kost2; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (InternalRow.Kost2 != value)
                {
                    InternalRow.Kost2 = value;
                    dirty = true;
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName(@"Kost-Menge")]
        [UsedImplicitly]
        public int? KostMenge
        {
            get { return InternalRow?.KostMenge; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.KostMenge)
                {
                    return;
                }

                InternalRow.KostMenge = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public decimal? Skonto
        {
            get { return InternalRow?.Skonto; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Skonto)
                {
                    return;
                }

                InternalRow.Skonto = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public string Buchungstext
        {
            get { return InternalRow?.Buchungstext; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Buchungstext)
                {
                    return;
                }

                InternalRow.Buchungstext = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [DisplayName(@"UST in %")]
        [UsedImplicitly]
        public decimal? Ust
        {
            get { return InternalRow?.Ust; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Ust)
                {
                    return;
                }

                InternalRow.Ust = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        [State("CarryAutoIncrement")]
        public bool CarryAutoIncrement
        {
            get { return carryAutoIncrement; }
            set
            {
                if (value == carryAutoIncrement)
                {
                    return;
                }

                carryAutoIncrement = value;
                // Writing to State keeps the flag in the shared work-item state, so the setting
                // outlives this controller. State may still be null before injection.
                if (State != null)
                {
                    State["CarryAutoIncrement"] = value;
                }
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public string Warenart
        {
            get { return InternalRow?.Warenart; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Warenart)
                {
                    return;
                }

                InternalRow.Warenart = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [DisplayName(@"Bezahlt am/durch")]
        [UsedImplicitly]
        public string Bezahlt
        {
            get { return InternalRow?.Bezahlt; }
            set
            {
                if (InternalRow == null)
                {
                    return;
                }

                if (value == InternalRow.Bezahlt)
                {
                    return;
                }

                InternalRow.Bezahlt = value;
                dirty = true;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public bool Kost1Enabled
        {
            get { return InternalRow != null && InternalRow.HasKost1; }
        }

        [UsedImplicitly]
        public bool Kost2Enabled
        {
            get { return InternalRow != null && InternalRow.HasKost2; }
        }

        [UsedImplicitly]
        public bool GegenkontoEnabled
        {
            get { return InternalRow != null && InternalRow.HasGegenkonto; }
        }

        [UsedImplicitly]
        public bool Beleg1Enabled
        {
            get { return InternalRow != null && InternalRow.HasBeleg1; }
        }

        /// <summary>
        /// During a split, Beleg and Datum come from the first line and are left out of the tab
        /// order.
        /// </summary>
        public bool BelegTabStop
        {
            get { return InternalRow != null && !Split && InternalRow.HasBeleg1; }
        }

        public bool DatumTabStop
        {
            get { return InternalRow != null && !Split; }
        }

        [UsedImplicitly]
        public bool Beleg2Enabled
        {
            get { return InternalRow != null && InternalRow.HasBeleg2; }
        }

        [UsedImplicitly]
        public bool KostMengeEnabled
        {
            get { return InternalRow != null && InternalRow.HasKostMenge; }
        }

        [UsedImplicitly]
        public bool SkontoEnabled
        {
            get { return InternalRow != null && InternalRow.HasSkonto; }
        }

        [UsedImplicitly]
        public bool UstEnabled
        {
            get { return InternalRow != null && InternalRow.HasUst; }
        }

        [UsedImplicitly]
        public bool KontoEnabled
        {
            get { return InternalRow != null && InternalRow.HasKonto; }
        }

        [State("Monat")] [UsedImplicitly]
        public int Monat { get; set; }

        [State("Jahr")] [UsedImplicitly]
        public int Jahr { get; set; }

        [UsedImplicitly]
        public decimal Gesamtbetrag
        {
            get { return gesamtbetrag; }
            set
            {
                if (gesamtbetrag != value)
                {
                    gesamtbetrag = value;
                    OnPropertyChanged();
                }
            }
        }

        [UsedImplicitly]
        public string GesamtbetragEinnahmenAusgaben
        {
            get { return gesamtbetragEinnahmenAusgaben; }
            set
            {
                if (gesamtbetragEinnahmenAusgaben != value)
                {
                    gesamtbetragEinnahmenAusgaben = value;
                    OnPropertyChanged();
                }
            }
        }

        [UsedImplicitly]
        public decimal Restbetrag
        {
            get { return restbetrag; }
            set
            {
                // Skipping equal values matters here because CalculateRest assigns this once per
                // split line.
                if (value == restbetrag)
                {
                    return;
                }

                restbetrag = value;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public string RestbetragEinnahmenAusgaben
        {
            get { return restbetragEinnahmenAusgaben; }
            set
            {
                if (value == restbetragEinnahmenAusgaben)
                {
                    return;
                }

                restbetragEinnahmenAusgaben = value;
                OnPropertyChanged();
            }
        }

        [UsedImplicitly]
        public List<RowContent> SplitBuchungen { get; }

        /// <summary>
        /// Returns true only when there are unsaved changes and the user answers No to message
        /// KB10072. Callers such as Edit treat true as a reason to stop.
        /// </summary>
        internal bool CheckForDirty()
        {
            if (dirty)
            {
                if (messageManager.Show<MessageResult>("KB10072") == MessageResult.No)
                {
                    return true;
                }
            }
            return false;
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, so setters can call this
            // without an argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        internal void ShowKostenstellen()
        {
            if (WorkItem == null)
            {
                return;
            }

            // The selector dialog is obtained as a work item and disposed when the using block
            // ends. If it does not implement IKostenstellenSelectorDialog, nothing happens.
            using (var item = WorkItem.Services.Get<IWorkItemManager>(true).GetWorkItem<IKostenstellenSelectorDialog>(WorkItem) as UIWorkItem)
            {
                var controller = item as IKostenstellenSelectorDialog;
                if (controller == null)
                {
                    return;
                }

                controller.Context = Context;
                // The current Kost1 is handed to the dialog as its starting text. Kost1 is
                // overwritten only when the dialog returns a selection.
                controller.SelectedText = Kost1 ?? "";
                item.Run();
                if (controller.SelectedObject != null)
                {
                    Kost1 = (controller.SelectedObject ?? "").ToString();
                }
            }
        }

        /// <summary>
        /// Opens the text-template selector. sortColumn decides which field a free-text result is
        /// written to, and the object results fill several fields at once.
        /// </summary>
        internal void ShowTextvorlagen(string sortColumn = "Gegenkonto")
        {
            if (WorkItem == null)
            {
                return;
            }

            using (var item = WorkItem.Services.Get<IWorkItemManager>(true).GetWorkItem<ITextvorlagenSelectorDialog>(WorkItem) as UIWorkItem)
            {
                var controller = item as ITextvorlagenSelectorDialog;
                if (controller == null)
                {
                    return;
                }

                controller.SortColumn = sortColumn;
                controller.Context = Context;
                // The dialog always starts from the current Gegenkonto, whatever sortColumn is.
                controller.SelectedText = Gegenkonto ?? "";
                item.Run();
                // Nothing is written back if the dialog returns neither an object nor a text, for
                // example when the user cancels it.
                if (controller.SelectedObject == null && controller.SelectedTextString == null)
                {
                    return;
                }

                // A non-empty text result takes precedence over any selected object. A sortColumn
                // not listed below writes nothing.
                if (!string.IsNullOrEmpty(controller.SelectedTextString))
                {
                    switch (sortColumn)
                    {
                        case "Gegenkonto":
                            Gegenkonto = controller.SelectedTextString;
                            return;
                        case "Text":
                        case "Buchungstext":
                            Buchungstext = controller.SelectedTextString;
                            return;
                        case "Warenart":
                            Warenart = controller.SelectedTextString;
                            break;
                    }
                    return;
                }
                var tvKasse = controller.SelectedObject as TextvorlagenKasseObject;
                if (tvKasse != null)
                {
                    // Gegenkonto, Kost1 and Kost2 are copied only where the working row supports
                    // that column. Buchungstext is always copied.
                    if (GegenkontoEnabled)
                    {
                        Gegenkonto = tvKasse.Gegenkonto;
                    }
                    Buchungstext = tvKasse.Buchungstext;
                    if (Kost1Enabled)
                    {
                        Kost1 = tvKasse.Kost1;
                    }
                    if (Kost2Enabled)
                    {
                        Kost2 = tvKasse.Kost2;
                    }
                }
                else
                {
                    var tvWare = controller.SelectedObject as TextvorlagenWareObject;
                    if (tvWare != null)
                    {
                        if (GegenkontoEnabled)
                        {
                            Gegenkonto = tvWare.Gegenkonto;
                        }
                        Buchungstext = tvWare.Text;
                        if (Kost1Enabled)
                        {
                            Kost1 = tvWare.Kost1;
                        }
                        if (Kost2Enabled)
                        {
                            Kost2 = tvWare.Kost2;
                        }
                        Warenart = tvWare.Warenart;
                        int kontonr;
                        // The Ware template's Konto is copied only when it parses as an int. Other
                        // values leave the current Konto unchanged.
                        if (int.TryParse(tvWare.Konto, out kontonr))
                        {
                            Konto = tvWare.Konto;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the working row through the property setters, so each cleared field raises its
        /// own notification.
        /// </summary>
        internal void Clear()
        {
            Umsatz = null;
            EinnahmeAusgabe = null;
            BuSchluessel = null;
            // Konto, Warenart and Bezahlt are kept for Kasse rows. There Konto comes from the
            // workbook settings set in Context.
            if (IsWare)
            {
                Konto = null;
                Warenart = null;
                Bezahlt = null;
            }

            Belegfeld1 = null;
            Belegfeld2 = null;
            Datum = null;
            Kost1 = null;
            Kost2 = null;
            KostMenge = null;
            Skonto = null;
            Buchungstext = null;
            Ust = null;

            // The setters above set dirty again, so it has to be reset after them.
            dirty = false;
        }

        /// <summary>
        /// Returns false only when a split has been fully distributed and the user answers Yes to
        /// KB10080. Every other outcome, including a failed validation, returns true.
        /// </summary>
        internal bool Uebernehmen()
        {
            if (!CheckBuchung())
            {
                return true;
            }

            // No line is being edited, so the working row is appended as a new split line.
            // Otherwise the edited list entry receives the working values.
            if (editRow == null)
            {
                AddEntry();
            }
            else
            {
                CopyValues();
                CalculateGesamt();
                // When editing, the remainder is recomputed only in split mode, the same as in
                // AddEntry.
                if (split)
                {
                    CalculateRest();
                }
            }

            // Runs after the totals are updated, because ClearValues reads Restbetrag to prefill
            // the next split line.
            ClearValues();

            // A remainder of 0 means the split lines net exactly to the total. The next line's
            // amount is then cleared before the user is asked.
            if (Split && Restbetrag == 0)
            {
                Umsatz = null;
                if (messageManager.Show<MessageResult>(WorkItem, "KB10080") == MessageResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the total from an empty side. The first split line therefore sets the starting
        /// side in CalculateGesamt(RowContent).
        /// </summary>
        private void CalculateGesamt()
        {
            Gesamtbetrag = 0;
            GesamtbetragEinnahmenAusgaben = string.Empty;
            foreach (RowContent rowContent in SplitBuchungen)
            {
                CalculateGesamt(rowContent);
            }
        }

        private void CopyValues()
        {
            // Fill copies the working values into the list entry chosen by Edit. Clearing editRow
            // then ends edit mode.
            editRow.Fill(InternalRow);
            editRow = null;
        }

        private void ClearValues()
        {
            //Fuer die Schleppfunktion werden die Werte kopiert
            string belegfeld1 = Belegfeld1;
            // Every carried value is read before Clear wipes the row. Each one is restored only if
            // its Schleppen setting is true, and a null setting counts as false.
            DateTime? datum = Datum;
            string gegenkonto = Gegenkonto;
            string konto = Konto;
            string kost1 = Kost1;
            string buchungstext = Buchungstext;
            decimal? ust = Ust;
            string warenart = Warenart;

            // Clearing and carrying over happen only outside split mode. During a split, the other
            // fields stay as they are for the next partial line.
            if (!Split)
            {
                Clear();

                // Auto-increment takes precedence over carrying Belegfeld1 unchanged. It applies
                // only when a Belegfeld1 was entered.
                if (CarryAutoIncrement && !string.IsNullOrEmpty(belegfeld1))
                {
                    Belegfeld1 = Utilities.AutoIncrement(belegfeld1);
                }
                else if (Context.WorkbookSettings.SchleppenBeleg1.GetValueOrDefault())
                {
                    Belegfeld1 = belegfeld1;
                }
                
                if (Context.WorkbookSettings.SchleppenDatum.GetValueOrDefault())
                {
                    Datum = datum;
                }

                if (Context.WorkbookSettings.SchleppenGegKto.GetValueOrDefault())
                {
                    Gegenkonto = gegenkonto;
                }

                if (Context.WorkbookSettings.SchleppenKost1.GetValueOrDefault())
                {
                    Kost1 = kost1;
                }

                if (Context.WorkbookSettings.SchleppenText.GetValueOrDefault())
                {
                    Buchungstext = buchungstext;
                }

                if (Context.WorkbookSettings.SchleppenUSt.GetValueOrDefault())
                {
                    Ust = ust;
                }

                // Konto and Warenart are carried only for mandates that are not Kasse. This
                // matches Clear, which empties them only in Ware mode.
                if (!Context.MdtStammdaten.IsKasse)
                {
                    if (Context.WorkbookSettings.SchleppenKonto.GetValueOrDefault())
                    {
                        Konto = konto;
                    }

                    if (Context.WorkbookSettings.SchleppenWarenArt.GetValueOrDefault())
                    {
                        Warenart = warenart;
                    }
                }
            }

            // In split mode the next line is prefilled with the open remainder and its side, so
            // the user only confirms or changes them.
            if (Split)
            {
                Umsatz = Restbetrag;
                EinnahmeAusgabe = RestbetragEinnahmenAusgaben;
            }

            dirty = false;
        }

        private void AddEntry()
        {
            // A clone is stored, so later edits to the working row do not change the line already
            // in the list.
            var rowContent = InternalRow.Clone() as RowContent;
            if (rowContent == null)
            {
                // A clone that is not a RowContent cannot be stored, so the entry is rejected with
                // an exception.
                throw new SolvaVelException("Konnte Buchungszeile nicht kopieren");
            }

            SplitBuchungen.Add(rowContent);
            CalculateGesamt();
            if (split)
            {
                CalculateRest();
            }
        }

        /// <summary>
        /// Nets one line into the total. Example: 50 E followed by 80 A gives -30, which is flipped
        /// to 30 A. A third line of 10 A then gives 40 A.
        /// </summary>
        private void CalculateGesamt(RowContent rowContent)
        {
            string einnahmeausgabe = rowContent.EinnahmeAusgabe;
            decimal value = rowContent.Umsatz ?? 0;
            // An empty side means no line has been counted yet, so this line's amount and side
            // become the starting total.
            if (string.IsNullOrEmpty(GesamtbetragEinnahmenAusgaben))
            {
                GesamtbetragEinnahmenAusgaben = einnahmeausgabe;
                Gesamtbetrag = value;
            }
            else
            {
                if (GesamtbetragEinnahmenAusgaben == einnahmeausgabe)
                {
                    Gesamtbetrag += value;
                }
                else
                {
                    Gesamtbetrag -= value;
                    // A negative result means the opposite side now prevails. The side is flipped
                    // and the amount kept positive.
                    if (Gesamtbetrag < 0)
                    {
                        GesamtbetragEinnahmenAusgaben = GesamtbetragEinnahmenAusgaben == "E" ? "A" : "E";
                        Gesamtbetrag = Math.Abs(Gesamtbetrag);
                    }
                }
            }
        }

        /// <summary>
        /// The Belegfeld checks can prompt and stop on their own. After that, every missing
        /// required field is collected and reported together in one list message.
        /// </summary>
        private bool CheckBuchung()
        {
            if (!CheckBeleg(Belegfeld1, true))
            {
                return false;
            }

            if (!CheckBeleg(Belegfeld2, false))
            {
                return false;
            }

            IMessageCollection messages = messageManager.CreateMessageCollection();
            if (string.IsNullOrEmpty(EinnahmeAusgabe))
            {
                messages.Add(messageManager.GetMessageObject("KB10065"));
            }
            // A missing date is rejected unless the workbook allows zero values.
            if (Datum == null && !Context.WorkbookSettings.AllowZeroValues)
            {
                messages.Add(messageManager.GetMessageObject("KB10066"));
            }
            if (Context.WorkbookSettings.NeedsSpalteBeleg1 && string.IsNullOrEmpty(Belegfeld1))
            {
                messages.Add(messageManager.GetMessageObject("KB10067"));
            }
            if (Context.WorkbookSettings.NeedsSpalteKonto && string.IsNullOrEmpty(Konto))
            {
                messages.Add(messageManager.GetMessageObject("KB10068"));
            }
            // A Gegenkonto of "0" counts as missing, just like an empty one.
            if (Context.WorkbookSettings.NeedsSpalteGegenKto && (String.IsNullOrEmpty(Gegenkonto) || Gegenkonto == "0"))
            {
                messages.Add(messageManager.GetMessageObject("KB10069"));
            }
            if (Context.WorkbookSettings.NeedsSpalteKost1 && string.IsNullOrEmpty(Kost1))
            {
                messages.Add(messageManager.GetMessageObject("KB10070"));
            }
            if (Context.WorkbookSettings.NeedsSpalteKost2 && string.IsNullOrEmpty(Kost2))
            {
                messages.Add(messageManager.GetMessageObject("KB10071"));
            }
            if (messages.Count > 0)
            {
                messageManager.Show(messages, "Liste");
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty value passes. An invalid one is reported together with the corrected value from
        /// CheckBelegfeld. Yes writes the correction into the field chosen by b (Belegfeld1 when
        /// true, Belegfeld2 when false) and passes, and any other answer fails.
        /// </summary>
        private bool CheckBeleg(string belegfeld1, bool b)
        {
            if (string.IsNullOrEmpty(belegfeld1))
            {
                return true;
            }

            string correctBeleg;
            if (!Utilities.CheckBelegfeld(belegfeld1, out correctBeleg))
            {
                var result = messageManager.Show<MessageResult>("KB10079", b ? @"Belegfeld 1" : @"Belegfeld2", belegfeld1,
                    correctBeleg);
                if (result == MessageResult.Yes)
                {
                    if (b)
                    {
                        Belegfeld1 = correctBeleg;
                    }
                    else
                    {
                        Belegfeld2 = correctBeleg;
                    }
                    return true;
                }
                return false;
            }
            return true;
        }

        internal void SetDirtyFalse()
        {
            dirty = false;
        }

        /// <summary>
        /// Raises WriteLines with the SplitBuchungen list instance itself. If no handler is
        /// attached, nothing happens.
        /// </summary>
        internal void Save()
        {
            this.WriteLines?.Invoke(this, new DataEventArgs<List<RowContent>>(SplitBuchungen));
        }

        internal void SetSelectedItems(IEnumerable<RowContent> elements)
        {
            // The sequence is materialized once, so it is not enumerated twice. A null argument
            // throws from ToArray.
            var rowContents = elements as RowContent[] ?? elements.ToArray();
            listSelectedBuchungen = !rowContents.Any()
                    ? new List<RowContent>()
                    : rowContents.ToList();

            // The selection drives both button states, so both are re-queried.
            OnPropertyChanged("EditEnabled");
            OnPropertyChanged("DeleteEnabled");
        }

        [UsedImplicitly]
        public bool EditEnabled => listSelectedBuchungen.Count == 1;

        [UsedImplicitly]
        public bool DeleteEnabled => listSelectedBuchungen.Count > 0;

        internal void Edit()
        {
            // Edit refuses to start if the user keeps unsaved input, or if the selection is not
            // exactly one row.
            if (CheckForDirty() || listSelectedBuchungen.Count != 1)
            {
                return;
            }

            // editRow keeps the list entry, and InternalRow gets a clone of it. Changes are staged
            // until Uebernehmen copies them back through CopyValues.
            editRow = listSelectedBuchungen[0];
            InternalRow = editRow.Clone() as RowContent;
            // ClearText depends on editRow, which was just set.
            OnPropertyChanged("ClearText");
        }

        [UsedImplicitly]
        public string ClearText => editRow == null ? "Zeile leeren" : "Bearbeiten beenden";

        // ReSharper disable once UnusedMember.Global
        public IMessageManager MessageManager
        {
            get { return messageManager; }
        }

        internal void Delete()
        {
            if (listSelectedBuchungen.Count == 0)
            {
                return;
            }

            // Each selected line is removed from the split list by Remove's equality match.
            // Selected lines that are not in the list are skipped.
            foreach (var rowContent in listSelectedBuchungen)
            {
                SplitBuchungen.Remove(rowContent);
            }
            // The total, and in split mode the remainder, are rebuilt from the lines that are
            // left.
            CalculateGesamt();
            if (Split)
            {
                CalculateRest();
            }
        }
    }
}
