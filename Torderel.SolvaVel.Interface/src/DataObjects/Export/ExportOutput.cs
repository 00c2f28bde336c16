using System.Collections.Generic;

using Torderel.SolvaVel.Interface.Export;

namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// Class <see cref="ExportOutput"/>.
    /// </summary>
    public sealed class ExportOutput : BaseExportOutput {
        #region Members

        /// <summary>
        /// Base column that every sheet column constant is reduced by, so the stored Spalte values
        /// are zero-based positions within the exported block rather than sheet columns.
        /// </summary>
        private int offset;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportOutput"/> class.
        /// </summary>
        public ExportOutput() {
            // Created empty here; SetColumns does not fill it, so callers must add any
            // field-to-column entries themselves.
            Columns = new Dictionary<FieldNames, int>();
        }

        #endregion

        /// <summary>
        /// Sets the columns in the export output.
        /// </summary>
        /// <param name="context"></param>
        public void SetColumns(RunningContext context) {
            // All column positions below are relative to COL_BS_START. For example, with
            // COL_BS_START 2 and COL_BS_BELEG1 5, SpalteBelegfeld1 becomes 3.
            offset = context.Constants.COL_BS_START;
            var constants = context.Constants;
            var settings = context.WorkbookSettings;
            
            // Belegfeld1 is always mapped; the optional columns below stay null when their setting
            // is off.
            SpalteBelegfeld1 = constants.COL_BS_BELEG1 - offset;
            // The B and U key columns and the Gegenkonto column are set only together. If the
            // option is off they keep their previous values, which is null on a fresh instance.
            if (settings.OptSpalteGegenkonto) {
                SpalteBSchluessel = constants.COL_BS_B - offset;
                SpalteUSchluessel = constants.COL_BS_U - offset;
                SpalteGegenkonto = constants.COL_BS_GEGENKTO - offset; 
                BUmitGegenkonto = settings.BUmitGegenkonto;
            }
            SpalteBelegfeld2 = settings.OptSpalteBeleg2 ? constants.COL_BS_BELEG2 - offset : (int?)null;
            
            // The settings flags here are compared with true, so a null flag counts as off and
            // leaves the column null.
            SpalteKost1 = settings.OptSpalteKost1 == true ? constants.COL_BS_KOST1 - offset : (int?)null;
            SpalteKost2 = settings.OptSpalteKost2 == true ? constants.COL_BS_KOST2 - offset : (int?)null;
            SpalteKostMenge = settings.OptSpalteKostMenge == true ? constants.COL_BS_KOSTMENGE - offset : (int?)null;

            SpalteZusatzSteuer = settings.OptSpalteUSt == true ? constants.COL_BS_UST - offset : (int?)null;
            
            // Datum, export date and export status are AW columns, but they are reduced by the
            // same BS start offset as the rest.
            SpalteDatum = constants.COL_AW_DATUM - offset;
            SpalteLfdNr = constants.COL_BS_LFDNR - offset;
            SpalteExportDate = constants.COL_AW_DAT_EXPORTED - offset;
            SpalteExportStatus = constants.COL_AW_EXPORTSTATUS - offset;

            // Null means no Verrechnungskonto; the account number is only taken when the flag is
            // exactly true.
            Verrechnungskonto = settings.VerrechnungsKonto != true ? (int?)null : settings.KtoVerrechnung;
            
            // Kasse books carry one fixed account from the settings, while the other books read
            // the account per row from SpalteKonto.
            if (context.MdtStammdaten.IsKasse) {
                SpalteSkonto = constants.COL_BS_SKONTO - offset;
                SpalteSoll = constants.COL_BS_SOLL - offset;
                SpalteHaben = constants.COL_BS_HABEN - offset;
                SpalteBuchungstext = constants.COL_BS_TEXT - offset;
                Konto = settings.KtoNummer;
            } else {
                SpalteKonto = constants.COL_BS_KONTO - offset;
                // Wareneingang keeps Soll and Haben as they are. Every other non-Kasse book swaps
                // the two columns, so amounts are booked the other way round.
                if (context.MdtStammdaten.IsWareneingang) {
                    SpalteSoll = constants.COL_BS_SOLL - offset;
                    SpalteHaben = constants.COL_BS_HABEN - offset;
                } else {
                    SpalteSoll = constants.COL_BS_HABEN - offset;
                    SpalteHaben = constants.COL_BS_SOLL - offset;
                }
                // Only the first set text option applies. If none of them is set,
                // SpalteBuchungstext and SpalteZusatzNachricht stay 0 and SpalteBuchungstext2
                // stays null.
                if (settings.TextWarenArt) {
                    SpalteBuchungstext = constants.COL_BS_WARENART - offset;
                    SpalteZusatzNachricht = constants.COL_AW_ZUSATZ1 - offset;
                } else if (settings.TextNameOrt) {
                    SpalteBuchungstext = constants.COL_BS_NAMEORT - offset;
                    SpalteZusatzNachricht = constants.COL_AW_ZUSATZ2 - offset;
                } else if (settings.TextBeide) {
                    // With both texts selected, the order decides which column comes first in the
                    // Buchungstext; the extra message then comes from the Bezahlt column.
                    if (settings.NameOrtZuerst) {
                        SpalteBuchungstext = constants.COL_BS_NAMEORT - offset;
                        SpalteBuchungstext2 = constants.COL_BS_WARENART - offset;
                        SpalteZusatzNachricht = constants.COL_BS_BEZAHLT - offset;
                    } else {
                        SpalteBuchungstext = constants.COL_BS_WARENART - offset;
                        SpalteBuchungstext2 = constants.COL_BS_NAMEORT - offset;
                        SpalteZusatzNachricht = constants.COL_BS_BEZAHLT - offset;
                    }
                }

                SpalteRechnungsArt = constants.COL_AW_RECHNART - offset;
                SpalteWarenart = constants.COL_BS_WARENART - offset;
                SpalteNameOrt = constants.COL_BS_NAMEORT - offset;
            }
        }

        /// <summary>
        /// Gets or sets the verrechnungskonto.
        /// </summary>
        /// <value>
        /// The verrechnungskonto.
        /// </value>
        public int? Verrechnungskonto { get; set; }

        /// <summary>
        /// Gets the columns to be exported
        /// </summary>
        public Dictionary<FieldNames, int> Columns { get; }

        /// <summary>
        /// Gets or sets the spalte name ort.
        /// </summary>
        /// <value>
        /// The spalte name ort.
        /// </value>
        public int SpalteNameOrt { get; set; }

        /// <summary>
        /// Gets or sets the spalte warenart.
        /// </summary>
        /// <value>
        /// The spalte warenart.
        /// </value>
        public int SpalteWarenart { get; set; }

        /// <summary>
        /// Gets or sets the spalte rechnungs art.
        /// </summary>
        /// <value>
        /// The spalte rechnungs art.
        /// </value>
        public int SpalteRechnungsArt { get; set; }

        /// <summary>
        /// Gets or sets the spalte buchungstext2.
        /// </summary>
        /// <value>
        /// The spalte buchungstext2.
        /// </value>
        public int? SpalteBuchungstext2 { get; set; }

        /// <summary>
        /// Gets or sets the spalte zusatz nachricht.
        /// </summary>
        /// <value>
        /// The spalte zusatz nachricht.
        /// </value>
        public int SpalteZusatzNachricht { get; set; }

        /// <summary>
        /// Gets or sets the spalte konto.
        /// </summary>
        /// <value>
        /// The spalte konto.
        /// </value>
        public int? SpalteKonto { get; set; }

        /// <summary>
        /// Gets or sets the spalte belegfeld1.
        /// </summary>
        /// <value>
        /// The spalte belegfeld1.
        /// </value>
        public int SpalteBelegfeld1 { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        public ExportTarget Target { get; set; }

        /// <summary>
        /// Gets or sets the festschreibekennung.
        /// </summary>
        /// <value>
        /// The festschreibekennung.
        /// </value>
        public bool? Festschreibekennung { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use export pfad].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use export pfad]; otherwise, <c>false</c>.
        /// </value>
        public bool UseExportPfad { get; set; }
        /// <summary>
        /// Gets or sets the export pfad.
        /// </summary>
        /// <value>
        /// The export pfad.
        /// </value>
        public string ExportPfad { get; set; }
        /// <summary>
        /// Gets or sets the automatic bericht pfad.
        /// </summary>
        /// <value>
        /// The automatic bericht pfad.
        /// </value>
        public string AutoBerichtPfad { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [create email].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [create email]; otherwise, <c>false</c>.
        /// </value>
        public bool CreateEmail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [join export].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [join export]; otherwise, <c>false</c>.
        /// </value>
        public bool JoinExport { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is redo.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is redo; otherwise, <c>false</c>.
        /// </value>
        public bool IsRedo { get; set; }
        /// <summary>
        /// Gets or sets the diktatkuerzel.
        /// </summary>
        /// <value>
        /// The diktatkuerzel.
        /// </value>
        public string Diktatkuerzel { get; set; }

        /// <summary>
        /// Gets or sets the spalte skonto.
        /// </summary>
        /// <value>
        /// The spalte skonto.
        /// </value>
        public int? SpalteSkonto { get; set; }
        /// <summary>
        /// Gets or sets the spalte soll.
        /// </summary>
        /// <value>
        /// The spalte soll.
        /// </value>
        public int SpalteSoll { get; set; }
        /// <summary>
        /// Gets or sets the spalte haben.
        /// </summary>
        /// <value>
        /// The spalte haben.
        /// </value>
        public int SpalteHaben { get; set; }
        /// <summary>
        /// Gets or sets the spalte buchungstext.
        /// </summary>
        /// <value>
        /// The spalte buchungstext.
        /// </value>
        public int SpalteBuchungstext { get; set; }
       
        /// <summary>
        /// Gets or sets the konto.
        /// </summary>
        /// <value>
        /// The konto.
        /// </value>
        public int? Konto { get; set; }
        /// <summary>
        /// Gets or sets the spalte b schluessel.
        /// </summary>
        /// <value>
        /// The spalte b schluessel.
        /// </value>
        public int? SpalteBSchluessel { get; set; }
        /// <summary>
        /// Gets or sets the spalte u schluessel.
        /// </summary>
        /// <value>
        /// The spalte u schluessel.
        /// </value>
        public int? SpalteUSchluessel { get; set; }
        /// <summary>
        /// Gets or sets the spalte gegenkonto.
        /// </summary>
        /// <value>
        /// The spalte gegenkonto.
        /// </value>
        public int? SpalteGegenkonto { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [b umit gegenkonto].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [b umit gegenkonto]; otherwise, <c>false</c>.
        /// </value>
        public bool BUmitGegenkonto { get; set; }

        /// <summary>
        /// Gets or sets the spalte belegfeld2
        /// </summary>
        /// <value>
        /// The spalte belegfeld2.
        /// </value>
        public int? SpalteBelegfeld2 { get; set; }

        /// <summary>
        /// Gets or sets the spalte kost1.
        /// </summary>
        /// <value>
        /// The spalte kost1.
        /// </value>
        public int? SpalteKost1 { get; set; }
        /// <summary>
        /// Gets or sets the spalte kost2.
        /// </summary>
        /// <value>
        /// The spalte kost2.
        /// </value>
        public int? SpalteKost2 { get; set; }
        /// <summary>
        /// Gets or sets the spalte kost menge.
        /// </summary>
        /// <value>
        /// The spalte kost menge.
        /// </value>
        public int? SpalteKostMenge { get; set; }

        /// <summary>
        /// Gets or sets the spalte zusatz steuer.
        /// </summary>
        /// <value>
        /// The spalte zusatz steuer.
        /// </value>
        public int? SpalteZusatzSteuer { get; set; }

        /// <summary>
        /// Gets or sets the spalte datum.
        /// </summary>
        /// <value>
        /// The spalte datum.
        /// </value>
        public int SpalteDatum { get; set; }
        /// <summary>
        /// Gets or sets the spalte LFD nr.
        /// </summary>
        /// <value>
        /// The spalte LFD nr.
        /// </value>
        public int? SpalteLfdNr { get; set; }
        /// <summary>
        /// Gets or sets the spalte export date.
        /// </summary>
        /// <value>
        /// The spalte export date.
        /// </value>
        public int SpalteExportDate { get; set; }
        /// <summary>
        /// Gets or sets the spalte export status.
        /// </summary>
        /// <value>
        /// The spalte export status.
        /// </value>
        public int? SpalteExportStatus { get; set; }

        /// <summary>
        /// Gets or sets the name of the export file.
        /// </summary>
        /// <value>
        /// The name of the export file.
        /// </value>
        public string ExportFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ExportOutput"/> is a new workbook.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [create new workbook]; otherwise, <c>false</c>.
        /// </value>
        public bool NewWorkbook { get; set; }

        /// <summary>
        /// Gets or sets the selected workbook.
        /// </summary>
        /// <value>
        ///   <c>The name selected workbook</c>.
        /// </value>
        public WorkbooksExcelInstance SelectedWorkbook { get; set; }

        /// <summary>
        /// Gets or sets the sheetname.
        /// </summary>
        /// <value>
        /// The sheetname.
        /// </value>
        public string Sheetname { get; set; }
        
        /// <summary>
        /// Whether an existing export target may be replaced.
        /// </summary>
        public bool Overwrite { get; set; }

        /// <summary>
        /// Whether a GoBD report is produced with the export.
        /// </summary>
        public bool GobdReport { get; set; }
    }
}
