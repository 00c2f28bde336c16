namespace Torderel.SolvaVel.Business.TorderelFormat
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using Torderel.Framework.Diagnostics;
    using Torderel.SolvaVel.Business.TorderelXml;
    using Torderel.SolvaVel.Interface.Export;

    /// <summary>
    /// Export Elementen in das TORDEREL Format
    /// </summary>
    internal sealed class TorderelFormatManager : ITorderelFormatExport
    {
        #region Private Felder

        /// <summary>
        /// Feld für aktuellen Datenparsatz
        /// </summary>
        private CashLedger aktuelleBuchung;

        /// <summary>
        /// Feld aktueller Konto(Valuta)content
        /// </summary>
        private ContentDocument aktuellerContent;

        /// <summary>
        /// Feld für aktuellen Temp-Set Typ
        /// </summary>
        private TempSetTypes aktuellesTempSet;

        /// <summary>
        /// Enthält aktuelles TORDEREL Objekt
        /// </summary>
        private Dokument dokument;

        /// <summary>
        /// Abrechnungszeitraum Anfang
        /// </summary>
        private DateTime dtAnfang;

        /// <summary>
        /// Abrechnungszeitraum Ende
        /// </summary>
        private DateTime dtEnde;
        #endregion

        #region Required methods of IDATEVExport interface
        #region Cancel
        /// <summary>
        /// Funktion zum Abbruch des Datenexports. Die Daten, die bis zu diesem Zeitpunkt bereits in die
        /// Zieldatei geschrieben wurden, werden automatisch wieder zurückgenommen.
        /// </summary>
        /// <returns>Fehlercode (0 = Kein Fehler)</returns>
        public short Cancel()
        {
            // Drops the whole document, so a later Close finds no document and writes nothing; the
            // temp-set state is left as it is.
            using (IMethodTrace automatischerTrace = Tracer.TraceMethod("SolvaVel", this))
            {
                this.dokument = null;
                automatischerTrace.ReturnValue = 0;
                return 0;
            }
        }
        #endregion

        #region Close
        /// <summary>
        /// Funktion zum Schließen aller offenen Dateien, die von der DLL verwaltet werden. Es muss davon ausgegangen werden,
        /// dass es nur eine Datei gibt. Diese wird geschlossen. Wurden ItemMetaInfo-Elemente oder Vorlaufsätze (LedgerSet) geschrieben,
        /// müssen alle Dateien in den Hauptordner kopiert werden. Die temporären Ordner müssen gelöscht werden.
        /// </summary>
        /// <param name="filename">Dateiname (kann leer sein, ist es nicht, muss die Datei in den Hauptordner kopiert werden).</param>
        /// <returns>Fehlercode (0 = Kein Fehler).</returns>
        public short Close(out string filename)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // alle offenen Dateien schließen, erstellen und in das Zielverzeichnis kopieren
                filename = string.Empty;
                // Without Open, or after Cancel, there is nothing to save; this returns success
                // with an empty file name.
                if (this.dokument == null)
                {
                    return 0;
                }

                // Only the last header content is handed to Save; the document itself collects
                // every content added by WriteTempSet.
                short result = this.dokument.Save(this.aktuellerContent);

                filename = Path.Combine(this.dokument.ExportPath, this.dokument.ExportFile);
                return result;
            }
        }
        #endregion
        #region CreateTempSet
        /// <summary>
        /// Setzen des Typs des Temp-Set. Es wird, falls ein Temp-Set vorhanden ist, davon ausgegangen,
        /// dass dieses unvollständig ist und der vorhandene Set zurückgesetzt, bevor der neue angelegt wird.
        /// Die Funktion kann dazu dienen, Arbeiten zu mehreren Sätzen gleichzeitig durchzuführen, um einfach
        /// sortieren zu können.
        /// </summary>
        /// <param name="setKind">Art des Temp-Set (z. B. TorderelVorspann, LedgerSetMetaInfo)</param>
        /// <returns>Fehlercode (0 = Kein Fehler).</returns>
        public ExportReturnValues CreateTempSet(string setKind)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                TempSetTypes tmpKind;
                // Only these two exact, case-sensitive kinds are accepted; any other value,
                // including null, returns FunctionExecuteError without touching the current state.
                if (setKind == "Torderel-FBOP-Vollvorlauf-KNE")
                {
                    tmpKind = TempSetTypes.Vollvorlauf;
                }
                else if (setKind == "Torderel-FBOP-Buchungssatz-KNE")
                {
                    tmpKind = TempSetTypes.Buchungssatz;
                }
                else
                {
                    return ExportReturnValues.FunctionExecuteError;
                }

                // nicht vorherigen Temp-Set wieder aufmachen, wenn bereits ein anderer Set angelegt wurde
                if ((this.aktuellesTempSet != TempSetTypes.None) && (tmpKind != this.aktuellesTempSet))
                {
                    Tracer.Error("SolvaVel", "Vorheriges TempSet nicht geschlossen oder zurückgesetzt.");
                    return ExportReturnValues.ExportFileError;
                }

                // kein vorheriger Temp-Set vorhanden oder selber Set nur noch zurückgesetzt
                if (tmpKind == TempSetTypes.Vollvorlauf)
                {
                    // A new header always replaces the current content, so bookings added
                    // afterwards belong to this header's content.
                    this.aktuellerContent = new ContentDocument();
                    this.aktuellesTempSet = tmpKind;
                }
                else if (tmpKind == TempSetTypes.Buchungssatz)
                {
                    this.aktuelleBuchung = new CashLedger();
                    // Every booking takes the lock flag that the document holds at this moment, so
                    // the Festschreibung field has to be set before the first booking is started.
                    // This line needs Open to have been called first.
                    this.aktuelleBuchung.Festschreibung = this.dokument.Festschreibung;
                    this.aktuellesTempSet = tmpKind;
                }

                return ExportReturnValues.SELF_OK;
            }
        }
        #endregion

        #region GetStatus
        /// <summary>
        /// Funktion zur Abfrage des Status der Exportschnittstelle.
        /// </summary>
        /// <param name="SetsOK">Anzahl der bereits fehlerfrei exportierten Sätze.</param>
        /// <param name="SetsTried">Anzahl der bereits versuchten zu exportierender Sätze.</param>
        /// <param name="DestFile">
        /// <para>Zieldatei</para>
        /// <para>komplett mit Pfad zum aktuellen Exportfile.</para>
        /// </param>
        /// <returns>
        /// <para>0 : kein Fehler</para>
        /// <para>8 : aktuelle Exportdatei nicht offen</para>
        /// </returns>
        public short GetStatus(out int SetsOK, out int SetsTried, out string DestFile)
        {
            // Without a document this returns 8, and the counts always come back as zero.
            if (this.dokument == null)
            {
                DestFile = string.Empty;
                SetsOK = 0;
                SetsTried = 0;
                return 8;
            }

            DestFile = this.dokument.ExportPath + "\\" + this.dokument.ExportFile;
            SetsOK = 0;
            SetsTried = 0;
            return 0;
        }
        #endregion
        #region Open
        /// <summary>
        /// Funktion zum Öffnen des Exports. Es dürfen keine Dateien geschrieben werden, solange diese Funktion nicht aufgerufen wurde. Die temporären
        /// Ordner und Dateien müssen in diesem Zielordner erstellt werden.
        /// </summary>
        /// <param name="destinationPath">Pfad zu Exportdatei.</param>
        /// <param name="destinationFile">Name der Exportdatei.</param>
        public short Open(string destinationPath, string destinationFile)
        {
            try
            {
                // The document is created before the arguments are checked, so an Open with an
                // empty path or name still replaces any earlier document.
                this.dokument = new Dokument();
                if (string.IsNullOrEmpty(destinationPath) || string.IsNullOrEmpty(destinationFile))
                {
                    return 11;
                }

                // One trailing backslash is removed so that later path joining does not double it.
                // Example: "C:\Export\" becomes "C:\Export".
                if (destinationPath.EndsWith("\\"))
                {
                    this.dokument.ExportPath = destinationPath.Substring(0, destinationPath.Length - 1);
                }
                else
                { 
                    this.dokument.ExportPath = destinationPath;
                }

                // Names that already start with EXTF_ or DTVF_ only get ".csv" added when it is
                // missing. Any other name without ".csv" gets both the DTVF_ prefix and the
                // extension, for example "Mai" becomes "DTVF_Mai.csv". A name that ends in ".csv"
                // is kept as it is, even without a prefix.
                if (destinationFile.StartsWith("EXTF_", false, CultureInfo.CurrentCulture) || destinationFile.StartsWith("DTVF_", false, CultureInfo.CurrentCulture))
                {
                    if (destinationFile.EndsWith(".csv", false, CultureInfo.CurrentCulture))
                    {
                        this.dokument.ExportFile = destinationFile;
                    }
                    else
                    {
                        this.dokument.ExportFile = destinationFile + ".csv";
                    }
                }
                else
                {
                    if (destinationFile.EndsWith(".csv", false, CultureInfo.CurrentCulture))
                    {
                        this.dokument.ExportFile = destinationFile;
                    }
                    else
                    {
                        this.dokument.ExportFile = "DTVF_" + destinationFile + ".csv";
                    }
                }
                Tracer.Verbose("SolvaVel", "Open erfolgreich");
                return 0;
            }
            catch (IOException ex)
            {
                Tracer.Error("SolvaVel", ex);
                return 54;
            }
            catch (Exception ex)
            {
                Tracer.Error("SolvaVel", ex);
                return 1;
            }
        }
        #endregion

        #region ResetTempSet
        /// <summary>
        /// Funktion, um den aktuellen Temp-Set zurückzusetzen. Wurde vorher SetTempSet aufgerufen, wird dessen Inhalt zurückgesetzt.
        /// </summary>
        /// <returns>Fehlercode (0 = Kein Fehler).</returns>
        public short ResetTempSet()
        {
            // Only the pending set is cleared, and the set type stays active. A cleared booking
            // does not take back the Festschreibung value that CreateTempSet gave it.
            switch (this.aktuellesTempSet)
            {
                case TempSetTypes.Vollvorlauf:
                    this.aktuellerContent = new ContentDocument();
                    break;
                case TempSetTypes.Buchungssatz:
                    this.aktuelleBuchung = new CashLedger();
                    break;
            }

            return 0;
        }
        #endregion

        #region SetField
        /// <summary>
        /// Funktion zum Setzen von Datensatzfeldern im Temp-Set. Ohne Abruf oder Ausführung von SetTempSet wird dieser mit
        /// dem nächsten Feldnamen (sprich im letzten TempSet) bestückt.
        /// Wertet den Typ aus SetTempSet aus. Kann alles steuern, was zum LesespiegelSet ausgeben werden kann (wichtig für
        /// Standardanbindung inkl. Direktexport).
        /// </summary>
        /// <param name="fieldname">Feldname</param>
        /// <param name="Wert">Wert, den das Feld bekommt.</param>
        /// <param name="Fehler">Datensatz, in dem der Fehler aufgetreten ist.</param>
        /// <returns>Fehlercode (0 = Kein Fehler)</returns>
        [ComVisible(false)]
        public short SetField(FieldNames fieldname, string Wert, out int Fehler)
        {
            using (Tracer.TraceMethod("SolvaVel", this, fieldname.ToString()))
            {
                decimal tempBetrag;
                tempBetrag = 0;
                int intWert = 0;
                DateTime tempDate = new DateTime();

                Fehler = 0;
                switch (fieldname)
                {
                    case FieldNames.diktatkuerzel:
                        this.dokument.Namenskuerzel = Wert;
                        break;
                    case FieldNames.beschreibung:
                        this.dokument.Description = Wert;
                        break;
                    case FieldNames.berater:
                        // Numeric values are written again through int, which drops leading zeros
                        // ("00123" becomes "123"). Values that do not fit an int are kept as text.
                        if (int.TryParse(Wert, out intWert))
                        {
                            this.dokument.ConsultantNumber = intWert.ToString();
                        }
                        else
                        {
                            this.dokument.ConsultantNumber = Wert;
                        }

                        break;
                    case FieldNames.mandant:
                        if (int.TryParse(Wert, out intWert))
                        {
                            this.dokument.ClientNumber = intWert.ToString();
                        }
                        else
                        {
                            dokument.ClientNumber = Wert;
                        }

                        break;
                    case FieldNames.wjbeginn:
                        this.dokument.WjBeginn = Wert;
                        break;
                    case FieldNames.konto:
                        // Outside a booking set the account goes to the header content, so a
                        // header needs a content, which CreateTempSet provides.
                        if ((this.aktuellesTempSet == TempSetTypes.Buchungssatz) && (this.aktuelleBuchung != null))
                        {
                            this.aktuelleBuchung.Konto = Wert;
                        }
                        else
                        {
                            this.aktuellerContent.SetKonto(Wert);
                        }

                        break;
                    case FieldNames.umsatz:
                        // The input is read in cents. The sign gives debit (S) for zero or more
                        // and credit (H) for less than zero, and the amount is stored without its
                        // sign. Example: "-1250" becomes H with 12.50, written with the current
                        // culture's decimal separator.
                        tempBetrag = this.ConvertS2Currency(Wert, 2);
                        if (tempBetrag >= 0.00M)
                        {
                            this.aktuelleBuchung.SollHaben = "S";
                        }
                        else
                        {
                            this.aktuelleBuchung.SollHaben = "H";
                        }
                        this.aktuelleBuchung.Amount = System.Math.Abs(tempBetrag).ToString("F2", CultureInfo.CurrentCulture);
                        break;
                    case FieldNames.gegenkonto:
                        this.aktuelleBuchung.AccountNo = Wert;
                        break;
                    case FieldNames.datum:
                        this.aktuelleBuchung.Date = Wert;
                        break;
                    case FieldNames.skonto:
                        // These amounts are also read in cents, but unlike Umsatz they keep their
                        // sign.
                        tempBetrag = this.ConvertS2Currency(Wert, 2);
                        this.aktuelleBuchung.DiscountAmount = tempBetrag.ToString("F2", CultureInfo.CurrentCulture);
                        break;
                    case FieldNames.buschluessel:
                        this.aktuelleBuchung.BuCode = Wert;
                        break;
                    case FieldNames.kostmenge:
                        tempBetrag = this.ConvertS2Currency(Wert, 2);
                        this.aktuelleBuchung.CostAmount = tempBetrag.ToString("F2", CultureInfo.CurrentCulture);
                        break;
                    case FieldNames.kost1:
                        this.aktuelleBuchung.CostCategoryId = Wert;
                        break;
                    case FieldNames.kost2:
                        this.aktuelleBuchung.CostCategoryId2 = Wert;
                        break;
                    case FieldNames.steuersatz:
                        tempBetrag = this.ConvertS2Currency(Wert, 2);
                        this.aktuelleBuchung.Tax = tempBetrag.ToString("F2", CultureInfo.CurrentCulture);
                        break;
                    case FieldNames.text:
                        this.aktuelleBuchung.BookingText = Wert;
                        break;
                    case FieldNames.waehrungskennung:
                        this.aktuelleBuchung.CurrencyCode = Wert;
                        break;
                    case FieldNames.belegfeld1:
                        this.aktuelleBuchung.InvoiceId = Wert;
                        break;
                    case FieldNames.belegfeld2:
                        this.aktuelleBuchung.InvoiceId2 = Wert;
                        break;
                    case FieldNames.beleginfoart1:
                        this.aktuelleBuchung.BeleginfoArt1 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt1:
                        this.aktuelleBuchung.BeleginfoInhalt1 = Wert;
                        break;
                    case FieldNames.beleginfoart2:
                        this.aktuelleBuchung.BeleginfoArt2 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt2:
                        this.aktuelleBuchung.BeleginfoInhalt2 = Wert;
                        break;
                    case FieldNames.beleginfoart3:
                        this.aktuelleBuchung.BeleginfoArt3 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt3:
                        this.aktuelleBuchung.BeleginfoInhalt3 = Wert;
                        break;
                    case FieldNames.beleginfoart4:
                        this.aktuelleBuchung.BeleginfoArt4 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt4:
                        this.aktuelleBuchung.BeleginfoInhalt4 = Wert;
                        break;
                    case FieldNames.beleginfoart5:
                        this.aktuelleBuchung.BeleginfoArt5 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt5:
                        this.aktuelleBuchung.BeleginfoInhalt5 = Wert;
                        break;
                    case FieldNames.beleginfoart6:
                        this.aktuelleBuchung.BeleginfoArt6 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt6:
                        this.aktuelleBuchung.BeleginfoInhalt6 = Wert;
                        break;
                    case FieldNames.beleginfoart7:
                        this.aktuelleBuchung.BeleginfoArt7 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt7:
                        this.aktuelleBuchung.BeleginfoInhalt7 = Wert;
                        break;
                    case FieldNames.beleginfoart8:
                        this.aktuelleBuchung.BeleginfoArt8 = Wert;
                        break;
                    case FieldNames.beleginfoinhalt8:
                        this.aktuelleBuchung.BeleginfoInhalt8 = Wert;
                        break;
                    case FieldNames.datumvon:
                        // yyyyMMdd is tried first, then ddMMyy. A value that fits neither throws,
                        // and the string overload turns that into code 10.
                        if (DateTime.TryParseExact(Wert, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                        {
                            this.dtAnfang = tempDate; // yyyyMMdd
                        }
                        else
                        {
                            this.dtAnfang = this.Convert2Date(Wert, "ddMMyy");
                        }

                        // The period is stored as yyyyMMdd whichever input form was used, and
                        // ConvertS2Date uses these fields to fill in the year.
                        aktuellerContent.ZeitraumVon = this.dtAnfang.ToString("yyyyMMdd");
                        break;
                    case FieldNames.datumbis:
                        if (DateTime.TryParseExact(Wert, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                        {
                            this.dtEnde = tempDate; // yyyyMMdd
                        }
                        else
                        {
                            this.dtEnde = this.Convert2Date(Wert, "ddMMyy");
                        }

                        aktuellerContent.ZeitraumBis = this.dtEnde.ToString("yyyyMMdd");
                        break;
                    case FieldNames.anwendungsinfo:
                        this.dokument.Anwendungsinfo = Wert;
                        break;
                    case FieldNames.sachkontenlaenge:
                        if (int.TryParse(Wert, out intWert))
                        {
                            this.dokument.Sachkontenlaenge = intWert.ToString();
                        }
                        else
                        {
                            this.dokument.Sachkontenlaenge = Wert;
                        }

                        break;
                    case FieldNames.festschreibung:
                        this.dokument.Festschreibung = Wert;
                        break;
                    case FieldNames.wkz:
                        this.dokument.Wkz = Wert;
                        break;
                    case FieldNames.stueck:
                        this.aktuelleBuchung.Stueck = Wert;
                        break;
                    case FieldNames.gewicht:
                        tempBetrag = this.ConvertS2Currency(Wert, 2);
                        this.aktuelleBuchung.Gewicht = tempBetrag.ToString("F2", CultureInfo.CurrentCulture);
                        break;
                }

                return 0;
            }
        }
        #endregion
        #region SetField
        /// <summary>
        /// Funktion zum Setzen von Datensatzfeldern im Temp-Set. Ohne Abruf oder Ausführung von SetTempSet wird dieser mit
        /// dem nächsten Feldnamen (sprich im letzten TempSet) bestückt.
        /// Wertet den Typ aus SetTempSet aus. Kann alles steuern, was zum LesespiegelSet ausgeben werden kann (wichtig für
        /// Standardanbindung inkl. Direktexport).
        /// </summary>
        /// <param name="fieldname">Feldname</param>
        /// <param name="Wert">Wert, den das Feld bekommt.</param>
        /// <param name="Fehler">Datensatz, in dem der Fehler aufgetreten ist.</param>
        /// <returns>Fehlercode (0 = Kein Fehler)</returns>
        public short SetField(string fieldname, string Wert, out int Fehler)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                Fehler = 0;
                try
                {
                    // Double quotes are doubled so the value can go inside a quoted CSV field.
                    // Example: a"b becomes a""b. A null value throws and returns 10.
                    Wert = Wert.Replace(@"""", @"""""");
                    fieldname = this.Normalize(fieldname);

                    // The name has been lowercased, so it is matched against the enum member
                    // names without regard to case. An unknown name returns 6.
                    if (!Array.Exists(Enum.GetNames(typeof(FieldNames)), n => string.Equals(n, fieldname, StringComparison.OrdinalIgnoreCase)))
                    {
                        return 6;
                    }

                    // Enum.Parse ignores case here as well, which agrees with the check above.
                    FieldNames fn = (FieldNames)Enum.Parse(typeof(FieldNames), fieldname, true);

                    return this.SetField(fn, Wert, out Fehler);
                }
                catch (Exception ex)
                {
                    Tracer.Error("SolvaVel", ex);
                    return 10;
                }
            }
        }
        #endregion
        #region WriteHeader
        public bool WriteHeader(SortedList<FieldNames, string> itemHeaderInfo)
        {
            // The return values of CreateTempSet and SetField are ignored, so a refused set or an
            // unknown field still reports success as long as WriteTempSet succeeds.
            this.CreateTempSet("Torderel-FBOP-Vollvorlauf-KNE");
            int result;
            foreach (var item in itemHeaderInfo)
            {
                this.SetField(item.Key, item.Value);
            }
            result = 0;
            // Both the short return code and the out value of WriteTempSet decide the result.
            return this.WriteTempSet(out result) == 0 && result == 0;
        }
        #endregion

        #region WriteRow
        public bool WriteRow(Dictionary<FieldNames, string> row)
        {
            this.CreateTempSet("Torderel-FBOP-Buchungssatz-KNE");
            int result;
            foreach (var item in row)
            {
                this.SetField(item.Key, item.Value);
            }
            result = 0;
            return this.WriteTempSet(out result) == 0 && result == 0;
        }
        #endregion
        #region WriteTempSet
        /// <summary>
        /// Schreibt den aktuellen Temp-Set in die aktuelle Exportdatei bzw. ins Meta-Info-Object, je nachdem, welcher Temp-Set angelegt
        /// wurde. Wurde noch kein Temp-Set angelegt, wird Satz verworfen. Die Felddefinition für den Temp-Set kann vorher
        /// anhand der aktuell im Exportdialog gewählten Exportkonfiguration abgerufen werden. Ist der Export nicht eröffnet,
        /// wird der Fehlercode 8 zurückgeliefert.
        /// </summary>
        /// <param name="Fehler">Datensatz, in dem der Fehler aufgetreten ist.</param>
        /// <returns>Fehlercode (0 = Kein Fehler)</returns>
        public short WriteTempSet(out int Fehler)
        {
            Fehler = 0;
            switch (this.aktuellesTempSet)
            {
                case TempSetTypes.Vollvorlauf:
                    if (this.dokument == null)
                    {
                        return 8;
                    }

                    this.dokument.AddContent(this.aktuellerContent);
                    this.aktuellesTempSet = TempSetTypes.None;
                    break;
                case TempSetTypes.Buchungssatz:
                    // A booking needs a header content to attach to, so WriteHeader must run
                    // before WriteRow, otherwise this returns 53 and the set stays pending.
                    if (this.aktuellerContent == null)
                    {
                        return 53;
                    }

                    this.aktuellerContent.AddBuchung(this.aktuelleBuchung);
                    this.aktuellesTempSet = TempSetTypes.None;
                    break;
            }

            return 0;
        }
        #endregion
        #endregion

        #region Helpers
        /// <summary>
        /// Interpretiert die Eingabe als (fortlaufende) Zahl und baut daraus ein Datum
        /// </summary>
        /// <param name="wert">String mit angezeigten Wert</param>
        /// <param name="format">Gewähltes Datums Format</param>
        /// <returns>konvertiertes Datum</returns>
        private DateTime Convert2Date(string wert, string format)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // This makes sure the input is all digits before the date is parsed. A non-numeric
                // value throws FormatException here.
                int.Parse(wert);
                return DateTime.ParseExact(wert, format, null);
            }
        }
        /// <summary>
        /// Interpretiert einen String als Betrag in der kleinsten Einheit und rechnet ihn
        /// anhand der Nachkommastellen in einen Währungsbetrag um
        /// </summary>
        /// <param name="wert">String mit Wert aus Textbox</param>
        /// <param name="nachkomma">Anzahl der Nachkommastellen</param>
        /// <returns>umgerechneter Betrag</returns>
        private decimal ConvertS2Currency(string wert, int nachkomma)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                decimal tempBetrag;
                tempBetrag = 0;
                if (decimal.TryParse(wert, out tempBetrag))
                {
                    // Divides by 10 to the power of nachkomma. Example: "12345" with 2 becomes
                    // 123.45. Text that cannot be parsed gives 0.
                    double tz = System.Math.Pow(10, nachkomma);
                    tempBetrag /= (int)tz;
                }

                return tempBetrag;
            }
        }

        /// <summary>
        /// Interpretiert die Eingabe als Datum
        /// </summary>
        /// <param name="wert">String mit angezeigten Wert</param>
        /// <returns>Formatiere Datum</returns>
        private string ConvertS2Date(string wert)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                string tempString;
                // A four-digit ddMM value first gets the end year of the period. If that date
                // falls after the period end, it gets the start year instead. Example: the period
                // 01.12.2023 to 31.01.2024 with "1512" gives 15.12.2023.
                if (wert.Length == 4)
                {
                    tempString = wert + this.dtEnde.ToString("yyyy");
                    DateTime tempDate = this.Convert2Date(tempString, "ddMMyyyy");
                    if (tempDate > this.dtEnde)
                    {
                        tempString = wert + this.dtAnfang.ToString("yyyy");
                        tempDate = this.Convert2Date(tempString, "ddMMyyyy");
                    }

                    tempString = tempDate.ToString("yyyyMMdd");
                }
                else if (wert.Length == 6)
                {
                    DateTime tempDate = this.Convert2Date(wert, "ddMMyy");
                    tempString = tempDate.ToString("yyyyMMdd");
                }
                else
                {
                    tempString = wert;
                }

                return tempString;
            }
        }

        /// <summary>
        /// Normalisiert Strings für eindeutige Schreibweise
        /// </summary>
        /// <param name="Fieldname">Zu normalisierender ConfigurationKey</param>
        /// <returns>Normalisiertes String</returns>
        private string Normalize(string Fieldname)
        {
            // Hyphens are removed and the name is lowercased, so "Konto-Nr" becomes "kontonr".
            return Fieldname.Replace("-", string.Empty).Replace(@"""", @"""""").ToLowerInvariant();
        }

        private void SetField(FieldNames name, string value)
        {
            int fehler = 0;
            this.SetField(name, value, out fehler);
        }

        #endregion
    }
}
