/*
 * Exports one sheet's booking rows to a chosen target. OnRunStarted builds the file name from the
 * sheet name, the export time and the master data. It then opens the exporter from the export
 * service, writes a header made by FillHeader and hands over to DoExport. DoExport turns each row
 * into a field dictionary through the Set helpers, which also build a BelegInfo text, and writes
 * the row. Rows that are written get a date and status in Item's arrays, and WriteExportStatus
 * writes these back into the workbook unless the run is a redo. Close then yields the final file.
 * The Excel target instead copies the raw data into a sheet during FillHeader and returns early.
 * Context, ExportSettings and Item must be set before the run starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Interface.Export;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    internal class DoExportWorkItem : StepWorkItem
    {
        /// <summary>
        /// Gives access to the client master data (MdtStammdaten), the workbook settings, the Excel
        /// wrapper, the open workbook and the sheet layout constants; it is read only inside this
        /// class.
        /// </summary>
        public RunningContext Context { private get; set; }

        /// <summary>
        /// Set only when Close reports 0; for the XML target it ends up as the copy in ExportPfad,
        /// not the temp file.
        /// </summary>
        public string ExportFile { get; private set; }

        public ExportOutput ExportSettings { private get; set; }

        /// <summary>
        /// The sheet being exported; this class writes ExportDate, File, HeaderInfo, the status and
        /// date arrays, Exported and Error into it.
        /// </summary>
        public ExportOutputTarget Item { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod( "SolvaVel", this ))
            {
                Guard.MemberNotNull( Context, "Context" );
                Guard.MemberNotNull( ExportSettings, "ExportSettings" );
                Guard.MemberNotNull( Item, "Item" );

                IExport export;
                var exportService = Services.Get< IExportService >( true );

                // Taken once, so the file name, the header and every row's export date all share
                // the same timestamp.
                Item.ExportDate = DateTime.Now;
                // On a redo the timestamp of the first earlier export is put in front of the new
                // timestamp, with no separator between them; it is empty when there are no earlier
                // dates.
                var redo = ExportSettings.IsRedo ? GetRedo() : "";
                // The sheet name must hold month and year separated by a dot, e.g. "3.2024" gives
                // month "03" and year "2024".
                var month = GetMonth( Item.SheetName );
                var year = GetYear( Item.SheetName );

                switch (ExportSettings.Target)
                {
                    case ExportTarget.TorderelFormat:
                        export = exportService.GetTorderelFormatManager();
                        // The prefix depends on SupportGoBd and the book type: cash book KB_ or
                        // KE_, incoming WE_ or RE_, otherwise WA_ or RA_.
                        if (Context.MdtStammdaten.SupportGoBd)
                        {
                            // Berater and Mandant are zero-padded to 7 and 5 digits, e.g. 1234 and
                            // 56 become 0001234 and 00056, and null becomes 0. The prefix is glued
                            // straight after the leading text, and the redo part straight before
                            // the timestamp.
                            Item.File = string.Format( "DTVF_{0}{1:D7}_{2:D5}_{3}_{4}_{5}{6:yyyy-MM-dd_HHmmss}",
                                                        Context.MdtStammdaten.IsKasse ? "KB_" : (Context.MdtStammdaten.IsWareneingang ? "WE_" : "WA_"),
                                                        Context.MdtStammdaten.Berater ?? 0,
                                                        Context.MdtStammdaten.Mandant ?? 0,
                                                        (year),
                                                        (month),
                                                        (redo),
                                                        Item.ExportDate );
                        }
                        else
                        {
                            Item.File = string.Format( "DTVF_{0}{1:D7}_{2:D5}_{3}_{4}_{5}{6:yyyy-MM-dd_HHmmss}",
                                                        Context.MdtStammdaten.IsKasse ? "KE_" : (Context.MdtStammdaten.IsWareneingang ? "RE_" : "RA_"),
                                                        Context.MdtStammdaten.Berater ?? 0,
                                                        Context.MdtStammdaten.Mandant ?? 0,
                                                        (year),
                                                        (month),
                                                        (redo),
                                                        Item.ExportDate );
                        }

                        export.Open( ExportSettings.ExportPfad, Item.File );

                        // FillHeader replaces Item.HeaderInfo, so it must run after Open and
                        // before WriteHeader.
                        FillHeader( ExportTarget.TorderelFormat );

                        export.WriteHeader( Item.HeaderInfo );

                        break;

                    case ExportTarget.TorderelXml:
                        export = exportService.GetTorderelXmlManager( this );

                        // The XML name has no type-dependent prefix and no redo part; only the
                        // timestamp tells two runs on the same sheet apart.
                        Item.File = String.Format( "KB_DVXML_{0:D7}_{1:D5}_{2}_{3}_{4:yyyy-MM-dd_HHmmss}",
                                                    Context.MdtStammdaten.Berater ?? 0,
                                                    Context.MdtStammdaten.Mandant ?? 0,
                                                    (year),
                                                    (month),
                                                    Item.ExportDate );


                        // The XML exporter writes into a fresh temp folder named by the current
                        // second; the file is copied into ExportPfad after Close.
                        var dir = Directory.CreateDirectory( Path.Combine(Path.GetTempPath(),"KaWa"+DateTime.Now.ToString("yyyyMMdd_HHmmss")));
                        export.Open( dir.FullName, Item.File );

                        FillHeader( ExportTarget.TorderelXml );

                        export.WriteHeader( Item.HeaderInfo );

                        break;

                    case ExportTarget.Ascii:
                        export = exportService.GetAsciiExport();

                        // Item.File gets a name here, but Open below uses
                        // ExportSettings.ExportFile as the target.
                        if (Context.MdtStammdaten.SupportGoBd)
                        {
                            // The prefix keeps its own underscore and the format adds another one,
                            // so cash book client 56 on sheet "3.2024" gives "KB__00056_2024_03".
                            Item.File = string.Format( "{0}_{1:D5}_{2}_{3}" ,
                                                        Context.MdtStammdaten.IsKasse ? "KB_" : Context.MdtStammdaten.IsWareneingang ? "WE_" : "WA_",
                                                        Context.MdtStammdaten.Mandant ?? 0, year, month );
                        }
                        else
                        {
                            Item.File = string.Format( "{0}_{1:D5}_{2}_{3}" ,
                                                        Context.MdtStammdaten.IsKasse ? "KE_" : Context.MdtStammdaten.IsWareneingang ? "RE_" : "RA_",
                                                        Context.MdtStammdaten.Mandant ?? 0,
                                                        (year),
                                                        (month) );
                        }

                        export.Open( ExportSettings.ExportFile );

                        FillHeader( ExportTarget.Ascii );

                        export.WriteHeader( Item.HeaderInfo );

                        break;

                    // FillHeaderExcel does the whole Excel export. Success is set even when it
                    // caught a SolvaVelException; that error then shows only in Item.Error.
                    case ExportTarget.ExportExcel:
                    default:
                        FillHeader( ExportTarget.ExportExcel );

                        Success = true;
                        return;
                }

                if (export == null)
                {
                    throw new SolvaVelException( "Unbekannter Export" );
                }

                // All rows are written and the status arrays are updated before Close, so Close
                // sees the complete file.
                DoExport( export );

                try
                {
                    string fileName;
                    // A return code of 0 means success; any other code leaves ExportFile and
                    // Success as they were.
                    if (export.Close( out fileName ) == 0)
                    {
                        ExportFile = fileName;
                        Success = true;

                        // XML-Datei wird in das Temp-Verzeichnis exportiert. Wenn man die DB-Settings nicht mehr hat, kann man an die Datei auch nicht mehr ran.
                        if (ExportSettings.Target == ExportTarget.TorderelXml)
                        {
                            FileInfo fileInfo = new FileInfo( ExportFile );

                            string target = Path.Combine( ExportSettings.ExportPfad, fileInfo.Name );
                            // File.Copy does not overwrite, so an existing file of the same name
                            // in ExportPfad throws. The catch below then shows the message and
                            // sets Success to false.
                            File.Copy( ExportFile, target );
                            ExportFile = target;
                        }
                        // The success flag is kept only if the final file can really be found.
                        if (!File.Exists( ExportFile ))
                        {
                            Success = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error( "SolvaVel", ex );
                    Services.Get< IMessageManager >( true ).Show< MessageResult >( "KB10074", ex.Message );
                    Success = false;
                }
            }
        }

        /// <summary>
        /// Takes the text before the first dot and left-pads it to two characters with '0'.
        /// </summary>
        private string GetMonth( string itemSheetName )
        {
            return itemSheetName.Split( ('.') )[0].PadLeft( 2, '0' );
        }

        private string GetYear( string itemSheetName )
        {
            // Takes the text after the first dot; a sheet name without a dot makes this throw
            // IndexOutOfRangeException.
            return itemSheetName.Split( ('.') )[1].PadLeft( 4, '0' );
        }

        /// <summary>
        /// Puts the message into slot 2, or into slot 3 when WriteZusatzKasse or WriteZusatzWare
        /// already used slot 2. It must therefore run after them, since Dictionary.Add throws on a
        /// repeated key.
        /// </summary>
        private static void WriteNachricht( BelegInfo bl, Dictionary< FieldNames, String > row )
        {
            var nachricht = bl.GetNachricht();
            if (!String.IsNullOrEmpty( nachricht ))
            {
                var f1 = FieldNames.beleginfoart2;
                var f2 = FieldNames.beleginfoinhalt2;


                if (row.ContainsKey( f1 ))
                {
                    f1 = FieldNames.beleginfoart3;
                    f2 = FieldNames.beleginfoinhalt3;
                }
                row.Add( f1, "D_Nachricht" );
                row.Add( f2, nachricht );
            }
        }

        /// <summary>
        /// Doubles, as Excel returns numbers, are turned into text as they are. Any other value
        /// loses its spaces and is kept only if it parses as a long, e.g. "1200 " gives "1200"
        /// while "12A0" gives an empty string.
        /// </summary>
        [NotNull]
        private string ConvertKonto( dynamic o )
        {
            if (o == null)
            {
                return String.Empty;
            }

            if (o is double)
            {
                return o.ToString();
            }

            var konto = o.ToString().Replace( " ", ("") );
            long kontoNummer;
            return !long.TryParse( konto, out kontoNummer ) ? String.Empty : konto;
        }

        private void DoExport( IExport export )
        {
            using (Tracer.TraceMethod( "SolvaVel", export ))
            {
                // Never true when called from OnRunStarted, because the Excel case returns before
                // DoExport.
                if (ExportSettings.Target == ExportTarget.ExportExcel)
                {
                    return;
                }

                foreach (var rowExport in Item.Rows)
                {
                    // In ASCII mode every row, including NoExport and Ignore rows, is passed
                    // through as a text line, and the status arrays stay untouched.
                    if (ExportSettings.Target == ExportTarget.Ascii)
                    {
                        WriteAsciiLine( rowExport, export );
                    }
                    else if (rowExport.NoExport)
                    {
                        // Status for skipped rows is written at rowExport.Row, shifted down by one
                        // for a zero-based array, as in the exported branch below.
                        Item.ExportStatusColumn[rowExport.Row - (Item.ExportStatusColumn.GetLowerBound( 0 ) == 0 ? 1 : 0), Item.ExportStatusColumn.GetLowerBound( 1 )] = (int)ExportStatus.NoExportNecessary;
                    }
                    else if (rowExport.Ignore)
                    {
                        Item.ExportStatusColumn[rowExport.Row - (Item.ExportStatusColumn.GetLowerBound( 0 ) == 0 ? 1 : 0), Item.ExportStatusColumn.GetLowerBound( 1 )] = (int)ExportStatus.Ignore;
                    }
                    else
                    {
                        // Each row gets a fresh BelegInfo and a fresh dictionary; the helpers add
                        // keys with Add, so any key may be set only once per row.
                        var bl = new BelegInfo( Context.MdtStammdaten.Waehrung );
                        var row = new Dictionary< FieldNames, String >();

                        // Order matters here. SetUmsatz stores bl.Umsatz, which SetUst needs for
                        // the net amount. SetBuSchluessel runs before SetGegenkonto, so that
                        // SetGegenkonto adds its own key only when none was set. SetGegenkonto
                        // fills the konto field and SetKonto the gegenkonto field.
                        SetUmsatz( rowExport, row, bl );
                        SetBuSchluessel( rowExport, row );
                        SetGegenkonto( rowExport, row, bl );
                        SetBelegfeld1( rowExport, row, bl );
                        SetBelegfeld2( rowExport, row, bl );
                        SetDatum( rowExport, row, bl );
                        SetKonto( rowExport, row );
                        // When the workbook setting KostAlsStueck is on, the first cost column is
                        // written as a quantity field instead of kost1.
                        SetKost( ExportSettings.SpalteKost1, row, rowExport, (Context.WorkbookSettings.KostAlsStueck ?? false) ? FieldNames.stueck : FieldNames.kost1 );
                        SetKost( ExportSettings.SpalteKost2, row, rowExport, FieldNames.kost2 );
                        SetKostMenge( rowExport, row );
                        SetSkonto( rowExport, row, bl );
                        SetBuchungstext( rowExport, row, bl );
                        SetNameOrt( rowExport, bl );
                        SetArtikel( rowExport, bl );
                        SetUst( rowExport, row, bl );

                        // The XML target adds the currency per row; the format target adds the
                        // BelegInfo texts as extra info fields.
                        switch (ExportSettings.Target)
                        {
                            case ExportTarget.TorderelXml:
                                SetCurrency( row, Context.MdtStammdaten.Waehrung );
                                break;
                            case ExportTarget.TorderelFormat:
                                SetZusatzInfos( rowExport, bl );
                                WriteZusatzInfos( bl, row );
                                break;
                            case ExportTarget.Ascii:
                                // no additional stuff for torderel-format written
                                break;
                        }

                        // A row counts as exported only when WriteRow returns true. On a redo,
                        // only the row flag is set and the earlier dates and statuses stay as they
                        // were.
                        if (export.WriteRow( row ) && ExportSettings.Target != ExportTarget.Ascii)
                        {
                            rowExport.Exported = true;
                            if (!ExportSettings.IsRedo)
                            {
                                int rowIndex = rowExport.Row;
                                // Row numbers are sheet rows counted from 1. For a zero-based
                                // array, row 5 goes to index 4; for an array with lower bound 1,
                                // as Excel returns them, it stays 5.
                                if (Item.ExportDatesColumn.GetLowerBound( 0 ) == 0)
                                {
                                    rowIndex--;
                                }

                                Item.ExportDatesColumn[rowIndex, Item.ExportDatesColumn.GetLowerBound( 1 )] = Item.ExportDate;
                                Item.ExportStatusColumn[rowIndex, Item.ExportStatusColumn.GetLowerBound( 1 )] = (int)ExportStatus.Exported;
                            }
                        }
                    }
                }

                // Skipped on redo, so the sheet keeps the dates of the first export.
                if (!ExportSettings.IsRedo)
                {
                    WriteExportStatus();
                }
            }
        }

        private void SetCurrency( Dictionary< FieldNames, string > row, string currency )
        {
            row.Add( FieldNames.waehrungskennungbw, currency );
        }

        /// <summary>
        /// Takes the last day of the month of the latest row date and caps it at the end of the
        /// fiscal year. Without WjEnde, the end is WjBeginn plus one year minus one day, e.g. a
        /// fiscal year starting on the first of a month ends on the last day of the month before it
        /// one year later.
        /// </summary>
        private DateTime DtEnde()
        {
            var dtEnde = Item.MaxDateTime;
            var monatsende = new DateTime( dtEnde.Year, dtEnde.Month, 1 ).AddMonths( 1 ).AddDays( -1 );
            var wjEnde = Context.MdtStammdaten.WjEnde ?? (Context.MdtStammdaten.WjBeginn.GetValueOrDefault().AddYears( 1 ).AddDays( -1 ));
            if (monatsende > wjEnde) monatsende = wjEnde;
            return monatsende;
        }

        /// <summary>
        /// Builds the header for the format target. The account length defaults to 4, and a null
        /// Berater or Mandant gives an empty string through Nullable.ToString.
        /// </summary>
        private void FillHeaderTorderelFormat()
        {
            if (Item.HeaderInfo == null)
            {
                Item.HeaderInfo = new SortedList< FieldNames, string >();
            }
            Item.HeaderInfo.Add( FieldNames.berater, Context.MdtStammdaten.Berater.ToString() );
            Item.HeaderInfo.Add( FieldNames.mandant, Context.MdtStammdaten.Mandant.ToString() );
            Item.HeaderInfo.Add( FieldNames.wjbeginn, Context.MdtStammdaten.WjBeginn.GetValueOrDefault().ToString( "yyyyMMdd" ) );
            Item.HeaderInfo.Add( FieldNames.sachkontenlaenge, Context.MdtStammdaten.KtoLaenge.GetValueOrDefault( 4 ).ToString() );
            Item.HeaderInfo.Add( FieldNames.datumvon, GetDatumVon() );
            Item.HeaderInfo.Add( FieldNames.datumbis, GetDatumBis() );
            Item.HeaderInfo.Add( FieldNames.beschreibung, GetBeschreibung() );
            Item.HeaderInfo.Add( FieldNames.diktatkuerzel, ExportSettings.Diktatkuerzel );
            Item.HeaderInfo.Add( FieldNames.festschreibung, ExportSettings.Festschreibekennung.GetValueOrDefault() ? "1" : "0" );
            Item.HeaderInfo.Add( FieldNames.anwendungsinfo, GetAnwInfo() );
            Item.HeaderInfo.Add( FieldNames.wkz, Context.MdtStammdaten.Waehrung );
        }

        /// <summary>
        /// Builds the XML header: both dates in ddMMyy, plus the period as yyyy-MM of the end date.
        /// </summary>
        private void FillHeaderTorderelXml()
        {
            Item.HeaderInfo.Add( FieldNames.berater, Context.MdtStammdaten.Berater.ToString() );
            Item.HeaderInfo.Add( FieldNames.mandant, Context.MdtStammdaten.Mandant.ToString() );
            Item.HeaderInfo.Add( FieldNames.datumvon, GetDatumVon( true ) );
            Item.HeaderInfo.Add( FieldNames.datumbis, GetDatumBis( true ) );
            Item.HeaderInfo.Add( FieldNames.zeitraum, GetDatumBis( true, true ) );
        }

        /// <summary>
        /// Builds the ASCII header. The fiscal year start is added only when set, the balances use
        /// two decimals, and LfdNr uses N0, which adds the current culture's group separators.
        /// </summary>
        private void FillHeaderAscii()
        {
            Item.HeaderInfo.Add( FieldNames.berater, Context.MdtStammdaten.Berater.ToString() );
            Item.HeaderInfo.Add( FieldNames.mandant, Context.MdtStammdaten.Mandant.ToString() );
            Item.HeaderInfo.Add( FieldNames.mandantenbezeichnung, Context.MdtStammdaten.Name );
            if (Context.MdtStammdaten.WjBeginn != null)
                Item.HeaderInfo.Add( FieldNames.wjbeginn, Context.MdtStammdaten.WjBeginn.GetValueOrDefault().ToString( "dd.MM.yyyy" ) );
            Item.HeaderInfo.Add( FieldNames.zeitraum, Item.SheetName );
            Item.HeaderInfo.Add( FieldNames.ab, Item.Anfangsbestand.ToString( "F2" ) );
            Item.HeaderInfo.Add( FieldNames.eb, Item.EndBestand.ToString( "F2" ) );
            Item.HeaderInfo.Add( FieldNames.lfdNr, Item.LfdNr.ToString( "N0" ) );
        }

        /// <summary>
        /// Opens a new or a named workbook, adds a sheet named ExportSettings.Sheetname and copies
        /// RawData from cell 1,1. Dates go into the column right after the last data column.
        /// </summary>
        private void FillHeaderExcel()
        {
            var workbook = ExportSettings.NewWorkbook ? Context.ExcelLegacyWrapper.NewWorkbook( null, null ) : Context.ExcelLegacyWrapper.GetWorkbook( ExportSettings.SelectedWorkbook.Name );
            if (workbook == null)
            {
                throw new SolvaVelException("Konnte kein Workbook öffnen");
            }

            if (ExportSettings == null || String.IsNullOrEmpty( ExportSettings.Sheetname ))
            {
                throw new SolvaVelException("Exportsettings sind null oder kein Sheetname angegeben");
            }
            try
            {
                using (var sheet = Context.ExcelLegacyWrapper.AddNewSheet( ExportSettings.Sheetname, workbook ))
                {
                    if (Item.RawData != null)
                    {
                        sheet.Clear();

                        sheet.SetValue2Data(false, 1, 1, Item.RawData, false);

                        if (Item.Dates != null)
                        {
                            sheet.SetValue2Data( false, 1, Item.RawData.GetLength( 1 ) + 1, Item.Dates, true );
                        }

                        // Counts array rows minus one, e.g. bounds 1 to 11 give 10.
                        Item.Exported = Item.RawData.GetUpperBound( 0 ) - Item.RawData.GetLowerBound( 0 );
                    }
                }
            }
            catch (SolvaVelException ex)
            {
                Tracer.Error( "SolvaVel", ex );
                Item.Error = ex.Message;
                ExceptionInfo.ShowException( this, ex, null );
            }
        }

        private void FillHeader( ExportTarget target )
        {
            // Always starts a new list, so a header from an earlier run never leaks in; a target
            // not listed below gets an empty list.
            Item.HeaderInfo = new SortedList< FieldNames, String >();
            switch (target)
            {
                case ExportTarget.TorderelFormat:
                    FillHeaderTorderelFormat();
                    break;
                case ExportTarget.TorderelXml:
                    FillHeaderTorderelXml();
                    break;
                case ExportTarget.Ascii:
                    FillHeaderAscii();
                    break;
                case ExportTarget.ExportExcel:
                    FillHeaderExcel();
                    break;
            }
        }

        private string GetAnwInfo()
        {
            return Context.MdtStammdaten.IsKasse ? "EXKB" : (Context.MdtStammdaten.IsWareneingang ? "EXRE" : "EXRA");
        }

        private string GetBeschreibung()
        {
            return Context.MdtStammdaten.IsKasse ? "Kasse" : (Context.MdtStammdaten.IsWareneingang ? "Rechnungseingang" : "Rechnungsausgang");
        }

        /// <summary>
        /// Gives yyyyMMdd for the format target, ddMMyy for XML, and yyyy-MM when
        /// khandelsSonderabfrage is also set, all from the same capped end date.
        /// </summary>
        private string GetDatumBis( bool datevxml = false, bool khandelsSonderabfrage = false )
        {
            var ende = DtEnde();

            if (!datevxml)
            {
                return ende.ToString( "yyyyMMdd" );
            }

            if (khandelsSonderabfrage)
            {
                return ende.ToString( "yyyy-MM" );
            }

            return ende.ToString( "ddMMyy" );
        }

        /// <summary>
        /// Starts on the first day of the earliest row's month, moved up to WjBeginn when that is
        /// later. A null WjBeginn compares as false and leaves the date alone.
        /// </summary>
        private string GetDatumVon( bool torderelXml = false )
        {
            var min = Item.MinDateTime;
            var monatsanfang = new DateTime( min.Year, min.Month, 1 );
            if (monatsanfang < Context.MdtStammdaten.WjBeginn)
            {
                monatsanfang = Context.MdtStammdaten.WjBeginn ?? default(DateTime);
            }

            if (!torderelXml)
            {
                return monatsanfang.ToString( "yyyyMMdd" );
            }

            return monatsanfang.ToString( "ddMMyy" );
        }

        /// <summary>
        /// Converts a gross amount to net in cents and rounds halves up. For example, 119 at a tax
        /// rate of 19 gives 10000 cents, which is 100.00. For a negative amount the floor plus the
        /// 0.5 test rounds a half toward zero, e.g. -1234.5 cents becomes -1234.
        /// </summary>
        private decimal GetNettoFromBrutto( decimal blUmsatz, decimal steuer )
        {
            var b4 = (blUmsatz / ((100 + steuer)) * 100 * 100);
            var f = Math.Floor( b4 );
            if ((b4 - f) >= (Decimal)0.5)
                f++;
            var res = f / 100;
            return res;
        }

        private string GetRedo()
        {
            return Item.ExportDates.Count > 0 ? Item.ExportDates[0].Exportdatum.ToString( "yyyy-MM-dd_HHmmss" ) : String.Empty;
        }

        /// <summary>
        /// Only for non-cash books with a mapped column. The value is cut to 60 characters and
        /// wrapped in doubled quotes inside the BelegInfo text.
        /// </summary>
        private void SetArtikel( RowExport rowExport, BelegInfo bl )
        {
            if (!Context.MdtStammdaten.IsKasse)
            {
                if (ExportSettings.SpalteWarenart > 0)
                {
                    var rowVal = (rowExport.Data[ExportSettings.SpalteWarenart] ?? "").ToString();

                    if (rowVal.Length > 0)
                    {
                        string tmp = rowVal.Length > 60 ? rowVal.Substring( 0, 60 ) : rowVal;
                        bl.AddField( BelegInfoField.Artikel, string.Format( @"1.Artikel """"{0}"""" ", tmp ) );
                    }
                }
            }
        }

        /// <summary>
        /// Column 0 means not mapped. The row gets the cleaned value only when StatusFehlerBeleg1
        /// is set, e.g. "A.B 1" becomes "A%B%1", while the BelegInfo text always keeps the raw
        /// value.
        /// </summary>
        private void SetBelegfeld1( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo info )
        {
            if (ExportSettings.SpalteBelegfeld1 == 0)
            {
                return;
            }

            var purified = (rowExport.Data[ExportSettings.SpalteBelegfeld1] ?? "").ToString();

            if (String.IsNullOrEmpty( purified ))
            {
                return;
            }

            var raw = purified;
            if (rowExport.StatusFehlerBeleg1)
            {
                // Entferne Sonderzeichen, um Fehler beim Torderel-Upload zu vermeiden: Zulässig sind nur alphanumerische Zeichen sowie die folgenden Zeichen: $, +, -, &, %, /
                purified = Regex.Replace( purified, @"[^a-zA-Z0-9äöüÄÖÜß\$\+\-\&%/]", "%" );
            }
            row.Add( FieldNames.belegfeld1, purified );
            info.AddField( BelegInfoField.ReNr, "Re.Nr. \"\"" + raw + "\"\" " );
        }

        /// <summary>
        /// Works like SetBelegfeld1, but the column is optional (null or 0 means not mapped) and
        /// the flag is StatusFehlerBeleg2.
        /// </summary>
        private void SetBelegfeld2( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            if (ExportSettings.SpalteBelegfeld2 == null || ExportSettings.SpalteBelegfeld2 == 0)
            {
                return;
            }

            var purified = (rowExport.Data[ExportSettings.SpalteBelegfeld2.Value] ?? "").ToString();

            if (String.IsNullOrEmpty( purified ))
            {
                return;
            }

            var raw = purified;

            if (rowExport.StatusFehlerBeleg2)
            {
                // Entferne Sonderzeichen, um Fehler beim Torderel-Upload zu vermeiden: Zulässig sind nur alphanumerische Zeichen sowie die folgenden Zeichen: $, +, -, &, %, /
                purified = Regex.Replace( purified, @"[^a-zA-Z0-9äöüÄÖÜß\$\+\-\&%/]", "%" );
            }

            row.Add( FieldNames.belegfeld2, purified );
            bl.AddField( BelegInfoField.BelNr, "Bel.Nr. \"\"" + raw + "\"\" " );
        }

        /// <summary>
        /// The same text, with double quotes replaced by single ones, goes into the row and into
        /// the BelegInfo.
        /// </summary>
        private void SetBuchungstext( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            var str = SetString( rowExport.Buchungstext );

            row.Add( FieldNames.text, str );
            bl.AddField( BelegInfoField.Text, "Text \"\"" + str + "\"\" " );
        }

        /// <summary>
        /// Both key columns must be mapped. The key is the first digit times ten plus the second,
        /// e.g. 1 and 9 give 19, and a total of 0 adds no field.
        /// </summary>
        private void SetBuSchluessel( RowExport rowExport, Dictionary< FieldNames, String > row )
        {
            if (ExportSettings.SpalteBSchluessel == null)
            {
                return;
            }

            if (ExportSettings.SpalteUSchluessel == null)
            {
                return;
            }

            var bSchl = ToDouble( rowExport.Data[ExportSettings.SpalteBSchluessel.Value] ?? 0 );
            var uSchl = ToDouble( rowExport.Data[ExportSettings.SpalteUSchluessel.Value] ?? 0 );
            var buSchluessel = bSchl * 10 + uSchl;
            if (buSchluessel > 0)
            {
                row.Add( FieldNames.buschluessel, buSchluessel.ToString( CultureInfo.CurrentCulture ) );
            }
        }

        /// <summary>
        /// A double is read as an Excel serial date, a DateTime is taken as is, and anything else
        /// is parsed in the current culture. The row keeps only day and month as ddMM.
        /// </summary>
        private void SetDatum( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            DateTime dt;
            var val = rowExport.Data[ExportSettings.SpalteDatum];
            if (val is double)
            {
                dt = DateTime.FromOADate( (double)val );
            }
            else if (val is DateTime)
            {
                dt = (DateTime)val;
            }
            else
            {
                dt = Convert.ToDateTime( val.ToString() );
            }
            row.Add( FieldNames.datum, dt.ToString( "ddMM" ) );
            bl.AddField( BelegInfoField.Datum, string.Format( "Datum {0:dd.MM.yyyy} ", dt ) );
        }

        /// <summary>
        /// With no column mapped, the clearing account (Verrechnungskonto) is used. Otherwise the
        /// column value is used and, when empty, falls back to the clearing account.
        /// </summary>
        private void SetGegenkonto( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            string bezeichner = String.Empty;
            if (ExportSettings.SpalteGegenkonto == null)
            {
                if (ExportSettings.Verrechnungskonto != null)
                {
                    bezeichner = ExportSettings.Verrechnungskonto.ToString();
                }
            }
            else
            {
                bezeichner = ConvertKonto( rowExport.Data[ExportSettings.SpalteGegenkonto.Value] );
                if (!Context.MdtStammdaten.IsKasse && !String.IsNullOrEmpty( bezeichner ))
                {
                    bl.AddField( BelegInfoField.KdNr, "Kd.Nr. \"\"" + bezeichner + "\"\" " );
                }

                var deflt = ExportSettings.Verrechnungskonto;
                if (String.IsNullOrEmpty( bezeichner ) && deflt != null)
                {
                    bezeichner = deflt.ToString();
                }

                var len = bezeichner.Length;
                var sLen = Context.MdtStammdaten.KtoLaenge.HasValue ? Context.MdtStammdaten.KtoLaenge.Value + 1 : (int?)null;
                // A null KtoLaenge makes this comparison false, so no split happens. With
                // KtoLaenge 4, "9012345" keeps "12345" as the account, and "90" becomes the key
                // unless SetBuSchluessel already set one.
                if (len > sLen)
                {
                    string bezLang = bezeichner;
                    bezeichner = bezLang.Substring( bezLang.Length - ((Context.MdtStammdaten.KtoLaenge ?? 4) + 1) );
                    if (!row.ContainsKey( FieldNames.buschluessel ))
                    {
                        var altkto = (bezLang.Substring( 0, bezLang.Length - ((Context.MdtStammdaten.KtoLaenge ?? 4) + 1) ));
                        row.Add( FieldNames.buschluessel, altkto.ToString( CultureInfo.CurrentCulture ) );
                    }
                }
            }

            // Leading zeros are dropped, so "0001200" is written as "1200".
            row.Add( FieldNames.konto, bezeichner.TrimStart( ('0') ) );
        }

        /// <summary>
        /// Falls back to ExportSettings.Konto. Without a column and without Konto the value is "0";
        /// with an empty column and no Konto it is an empty string.
        /// </summary>
        private void SetKonto( RowExport rowExport, Dictionary< FieldNames, String > row )
        {
            String konto;
            if (ExportSettings.SpalteKonto == null)
                konto = ((ExportSettings.Konto ?? 0)).ToString();
            else
            {
                konto = ConvertKonto( rowExport.Data[ExportSettings.SpalteKonto.Value] );
                if (String.IsNullOrEmpty( konto ))
                {
                    if (ExportSettings.Konto != null)
                        konto = ((ExportSettings.Konto ?? 0)).ToString();
                }
            }
            row.Add( FieldNames.gegenkonto, konto );
        }

        /// <summary>
        /// A null or 0 column is ignored; a non-empty value is written with its double quotes
        /// replaced.
        /// </summary>
        private void SetKost( int? spalte, Dictionary< FieldNames, String > row, RowExport rowExport, FieldNames fn )
        {
            if (spalte == null)
            {
                return;
            }

            if (spalte.Value == 0)
            {
                return;
            }

            var str = (rowExport.Data[spalte.Value] ?? "").ToString();
            if (str.Length > 0)
            {
                row.Add( fn, SetString( str ) );
            }
        }

        /// <summary>
        /// The value is parsed in the current culture, multiplied by 100 and cut toward zero, e.g.
        /// 2.5 gives 250. Text that does not parse adds no field, and KostAlsStueck switches the
        /// target field to gewicht.
        /// </summary>
        private void SetKostMenge( RowExport rowExport, Dictionary< FieldNames, String > row )
        {
            if (ExportSettings.SpalteKostMenge == null)
            {
                return;
            }

            if (ExportSettings.SpalteKostMenge == 0)
            {
                return;
            }

            var str = (rowExport.Data[ExportSettings.SpalteKostMenge.Value] ?? "").ToString().Trim();
            if (String.IsNullOrEmpty( str ))
            {
                return;
            }

            double i;
            if (double.TryParse( str, out i ))
            {
                var m = (long)(i * 100);
                row.Add( (Context.WorkbookSettings.KostAlsStueck ?? false) ? FieldNames.gewicht : FieldNames.kostmenge, m.ToString() );
            }
        }

        /// <summary>
        /// Works like SetArtikel for the name column: non-cash books only, cut to 60 characters and
        /// wrapped in doubled quotes.
        /// </summary>
        private void SetNameOrt( RowExport rowExport, BelegInfo bl )
        {
            if (!Context.MdtStammdaten.IsKasse)
            {
                if (ExportSettings.SpalteNameOrt > 0)
                {
                    var rowVal = (rowExport.Data[ExportSettings.SpalteNameOrt] ?? "").ToString();

                    if (rowVal.Length > 0)
                    {
                        string tmp = rowVal.Length > 60 ? rowVal.Substring( 0, 60 ) : rowVal;
                        bl.AddField( BelegInfoField.Name, string.Format( @"Name """"{0}"""" ", tmp ) );
                    }
                }
            }
        }

        /// <summary>
        /// The row gets the rate times 100 formatted with N0, which rounds to whole numbers and
        /// adds the current culture's group separator. The BelegInfo keeps the rate with two
        /// decimals.
        /// </summary>
        private void SetSkonto( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            var ndxSkonto = ExportSettings.SpalteSkonto ?? 0;
            if (ndxSkonto > 0)
            {
                var str = (rowExport.Data[ndxSkonto] ?? "").ToString();
                if (str.Length == 0)
                {
                    return;
                }

                decimal skonto;
                if (decimal.TryParse( str, out skonto ))
                {
                    var i = (skonto * 100);
                    row.Add( FieldNames.skonto, i.ToString( "N0" ) );
                    bl.AddField( BelegInfoField.Skonto, skonto.ToString( "N2" ) + " " );
                }
            }
        }

        private String SetString( String str )
        {
            return str.Replace( "\"", "'" );
        }

        /// <summary>
        /// The amount is written in cents with the decimal's scale kept, e.g. 12.34 gives 1234.00
        /// with the current culture's separator. Cash books show the sign in the text; the other
        /// types always show "+" and leave the direction to Art.
        /// </summary>
        private void SetUmsatz( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            decimal umsatz = rowExport.Umsatz;
            row.Add( FieldNames.umsatz, (umsatz * 100).ToString( CultureInfo.CurrentCulture ) );
            row.Add( FieldNames.waehrungskennung, Context.MdtStammdaten.Waehrung );
            var bDecVal = string.Format( CultureInfo.CurrentCulture, "{0:N2} ", Math.Abs( umsatz ) );

            if (Context.MdtStammdaten.IsKasse)
            {
                bl.AddField( BelegInfoField.Umsatz, "Umsatz " + Context.MdtStammdaten.Waehrung + (umsatz >= 0 ? "+" : "-") + bDecVal );
            }
            else
            {
                bl.AddField( BelegInfoField.Art, "Art \"\"" + GetArt( umsatz ) + "\"\" " );
                bl.AddField( BelegInfoField.Umsatz, "Umsatz " + Context.MdtStammdaten.Waehrung + "+" + bDecVal );
                bl.AddField( BelegInfoField.Brutto, "1.Brutto " + Context.MdtStammdaten.Waehrung + "+" + bDecVal );
            }

            // SetUst reads this later to derive the net amount.
            bl.Umsatz = Convert.ToDecimal( umsatz );
        }

        /// <summary>
        /// Incoming books give RE for amounts of 0 or more and GE for negative ones. Outgoing books
        /// give RA for negative amounts and GA otherwise.
        /// </summary>
        private string GetArt( decimal value )
        {
            string art2 = Context.MdtStammdaten.IsWareneingang ? "E" : "A";

            if (Context.MdtStammdaten.IsWareneingang)
            {
                return (value >= 0 ? "R" : "G") + art2;
            }
            return (value < 0 ? "R" : "G") + art2;
        }

        /// <summary>
        /// For XML the rate times 100 goes into the row, e.g. 19 becomes 1900 with four decimals.
        /// Other targets add only BelegInfo text, and non-cash books also get a net amount when
        /// Umsatz is not 0, with "-" also used for a net of exactly 0.
        /// </summary>
        private void SetUst( RowExport rowExport, Dictionary< FieldNames, String > row, BelegInfo bl )
        {
            var ndxSteuer = ExportSettings.SpalteZusatzSteuer ?? 0;
            if (ndxSteuer > 0)
            {
                decimal steuer;
                var str = (rowExport.Data[ndxSteuer] ?? "").ToString();
                if (decimal.TryParse( str, out steuer ))
                {
                    if (ExportSettings.Target == ExportTarget.TorderelXml)
                    {
                        row.Add( FieldNames.steuersatz, (Math.Round( steuer * 100, 4 )).ToString( "N4" ) );
                    }
                    else
                    {
                        if (Context.MdtStammdaten.IsKasse)
                        {
                            bl.AddField( BelegInfoField.Steuer, "Steuer " + steuer.ToString( "N2" ) + " " );
                        }
                        else
                        {
                            bl.AddField( BelegInfoField.Steuer, "1.Steuer " + steuer.ToString( "N2" ) + " " );
                            if (bl.Umsatz != 0)
                            {
                                var tmp = GetNettoFromBrutto( bl.Umsatz, steuer );
                                bl.AddField( BelegInfoField.Netto,
                                            "1.Netto " + Context.MdtStammdaten.Waehrung +
                                            (tmp > 0 ? "+" : "-") + Math.Abs( tmp ).ToString( "F2" ) );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The message is cut to 210 characters. Cash books also get the opening and closing
        /// balances, rounded to cents, and the closing date from MaxDateTime.
        /// </summary>
        private void SetZusatzInfos( RowExport rowExport, BelegInfo bl )
        {
            if (ExportSettings.SpalteZusatzNachricht > 0)
            {
                var str = (rowExport.Data[ExportSettings.SpalteZusatzNachricht] ?? "").ToString();
                if (str.Length > 0)
                {
                    bl.AddField( BelegInfoField.Nachricht, str.Length > 210 ? str.Substring( 0, 210 ) : str );
                }
            }

            if (Context.MdtStammdaten.IsKasse)
            {
                var anfBestand = Math.Round( Item.Anfangsbestand, 2 );
                bl.AddField( BelegInfoField.Ab, "AB " + Context.MdtStammdaten.Waehrung +
                            (anfBestand >= 0 ? "+" : "-") + Math.Abs( anfBestand ).ToString( "N2" ) + " " );
                var endBestand = Math.Round( Item.EndBestand, 2 );
                bl.AddField( BelegInfoField.Eb, "EB " + Context.MdtStammdaten.Waehrung +
                            (endBestand >= 0 ? "+" : "-") + Math.Abs( endBestand ).ToString( "N2" ) + " " );
                bl.AddField( BelegInfoField.EbDatum, "EBDatum " + Item.MaxDateTime.ToString( "dd.MM.yyyy" ) );
            }
        }

        /// <summary>
        /// Null and unreadable values become 0. Strings are converted in the current culture, and
        /// an OverflowException is not caught here.
        /// </summary>
        private double ToDouble( dynamic value )
        {
            if (value == null)
            {
                return 0;
            }
            if (value is double)
            {
                return (double)value;
            }
            try
            {
                return Convert.ToDouble( value );
            }
            catch (FormatException)
            {
                return 0;
            }
            catch (InvalidCastException)
            {
                return 0;
            }
        }

        /// <summary>
        /// An ASCII line carries only the first column of the row, as plain text.
        /// </summary>
        private void WriteAsciiLine( RowExport rowExport, IExport export )
        {
            var row = new Dictionary< FieldNames, String >( 1 ) { { FieldNames.text, (rowExport.Data[0] ?? "").ToString() } };

            export.WriteRow( row );
        }

        private void WriteExportStatus()
        {
            using (Tracer.TraceMethod( "SolvaVel", this ))
            {
                if (ExportSettings.Target == ExportTarget.Ascii)
                {
                    return;
                }

                // The status arrays go back into the sheet named like Item.SheetName, starting at
                // the first booking row, in the date and status columns.
                using (ISheetWrapper worksheetContainer = Context.ExcelLegacyWrapper.FindSheet( Item.SheetName, Context.Workbook ))
                {
                    Tracer.Write( Level.Debug, "SolvaVel", "WriteExportDates" );
                    worksheetContainer.SetValue2Data( Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED, Item.ExportDatesColumn );

                    Tracer.Write( Level.Debug, "SolvaVel", "WriteExportStatus" );
                    worksheetContainer.SetValue2Data( Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_EXPORTSTATUS, Item.ExportStatusColumn );

                    Tracer.Write( Level.Debug, "SolvaVel", "UpdateStatusColumn" );
                    try
                    {
                        Context.ExcelLegacyWrapper.UpdateStatusColumn( Context.Workbook, worksheetContainer );
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // As after an import (CopyBlocksWorkItem): a workbook whose macro can't run keeps the dates and statuses written above.
                        Tracer.Error( "SolvaVel", ex );
                    }
                }
            }
        }

        /// <summary>
        /// Slot 1 always holds the main cash or invoice text and slot 2 an optional second text, so
        /// WriteNachricht has to choose its slot last.
        /// </summary>
        private void WriteZusatzInfos( BelegInfo bl, Dictionary< FieldNames, String > row )
        {
            if (Context.MdtStammdaten.IsKasse)
            {
                WriteZusatzKasse( bl, row );
            }
            else
            {
                WriteZusatzWare( bl, row );
            }
            WriteNachricht( bl, row );
        }

        /// <summary>
        /// The second cash text is added only when it is not empty.
        /// </summary>
        private void WriteZusatzKasse( BelegInfo bl, Dictionary< FieldNames, String > row )
        {
            var belegInfoKasse = bl.GetBelegInfoKasse();
            row.Add( FieldNames.beleginfoart1, "D_Kasse" );
            row.Add( FieldNames.beleginfoinhalt1, belegInfoKasse );

            belegInfoKasse = bl.GetBelegInfo2Kasse();
            if (!String.IsNullOrEmpty( belegInfoKasse ))
            {
                row.Add( FieldNames.beleginfoart2, "D_Kasse2" );
                row.Add( FieldNames.beleginfoinhalt2, belegInfoKasse );
            }
        }

        /// <summary>
        /// The invoice lines are added in slot 2 only when the BelegInfo has any.
        /// </summary>
        private void WriteZusatzWare( BelegInfo bl, Dictionary< FieldNames, String > row )
        {
            var belegInfoWare = bl.GetBelegInfoWare();
            row.Add( FieldNames.beleginfoart1, "D_Rechnung" );
            row.Add( FieldNames.beleginfoinhalt1, belegInfoWare );

            belegInfoWare = bl.GetRechnungspositionen();
            if (!String.IsNullOrEmpty( belegInfoWare ))
            {
                row.Add( FieldNames.beleginfoart2, "D_RechPositionen" );
                row.Add( FieldNames.beleginfoinhalt2, belegInfoWare );
            }
        }
    }
}
