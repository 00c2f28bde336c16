/*
 * Sets up the optional columns of one month sheet from the workbook settings. OnRunStarted clears
 * the data-area comments, activates the sheet and stores rowstart, which the private helpers
 * share. Each helper sets a width through CheckAndSetOptionalColumnWidth, where width 0 hides a
 * column, and some also colour, lock or caption cells. Report mode (Bericht) skips the
 * running-number and status columns and all colour and lock changes except one Skonto case.
 * Comments from the comments sheet are applied last.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Work item for updating the optional columns of a spread sheet from the settings
    /// </summary>
    internal class SetColumnsWorkItem : StepWorkItem
    {
        #region Fields

        /// <summary>
        /// The start data row for this month
        /// </summary>
        private int rowstart;

        #endregion

        #region Constants

        /// <summary>
        /// Used only in SetOptLfdNr as arguments to SetBorderLineStyle: the first two select the
        /// edge, the last two the line style.
        /// </summary>
        private const int BorderEdgeLeft = 7; // XlEdgeLeft
        private const int BorderEdgeRight = 10; // XlEdgeRight
        private const int XlNone = -4142;
        private const int XlContinuous = 1;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Marks this constructor for the object builder, which creates this item through
        /// WorkItems.AddNew in UpdateStatusColumnWorkItem.
        /// </summary>
        [InjectionConstructor]
        public SetColumnsWorkItem()
        {
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Must be set before Run; if it is null, the run logs an error and changes nothing.
        /// </summary>
        public ISheetWrapper Sheet { get; set; }

        /// <summary>
        /// Not null-checked, so it must be set before Run; it supplies the column constants, the
        /// settings and the master data.
        /// </summary>
        public NeuanlageContext Context { get; set; }
        
        /// <summary>
        /// Report mode: true skips the running-number and status columns, leaves the Gegenkonto,
        /// amount, UStart and USt columns untouched and changes the first Skonto caption.
        /// </summary>
        public bool Bericht { get; set; }

        #endregion
        #region Methods

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                if (Sheet == null)
                {
                    Tracer.Error("SolvaVel", "NoSheet");
                    return;
                }

                // Comments are cleared before any column changes and set up again at the end from
                // the comments sheet.
                Sheet.DeleteComments(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_START, Context.Constants.COL_BS_ENDE);

                Sheet.Activate();
                // Width calls get the row just above the first data row, while colour and lock
                // calls get ROW_BS_START itself; if ROW_BS_START were 12, widths would use row 11.
                rowstart = Context.Constants.ROW_BS_START - 1;

                if (!Bericht)
                {
                    this.SetOptLfdNr();
                    this.SetStatus();
                }

                // Only an exact true shows a cost column at COL_WIDTH_ZUSATZ; any other value
                // gives width 0 and hides it.
                this.SetKostSpalte(Context.Constants.COL_BS_KOST1, Context.WorkbookSettings.OptSpalteKost1 == true ? Context.Constants.COL_WIDTH_ZUSATZ : 0);
                this.SetKostSpalte(Context.Constants.COL_BS_KOST2, Context.WorkbookSettings.OptSpalteKost2 == true ? Context.Constants.COL_WIDTH_ZUSATZ : 0);
                this.SetKostSpalte(Context.Constants.COL_BS_KOSTMENGE, Context.WorkbookSettings.OptSpalteKostMenge == true ? Context.Constants.COL_WIDTH_ZUSATZ : 0);
                this.SetBeleg2();
                // Must run after the three SetKostSpalte calls, because SetKostSpalte can blank
                // the caption cells in which SetSkonto writes the balance captions.
                this.SetSkonto();

                if (!Bericht)
                {
                    // Spalten Gegenkonto, Betrag, UStart (Stammdaten) 
                    if (Context.WorkbookSettings.OptSpalteGegenkonto)
                    {
                        // The Gegenkonto, amount and UStart columns share one setting and are
                        // unlocked or locked together, with the standard or the locked colour.
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_GEGENKTO, Context.Constants.COLOR_STANDARD, false);
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_B, Context.Constants.COLOR_STANDARD, false);
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_U, Context.Constants.COLOR_STANDARD, false);
                    }
                    else
                    {
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_GEGENKTO, Context.Constants.COLOR_LOCKED, true);
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_B, Context.Constants.COLOR_LOCKED, true);
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_U, Context.Constants.COLOR_LOCKED, true);
                    }

                    if (Context.WorkbookSettings.OptSpalteUSt)
                    {
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_UST, Context.Constants.COLOR_STANDARD, false);
                    }
                    else
                    {
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_UST, Context.Constants.COLOR_LOCKED, true);
                    }
                }

                using (ISheetWrapper wsKommentare = Context.ExcelLegacyWrapper.FindSheet(Context.Constants.TAB_KOMMENTARE, Context.Workbook))
                {
                    // The row found for the name "Kommentare" plus one is passed to GetData, which
                    // reads five columns; a null result skips the comment setup.
                    int count = wsKommentare.GetRangeRow("Kommentare");
                    var items = wsKommentare.GetData(false, (count) + 1, 5);
                    if (items != null)
                    {
                        // The last argument is true only for German master data.
                        Sheet.SetupComments(items, Context.Constants.ROW_BS_START, Context.MdtStammdaten.Land == LandEnum.Deutschland);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the second document column at the wide extra width when its setting is on;
        /// otherwise width 0 hides it.
        /// </summary>
        private void SetBeleg2()
        {
            var width = 0d;
            if (Context.WorkbookSettings.OptSpalteBeleg2)
            {
                width = Context.Constants.COL_WIDTH_ZUSATZ_BREIT;
            }

            this.Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_BELEG2, width);
        }

        /// <summary>
        /// When discount is on, the column is shown and unlocked, except in report mode. When
        /// discount is off and a cost column is shown, the discount
        /// column is hidden and the balance captions move to the last shown cost column (quantity,
        /// then Kost2, then Kost1). With no cost column, the discount column stays visible but
        /// locked.
        /// </summary>
        private void SetSkonto()
        {
            // Of the checks on the cost settings that follow, the first whose value is exactly
            // true decides which column receives the balance captions.
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                if (Context.WorkbookSettings.OptSpalteSkonto)
                {
                    // The column is unlocked whether or not the width call reports a change.
                    Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_SKONTO, Context.Constants.COL_WIDTH_ZUSATZ);
                    if (!Bericht)
                    {
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_SKONTO, Context.Constants.COLOR_STANDARD, false);
                    }
                }
                else
                {
                    // Hat Kostenspalten
                    if (Context.WorkbookSettings.OptSpalteKostMenge == true)
                    {
                        this.SetKostColumnsSkonto(Context.Constants.COL_BS_KOSTMENGE);
                    }
                    else if (Context.WorkbookSettings.OptSpalteKost2 == true)
                    {
                        this.SetKostColumnsSkonto(Context.Constants.COL_BS_KOST2);
                    }
                    else if (Context.WorkbookSettings.OptSpalteKost1 == true)
                    {
                        this.SetKostColumnsSkonto(Context.Constants.COL_BS_KOST1);
                    }
                    else
                    {
                        Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_SKONTO, Context.Constants.COL_WIDTH_ZUSATZ);
                        Sheet.SetColumnColorAndLocked(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_SKONTO, Context.Constants.COLOR_LOCKED, true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the Skonto column and writes the three balance captions into the given cost
        /// column. In report mode the first caption reads "Saldo " instead of "Monatssaldo ".
        /// </summary>
        private void SetKostColumnsSkonto(int spalte)
        {
            using (Tracer.TraceMethod("SolvaVel", this, spalte))
            {
                Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_SKONTO, 0);
                Sheet.SetValue(Context.Constants.ROW_HD_DATA_3, spalte, Bericht ? "Saldo " : "Monatssaldo ");
                Sheet.SetValue(Context.Constants.ROW_HD_DATA_4, spalte, "Anfangssaldo ");
                Sheet.SetValue(Context.Constants.ROW_HD_DATA_5, spalte, "Endsaldo ");
            }
        }

        /// <summary>
        /// Sets the width of one cost column. Its three caption cells are blanked only when the
        /// width call reports a change, so captions stay put on unchanged runs.
        /// </summary>
        private void SetKostSpalte(int spalte, double width)
        {
            using (Tracer.TraceMethod("SolvaVel", this, spalte, width))
            {
                if (Sheet.CheckAndSetOptionalColumnWidth(rowstart, spalte, width))
                {
                    Sheet.SetValue(Context.Constants.ROW_HD_DATA_3, spalte, string.Empty);
                    Sheet.SetValue(Context.Constants.ROW_HD_DATA_4, spalte, string.Empty);
                    Sheet.SetValue(Context.Constants.ROW_HD_DATA_5, spalte, string.Empty);
                }
            }
        }

        /// <summary>
        /// A cash book or goods book always gets the status-date width, whatever OptSpalteStatus
        /// says. Otherwise the setting picks the status width, and width 0 hides the column.
        /// </summary>
        private void SetStatus()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var status = 0d;
                if (Context.MdtStammdaten.IsKassenbuch || Context.MdtStammdaten.IsWarenbuch)
                {
                    status = Context.Constants.COL_WIDTH_STATUSDAT;
                }
                else if (Context.WorkbookSettings.OptSpalteStatus)
                {
                    status = Context.Constants.COL_WIDTH_STATUS;
                }

                this.Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_STATUS, status);
            }
        }

        /// <summary>
        /// The running-number column is forced visible for a cash book or goods book, and otherwise
        /// follows OptSpalteLfdNr.
        /// </summary>
        private void SetOptLfdNr()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Lfd. Nr.
                if (Context.MdtStammdaten.IsKassenbuch || Context.MdtStammdaten.IsWarenbuch || Context.WorkbookSettings.OptSpalteLfdNr)
                {
                    if (this.Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_LFDNR, Context.Constants.COL_WIDTH_LFDNR))
                    {
                        // Wenn hier die Spalte B überhaupt erst angezeigt wird, muss diese Umrandung neu gesetzt werden, ist diese bereits vorhanden, passiert nichts
                        this.Sheet.SetBorderLineStyle("B4:B10", BorderEdgeRight, XlNone);
                        this.Sheet.SetBorderLineStyle("C4:C10", BorderEdgeLeft, XlNone);
                    }
                }
                else
                {
                    // Hiding the column draws solid borders on B4:B10 and C4:C10, where showing it
                    // removes them.
                    if (this.Sheet.CheckAndSetOptionalColumnWidth(rowstart, Context.Constants.COL_BS_LFDNR, 0))
                    {
                        // Wenn hier die Spalte B versteckt wird, muss diese Umrandung neu gesetzt werden, ist diese bereits vorhanden, passiert nichts
                        this.Sheet.SetBorderLineStyle("B4:B10", BorderEdgeRight, XlContinuous);
                        this.Sheet.SetBorderLineStyle("C4:C10", BorderEdgeLeft, XlContinuous);
                    }
                }
            }
        }

        #endregion
    }
}
