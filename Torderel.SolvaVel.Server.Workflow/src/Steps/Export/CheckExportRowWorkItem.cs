/*
 * Checks one row of a two-dimensional raw data block and, if the row qualifies, appends a
 * RowExport for it to Item.Rows. OnRunStarted computes the column offset and asks CheckForExport
 * whether the row is included, based on its delete status, used-cells status and earlier export
 * date. GetRow then copies the row into a zero-based object array, widens the item's date range
 * and merges the row's length flags into the shared Stati. Unless the target is
 * MdtVerwaltungsdaten, it runs a fixed series of field checks that record errors and warnings and
 * may truncate or round values in the copy. Callers must set RawData, Row, Context,
 * ExportSettings, Item and Stati before the run.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	/// <summary>
	/// Step for checking the data of an row for the export
	///
	/// </summary>
	[UsedImplicitly]
    internal sealed class CheckExportRowWorkItem : UIWorkItem
	{
		#region Instance variables

		/// <summary>
		/// Gibt die Szeile des Export
		/// </summary>
		private RowExport rowExport;

		/// <summary>
		/// Gibt den Offset für das Lesen der Daten
		/// </summary>
		private int offset;
		#endregion

		#region Properties

		/// <summary>
		/// Die Rohdaten
		/// </summary>
		public object[,] RawData { private get; set; }
		
        /// <summary>
        /// Die Zeile.
        /// </summary>
        public int Row { private get; set; }
        
        /// <summary>
        /// Der Kontext
        /// </summary>
        public RunningContext Context { private get; set; }

        /// <summary>
        /// Die Exporteinstellungen
        /// </summary>
        public ExportOutput ExportSettings { private get; set; }

        /// <summary>
        /// Das Exportelement.
        /// </summary>
        public ExportOutputTarget Item { private get; set; }
        
        /// <summary>
        /// Der Stati-Satz
        /// </summary>
        public ExportStati Stati { private get; set; }

		#endregion Properties
		#region methods

		/// <summary>
		/// Called when the run started.
		/// This method must be overwritten by all items that do the work
		/// </summary>
		protected override void OnRunStarted()
		{
		    // Without these inputs nothing happens: no row is added and Item.CountAll is
		    // unchanged. Context and Stati are used without this check.
		    if (RawData == null || Item == null || ExportSettings == null)
		    {
		        return;
		    }

		    // The COL_* constants are turned into RawData column indexes by subtracting this
		    // offset, so column COL_BS_START maps to index 1.
		    offset = Context.Constants.COL_BS_START - 1;

			if (!CheckForExport())
			{
				return;
			}

			// Eigene Zeile für den Export anlegen
			rowExport = new RowExport();

			// Zeile zu der Zeilenliste hinzufügen
            GetRow();
			// The row is appended even when GetRow or a check has set NoExport or Ignore, so
			// consumers of Item.Rows must read those flags.
			Item.Rows.Add(rowExport);
		}

		private bool CheckForExport()
		{
            // Stays 0 when GoBD support is off, which makes the cancellation test below always
            // pass.
            double deleteStatus = 0;
			
            // Falls die Beträge bereits im WaRE exportiert wurden, soll die Buchung nicht erneut erfasst werden
			// Alle gelöschten Buchungen, bzw. stornierte Buchungen, werden grundsätzlich nicht nach WaRE exportiert
			if (this.Context.MdtStammdaten.SupportGoBd)
			{
			    var status = RawData[Row, Context.Constants.COL_AW_DELETED_STATUS - offset];
			    if (status != null)
			    {
			        deleteStatus = Convert.ToDouble(status);
			    }
			}

			// Falls die Zeile schon exportiert wurde, braucht es nicht noch mal exportiert zu werden.
			var exportStatus = RawData[Row, Context.Constants.COL_AW_USEDCELLS - offset];
			// The cast unboxes, so a non-null cell must hold a boxed double; a zero or empty cell
			// excludes the row before anything else is counted.
			if (exportStatus != null && (double)exportStatus > 0)
			{
				// CountAll counts every used row, including rows that the cancellation and
				// export-date tests below then exclude.
				Item.CountAll++;
			}
			else
			{
				return false;
			}

			// Zeile bereits storniert oder wurde im WaRE storniert
			if ((deleteStatus > 0 && deleteStatus < 3) || (deleteStatus > 3 && deleteStatus < 5))
			{
				// Status values strictly between 0 and 3 or strictly between 3 and 5 (for example
				// 1, 2 or 4) exclude the row; 0, 3 and 5 or more pass. The MdtVerwaltungsdaten
				// target keeps cancelled rows.
				if (ExportSettings.Target != ExportTarget.MdtVerwaltungsdaten)
				{
					return false;
				}
			}

			// Zeile wurde bereits exportiert
			var value = RawData[Row, ExportSettings.SpalteExportDate + RawData.GetLowerBound(1)];
            // Unlike the COL_* lookups, this column is taken relative to RawData's lower bound
            // rather than to the offset. An empty cell means the row was never exported and it
            // passes.
            var dtExport = value == null ? (DateTime?)null : Utilities.GetDate(value);
            if (dtExport.HasValue && ExportSettings.Target != ExportTarget.MdtVerwaltungsdaten)
            {
                // On a redo, an exported row is included only if its export date exactly equals
                // one of Item.ExportDates; MdtVerwaltungsdaten ignores the export date entirely.
                if (ExportSettings.IsRedo)
                {
                    // Der Satz wurde in den angegebenen Zeitraum exportiert
                    if (Item.ExportDates.Find(it => it.Exportdatum == dtExport.Value) == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // Normale Exporte exportieren aber bereits exportierte Zeilen nicht
                    return false;
                }
            }

			return true;
		}


        /// <summary>
		/// Ermittelt die Zeile für den Export
		/// </summary>
		private void GetRow()
		{
            Tracer.Verbose("SolvaVel", "Füge Zeile {0} dem Export zu", Row);

			rowExport.Row = Row;
			// The cell must hold a boxed bool. When it is false, the row is flagged with an error
			// and returned early, so Data stays unset and none of the checks run.
			if (!(bool)RawData[Row, this.Context.Constants.COL_AW_CHECKDATE - this.offset])
            {
                rowExport.NoExport = true;
                rowExport.AddError("Datum außerhalb des Gultigkeitsbereichs", "KB99009");
                return;
            }

			// MinDate und MaxDate ermitteln
			DateTime d = Utilities.GetDate(RawData[Row, this.Context.Constants.COL_AW_DATUM - this.offset]);
			// The range only widens, so the result depends on the starting values Item holds
			// before the first row.
			if (d < Item.MinDateTime)
			{
				Item.MinDateTime = d;
			}

			if (d > Item.MaxDateTime)
			{
				Item.MaxDateTime = d;
			}

			// The copy is zero-based, so content[k] equals RawData[Row, lowerBound + k]. Every
			// ExportSettings.Spalte* index below addresses this array, and changes to it leave
			// RawData untouched.
			var content = new object[RawData.GetLength(1)];
			var j = 0;
			for (var i = RawData.GetLowerBound(1); i <= RawData.GetUpperBound(1); i++)
			{
				content[j] = RawData[Row, i];
				j++;
			}

			rowExport.Data = content;

			// The length status cells are read only when ToolStand is greater than 26; otherwise
			// the row's status fields keep their defaults.
			if (this.Context.WorkbookSettings.ToolStand > 26)
			{
				// Rueckgabe ob die Länge des Buchungstextes zum WaRE passt ...
				Tracer.Verbose("SolvaVel", "Prüfe Länge");

				if (this.Context.MdtStammdaten.IsKasse)
				{
				    rowExport.StatusText = (bool)RawData[Row, this.Context.Constants.COL_AW_TEXTLEN - this.offset];
					// AND-combined, so Stati.StatusText stays true only while every processed row
					// reports true.
					Stati.StatusText = Stati.StatusText & rowExport.StatusText;
				}
				else
				{
                    rowExport.StatusNameUndOrt = (bool)RawData[Row, this.Context.Constants.COL_AW_NAMEORTLEN - this.offset];
					// These three flags are OR-combined, so one row reporting true makes the
					// shared flag true for all later rows.
					Stati.StatusNameUndOrt = Stati.StatusNameUndOrt || rowExport.StatusNameUndOrt;
                    rowExport.StatusWarenart = (bool)RawData[Row, this.Context.Constants.COL_AW_WARENARTLEN - this.offset];
					Stati.StatusWarenart = Stati.StatusWarenart || rowExport.StatusWarenart;
                    rowExport.StatusBezahltAm = (bool)RawData[Row, this.Context.Constants.COL_AW_BEZAHLTLEN - this.offset];
					Stati.StatusBezahltAm = Stati.StatusBezahltAm || rowExport.StatusBezahltAm;
				}
			}

            // The MdtVerwaltungsdaten target skips all field checks, so such rows keep their
            // copied values unchanged.
            if (ExportSettings.Target != ExportTarget.MdtVerwaltungsdaten)
            {
                this.CheckRow();
            }
		}

        /// <summary>
        /// Prueft eine Zeile
        /// </summary>
        private void CheckRow()
        {
            // Each check runs even after an earlier one set NoExport, so a row collects every
            // error and warning at once.
            this.CheckUmsatz();
            this.CheckBu();
            this.CheckBeleg1();
            this.CheckBeleg2();
            this.CheckKonto();
            this.CheckKost1();
            this.CheckKost2();
            this.CheckKostMenge();
            this.CheckSkonto();
            this.CheckBuchungstext();
        }

        /// <summary>
        /// Prueft den Umsatz
        /// </summary>
        private void CheckUmsatz()
        {
            // The net amount is Soll minus Haben; empty or unconvertible cells count as 0. For
            // example, Soll empty and Haben 25.5 gives -25.50.
            decimal nettoUmsatz = this.ToDecimal(((object[])this.rowExport.Data)[this.ExportSettings.SpalteSoll]) - this.ToDecimal(((object[])this.rowExport.Data)[this.ExportSettings.SpalteHaben]);

            // Rundung nach den Regeln aus csAWEXSUB.FormateFeld_WaRE
            nettoUmsatz = Math.Round(nettoUmsatz, 2);

            // Umsatz-Prüfung
            if (nettoUmsatz == 0)
            {
                // A zero amount is silently ignored when zero values are allowed; otherwise it
                // becomes an error that blocks the row.
                if (this.Context.WorkbookSettings.AllowZeroValues)
                {
                    this.rowExport.Ignore = true;
                }
                else
                {
                    // Fehler.  Muss man nicht übernehmen!
                    this.rowExport.AddError("Als Umsatz ist der Betrag 0 eingetragen bzw. ermittelt worden. Die Zeile wird nicht in den Export übernommen.", "KB99008");
                    this.rowExport.NoExport = true;
                }
            }

            // The rounded amount is stored even for zero or blocked rows. Math.Round uses banker's
            // rounding here, so 1.005 becomes 1.00 and 1.015 becomes 1.02.
            this.rowExport.Umsatz = nettoUmsatz;
        }

        /// <summary>
        /// Prueft das Konto
        /// </summary>
        private void CheckKonto()
        {
            if (!this.ExportSettings.SpalteKonto.HasValue)
            {
                return;
            }

            // A missing KtoLaenge counts as 0, allowing one character. With KtoLaenge 4 the limit
            // is 5, so "123456" is rejected.
            var kontenLen = this.Context.MdtStammdaten.KtoLaenge.GetValueOrDefault() + 1;
            var kontoWert = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteKonto.Value] ?? "").ToString();
            if (kontoWert.Length > kontenLen)
            {
                this.rowExport.AddError(
                                    "Die Länge des Kontos ist länger als " + kontenLen + ". Die Zeile wird nicht in den Export übernommen.",
                                    "KB99002");

                this.rowExport.NoExport = true;
            }

            if (this.Context.WorkbookSettings.NeedsSpalteKonto)
            {
                // The length error and the missing-account error are independent, so one row can
                // receive both.
                if (string.IsNullOrEmpty(kontoWert) || kontoWert.Equals("0"))
                {
                    this.rowExport.AddError(
                                        "In der Eingabezeile fehlt die Angabe des Kontos. Die Zeile wird nicht in den Export übernommen.",
                                        "KB99003");

                    this.rowExport.NoExport = true;
                }
            }
        }

        /// <summary>
        /// Prueft Kost1
        /// </summary>
        private void CheckKost1()
        {
            if (!this.ExportSettings.SpalteKost1.HasValue)
            {
                return;
            }

            // Column 0 counts as not configured, so content[0] can never be checked as a cost
            // field.
            if (this.ExportSettings.SpalteKost1.Value == 0)
            {
                return;
            }

            var kost = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteKost1.Value] ?? "").ToString();

            // Longer values are replaced in the copy by a string of their first 8 characters; for
            // example, "ABCDEFGHIJ" becomes "ABCDEFGH".
            if (kost.Length > 8)
            {
                this.rowExport.AddWarning(
                                    "Die Angabe KOST1 ist länger als 8 Zeichen und wird entsprechend gekürzt.", 
                                    "KB98007");
                
                ((object[])this.rowExport.Data)[this.ExportSettings.SpalteKost1.Value] = kost.Substring(0, 8);
            }
        }

        /// <summary>
        /// Prueft Kost2
        /// </summary>
        private void CheckKost2()
        {
            if (!this.ExportSettings.SpalteKost2.HasValue)
            {
                return;
            }

            if (this.ExportSettings.SpalteKost2.Value == 0)
            {
                return;
            }

            var kost = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteKost2.Value] ?? "").ToString();
            if (kost.Length > 8)
            {
                this.rowExport.AddWarning(
                                    "Die Angabe KOST2 ist länger als 8 Zeichen und wird entsprechend gekürzt.", 
                                    "KB98008");
                
                ((object[])this.rowExport.Data)[this.ExportSettings.SpalteKost2.Value] = kost.Substring(0, 8);
            }
        }
        
        /// <summary>
        /// Prueft die Kostmenge
        /// </summary>
        private void CheckKostMenge()
        {
            if (!this.ExportSettings.SpalteKostMenge.HasValue)
            {
                return;
            }

            // As with the cost columns, 0 means the column is not configured.
            if (this.ExportSettings.SpalteKostMenge == 0)
            {
                return;
            }
            
            var kostmenge = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteKostMenge.Value] ?? "").ToString().Trim();
            
            if (string.IsNullOrEmpty(kostmenge))
            {
                return;
            }
            
            double menge;
            if (double.TryParse(kostmenge, out menge))
            {
                // The fraction is dropped before scaling, and a minus sign counts toward the
                // length. For example, 999999999.99 gives "99999999900" (11 characters, accepted),
                // while 1000000000 gives 12 digits and blocks the row. Text that does not parse is
                // not reported.
                if (((long)menge * 100).ToString().Length > 11)
                {
                    this.rowExport.AddError(
                                        "Die Kost-Menge ist zu groß. Die Zeile wird nicht in den Export übernommen.",
                                        "KB99004");
                    
                    this.rowExport.NoExport = true;
                }
            }
        }

        /// <summary>
        /// Checks the skonto.
        /// </summary>
        private void CheckSkonto()
        {
            // 8.2-Format oder 12-Format?
            var column = this.ExportSettings.SpalteSkonto.GetValueOrDefault(0);
            if (column == 0)
            {
                return;
            }

            var skontoText = (((object[])this.rowExport.Data)[column] ?? "").ToString();
            if (skontoText.Length == 0)
            {
                return;
            }

            decimal skonto;
            // Parsing uses the current culture, so the text must use that culture's decimal
            // separator.
            if (!decimal.TryParse(skontoText, out skonto))
            {
                this.rowExport.AddError(
                                    "Skonto muss ein numerischer Werte sein. Die Zeile wird nicht in den Export übernommen.",
                                    "KB99005");
                
                this.rowExport.NoExport = true;
                return;
            }

            if (skonto < 0)
            {
                this.rowExport.AddError(
                                    "Skonto muss ein positiver Werte sein. Die Zeile wird nicht in den Export übernommen.",
                                    "KB99006");
                
                this.rowExport.NoExport = true;
                return;
            }

            // The amount is scaled to cents and rounded with banker's rounding. For example, 2.345
            // gives 234.5, which rounds to 234 and is written back as 2.34, while 2.355 becomes
            // 2.36.
            var rSkonto = Math.Round(skonto * 100, 0);
            if (rSkonto != skonto * 100)
            {
                this.rowExport.AddWarning(
                                    "Skonto entspricht nicht der 8.2-Konvention. Der Skontobetrag wird auf 2 Stellen gerundet.", 
                                    "KB98009");
                
                ((object[])this.rowExport.Data)[column] = rSkonto / 100;
            }

            // "N0" adds group separators, and they count toward the limit. With comma grouping,
            // 10,000,000 cents ("10,000,000") passes and 100,000,000 ("100,000,000") blocks the
            // row.
            if (rSkonto.ToString("N0").Length > 10)
            {
                this.rowExport.AddError(
                                    "Skonto ist zu groß. Die Zeile wird nicht in den Export übernommen", 
                                    "KB99007");
                
                this.rowExport.NoExport = true;
            }
        }

        /// <summary>
        /// Prueft Belegfeld1
        /// </summary>
        private void CheckBeleg1()
        {
            if (this.ExportSettings.SpalteBelegfeld1 == 0)
            {
                return;
            }

            // The column is a plain int, and 0 means not configured, as with the nullable columns
            // elsewhere.
            var belegfeld1 = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteBelegfeld1] ?? "").ToString();
            if (belegfeld1.Length > 0)
            {
                string belegfeldChg;
                // Only the length of the returned value is used; the copy in content keeps the
                // original text.
                if (!Utilities.CheckBelegfeld(belegfeld1, out belegfeldChg))
                {
                    this.rowExport.StatusFehlerBeleg1 = true;
                    this.rowExport.AddWarning(
                                        "Das Belegfeld 1 enthält ungültige Zeichen. Neben Ziffern, Groß- und Kleinbuchstaben sind nur die Sonderzeichen $ & % * + - / erlaubt. Ungültige Zeichen werden in % umgewandelt.", 
                                        "KB98001");
                }

                // The limit applies to the value returned by CheckBelegfeld, not to the raw text,
                // and a failure also sets the row's Beleg1 status flag.
                if (belegfeldChg.Length > 12)
                {
                    this.rowExport.StatusFehlerBeleg1 = true;
                    this.rowExport.NoExport = true;
                    this.rowExport.AddError(
                                        "Das Belegfeld 1 ist länger als 12 Zeichnen. Die Zeile wird nicht in den Export übernommen.", 
                                        "KB99009");
                }
            }
        }

        /// <summary>
        /// Prueft Beleg2
        /// </summary>
        private void CheckBeleg2()
        {
            if (!this.ExportSettings.SpalteBelegfeld2.HasValue)
            {
                return;
            }

            if (this.ExportSettings.SpalteBelegfeld2.Value == 0)
            {
                return;
            }

            var belegfeld2 = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteBelegfeld2.Value] ?? "").ToString();
            if (belegfeld2.Length > 0)
            {
                string belegfeldChg;
                // Mirrors CheckBeleg1 for the second document field, with its own status flag and
                // message codes.
                if (!Utilities.CheckBelegfeld(belegfeld2, out belegfeldChg))
                {
                    this.rowExport.StatusFehlerBeleg2 = true;
                    this.rowExport.AddWarning(
                                        "Das Belegfeld 2 enthält ungültige Zeichen. Neben Ziffern, Groß- und Kleinbuchstaben sind nur die Sonderzeichen $ & % * + - / erlaubt. Ungültige Zeichen werden in % umgewandelt.", 
                                        "KB98002");
                }

                if (belegfeldChg.Length > 12)
                {
                    this.rowExport.StatusFehlerBeleg2 = true;
                    this.rowExport.NoExport = true;
                    this.rowExport.AddError(
                                        "Das Belegfeld 2 ist länger als 12 Zeichnen. Die Zeile wird nicht in den Export übernommen.", 
                                        "KB99001");
                }
            }
        }

        /// <summary>
        /// Prueft das Buchungskennzeichen und das Gegenkonto
        /// </summary>
        private void CheckBu()
        {
            if (!this.ExportSettings.SpalteBSchluessel.HasValue)
            {
                return;
            }
            
            if (!this.ExportSettings.SpalteUSchluessel.HasValue)
            {
                return;
            }

            if (!this.ExportSettings.BUmitGegenkonto)
            {
                return;
            }

            if (!this.ExportSettings.SpalteGegenkonto.HasValue)
            {
                return;
            }
            
            // The BU check continues only when the offset-account text is longer than KtoLaenge +
            // 1, with KtoLaenge defaulting to 4. For example, a 7-character offset account exceeds
            // the default limit of 5.
            if ((((object[])this.rowExport.Data)[this.ExportSettings.SpalteGegenkonto.Value] ?? "").ToString().Length <= this.Context.MdtStammdaten.KtoLaenge.GetValueOrDefault(4) + 1)
            {
                return;
            }

            // A filled BU key produces the first warning and ends the check, so at most one of the
            // two warnings is added. Neither warning changes any data.
            var laenge = (((object[])this.rowExport.Data)[this.ExportSettings.SpalteBSchluessel.Value] ?? "").ToString().Length;
            if (laenge > 0)
            {
                this.rowExport.AddWarning(
                                    "BU sowohl im BU-Schlüssel als auch im Gegenkonto enthalten. Der Wert im Gegenkonto wird ignoriert.", 
                                    "KB98003");

                return;
            }

            // laenge is 0 at this point, so it ends up as just the length of the U-key text.
            laenge += (((object[])this.rowExport.Data)[this.ExportSettings.SpalteUSchluessel.Value] ?? "").ToString().Length;
            if (laenge > 0)
            {
                this.rowExport.AddWarning(
                                    "BU sowohl im BU-Schlüssel als auch im Gegenkonto enthalten. Der Wert im Gegenkonto wird ignoriert.", 
                                    "KB98004");
            }
        }

        /// <summary>
        /// Prueft den Buchungstext
        /// </summary>
        private void CheckBuchungstext()
        {
            var column1 = this.ExportSettings.SpalteBuchungstext;
            var column2 = this.ExportSettings.SpalteBuchungstext2.GetValueOrDefault();
            // The first text column is always read, index 0 included; only the second column
            // treats 0 as not configured.
            var text1 = (((object[])this.rowExport.Data)[column1] ?? "").ToString().Trim();
            var text2 = column2 == 0 ? "" : (((object[])this.rowExport.Data)[column2] ?? "").ToString().Trim();

            string buchungstext;
            // The two trimmed texts are joined with a comma, so "Miete" and "Januar" become
            // "Miete, Januar"; if only one is filled, it is used alone.
            if (text1.Length > 0 && text2.Length > 0)
            {
                buchungstext = text1 + ", " + text2;
            }
            else if (text1.Length > 0)
            {
                buchungstext = text1;
            }
            else
            {
                buchungstext = text2;
            }

            this.rowExport.Buchungstext = buchungstext;

            // The result is stored on rowExport only; the text columns in content are unchanged.
            // An empty text is replaced only for the TorderelXml target and stays empty for other
            // targets.
            if (buchungstext.Length == 0 && this.ExportSettings.Target == ExportTarget.TorderelXml)
            {
                this.rowExport.AddWarning("Es wurde kein Buchungstext übergeben. Für einen erfolgreichen Import in Kassenbuch online, ist ein Text erforderlich. Es wird der Text '<kein Buchungstext>' verwendet.", 
                                    "KB98005");
                this.rowExport.Buchungstext = "<kein Buchungstext>";
            }
            else if (buchungstext.Length > 60)
            {
                this.rowExport.AddWarning("Der Buchungstext ist zu lang und wird gekürzt.", "KB98006");
                // Anything beyond 60 characters is cut off; this is a warning only, so the row is
                // still exported.
                this.rowExport.Buchungstext = this.rowExport.Buchungstext.Substring(0, 60);
            }
        }

        /// <summary>
        /// Konvertiert den Wert in einen Dezimalwert.
        /// </summary>
        private decimal ToDecimal(dynamic value)
        {
            if (value == null)
            {
                return 0;
            }

            // Doubles are converted outside the try block, so NaN, infinity or values beyond the
            // decimal range throw OverflowException to the caller.
            if (value is double)
            {
                // diese Conversion ist gefährlich. Wir haben bereits Rundungsfehler festgestellt.
                return Convert.ToDecimal(value);
            }

            // Strings are parsed with the current culture. Unparsable text and types without a
            // decimal conversion become 0, while an OverflowException is not caught and reaches
            // the caller.
            try
            {
                return Convert.ToDecimal(value);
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
        #endregion methods
	}
}
