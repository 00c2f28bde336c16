/*
 * Imports a semicolon-separated text file into a list of Textzeile rows, for either cost centers
 * or text templates depending on Textvorlagen. OnRunStarted checks that the file exists and reads
 * all lines through ITextService. ParseHeader then maps the header names to column positions in
 * the spalte fields, and GetValue turns each later line into a Textzeile through ParseLine.
 * ParseHeader must run first, because ParseLine reads those positions, while ColumnHeaders decides
 * where each value lands in the row. Failures are reported through Error with RetVal false; on
 * success ReturnValue holds the rows and RetVal is true.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    [UsedImplicitly]
    internal sealed class ImportTextFileWorkItem : UIWorkItem {
        /// <summary>
        /// Layout for every parsed row; it must be set before the run, because ParseLine passes it
        /// to each new Textzeile.
        /// </summary>
        public SetupHeaderColumns ColumnHeaders { get; internal set; }
        public RunningContext Context { get; internal set; }
        public string Error { get; set; }
        public string Filename { get; internal set; }
        public List<Textzeile> ReturnValue { get; set; }
        public bool RetVal { get; set; }
        /// <summary>
        /// Switches ParseHeader to the text-template rules and widens the check in
        /// Textzeile.HasValue; false means a cost-center import.
        /// </summary>
        public bool Textvorlagen { get; set; }

        protected override void OnRunStarted()
        {
            if (!File.Exists(Filename)) {
                RetVal = false;
                Error = "Die angegebene Datei " + Filename + " existiert nicht.";
                return;
            }
            try {
                string[] fileContent = Services.Get<ITextService>().ReadAllLines(Filename);
                // A file needs a header line and at least one data line, so fewer than two lines
                // counts as no data.
                if (fileContent.Length < 2) {
                    RetVal = false;
                    Error = "Es liegen keine Daten für einen Import vor.";
                    return;
                }
                if (!ParseHeader(fileContent[0])) {
                    RetVal = false;
                    return;
                }
                List<Textzeile> list = GetValue(fileContent);
                // ParseLine reports broken quoting only through Error, so a non-empty Error here
                // discards the rows read so far.
                if(!string.IsNullOrEmpty(Error)) {
                    RetVal = false;
                    return;
                }
                ReturnValue = list;
                RetVal = true;
            } catch (Exception e) when (e is IOException || e is FormatException) {
                Error = "Fehler beim Lesen der Datei " + e.Message;
                Tracer.Error("SolvaVel", e);
            }
            // Reached after a successful import or a caught read or format error; each early
            // return above leaves the method before this call.
            base.OnRunStarted();
        }

        private List<Textzeile> GetValue(string[] fileContent)
        {
            List<Textzeile> retVal = new List<Textzeile>(fileContent.Length - 1);
            for (int i = 1; i < fileContent.Length; i++) {
                string s = fileContent[i];
                Textzeile textzeile = ParseLine(s, ColumnHeaders);
                // Stops at the first malformed line; the partial list goes back to OnRunStarted,
                // which drops it once it sees Error.
                if(!string.IsNullOrEmpty(Error)) {
                    return retVal;
                }
                // Rows for which HasValue is false, such as blank lines, are skipped.
                if (textzeile.HasValue(Textvorlagen)) {
                    retVal.Add(textzeile);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Header positions, where -1 means the column is absent; ParseHeader sets them once and
        /// ParseLine reads them for every data line.
        /// </summary>
        private int spalteGegenkonto = -1;
        private int spalteKost1 = -1;
        private int spalteKost2 = -1;
        private int spalteNummer = -1;
        private int spalteText = -1;
        private int spalteWarenart = -1;
        
        private bool ParseHeader(string firstRow)
        {
            string value = firstRow.ToLower();
            // The header is recognised only if the lowercased line contains konto or kost
            // anywhere; cell names must then match exactly after lowercasing, so a cell with extra
            // spaces matches no case.
            if (value.Contains("konto") || value.Contains("kost")) {
                string[] parts = value.Split(';');
                for (int j = 0; j < parts.Length; j++) {
                    switch (parts[j]) {
                        case "konto":
                        case "kontonummer":
                            spalteNummer = j;
                            break;
                        // Kostenstelle fills Kost1 and also stands in as Nummer when no konto
                        // column came earlier; a later konto column overwrites Nummer, so konto
                        // wins whatever the order.
                        case "kostenstelle":
                            if(spalteNummer == -1)
                                spalteNummer = j;
                            spalteKost1 = j;
                            break;
                        case "gegenkonto":
                        case "gegkto":
                            spalteGegenkonto = j;
                            break;
                        case "kontobeschriftung":
                        case "text":
                        case "text1":
                        case "bezeichnung":
                        case "beschreibung":
                        case "nameort":
                        case "name/ort":
                        case "name":
                            spalteText = j;
                            break;
                        case "warenart":
                            spalteWarenart = j;
                            break;
                        case "kost1":
                        case "kostenstelle1":
                        case "kost 1":
                        case "kostenstelle 1":
                            spalteKost1 = j;
                            break;
                        case "kost2":
                        case "kostenstelle2":
                        case "kost 2":
                        case "kostenstelle 2":
                            spalteKost2 = j;
                            break;
                    }
                }
                // A cost-center import needs only a Nummer column, which may come from either a
                // konto or a kostenstelle header.
                if(!Textvorlagen) {
                    if(spalteNummer == -1) {
                        Error = "Für den Import von Kostenstellen muss mindestens die Spalte Kostenstelle vorhanden sein.";
                        return false;
                    }
                    return true;
                }
                // In Kasse mode, a konto column found in the header is read as Gegenkonto instead
                // of Nummer.
                if (Context.MdtStammdaten.IsKasse) {
                    if (spalteNummer == -1 && spalteGegenkonto == -1 && spalteKost1 == -1 && spalteKost2 == -1) {
                        Error = "Eine der Spalten Konto/ Gegenkonto, Text, Kostenstelle1 oder Kostenstelle2 muss vorhanden sein.";
                        return false;
                    }
                    // Nummer wird als Gegenkonto interpretiert.
                    if (spalteNummer >= 0) {
                        if (spalteGegenkonto == -1) {
                            spalteGegenkonto = spalteNummer;
                            spalteNummer = -1;
                        } else {
                            // When both a konto and a gegenkonto column exist, the user decides.
                            // Yes reads the konto column as Gegenkonto and ignores the gegenkonto
                            // column, No ignores the konto column, and any other answer stops the
                            // import without setting Error.
                            MessageResult result = Services.Get<IMessageManager>().Show<MessageResult>("KB10077");
                            switch (result) {
                                case MessageResult.Yes:
                                spalteGegenkonto = spalteNummer;
                                spalteNummer = -1;
                                break;
                            case MessageResult.No:
                                spalteNummer = -1;
                                break;
                            default:
                                return false;
                            }
                        }
                    }
                } else {
                    if (spalteNummer == -1 && spalteGegenkonto == -1 && spalteText == -1 && spalteWarenart == -1 && spalteKost1 == -1 && spalteKost2 == -1) {
                        Error = "Eine der Spalten Konto/Gegenkonto, Name/Ort, Warenart, Kostenstelle1 oder Kostenstelle2 muss vorhanden sein.";
                        return false;
                    }
                }
            } else {
                // Error is set but true is returned; GetValue then sees the Error after the first
                // data line, so the run still ends with RetVal false.
                Error = "In der Importdatei wurde keine Kopfzeile gefunden.";
            }
            return true;
        }
        
        /// <summary>
        /// Splits on semicolons and rejoins fields that start with a double quote until one ends
        /// with a quote, so quoted text may contain semicolons. A lone quote character only starts
        /// a field.
        /// </summary>
        private Textzeile ParseLine(string parseStr, SetupHeaderColumns columns)
        {
            string[] parts = parseStr.Split(';');
            Textzeile textzeile = new Textzeile(columns);
            for (int j = 0; j < parts.Length; j++) {
                // The field is mapped by the index of its first part, which is taken before the
                // quote loop may advance j.
                int aktuelleSpalte = j;
                string sValue = parts[j];
                // Example: the line "a;b";x splits into "a, b" and x. The first part opens a
                // quote, b" is appended to give "a;b", and removing the outer quotes stores a;b.
                if (sValue.StartsWith("\"")) {
                    //Zeichenkette Starten
                    while (sValue.Length == 1 || !sValue.EndsWith("\"")) {
                        j++;
                        if (j == parts.Length) {
                            // Ende der Zeile zu frueh erreicht
                            Error = "Fehlerhafte Daten. ";
                            return textzeile;
                        }
                        sValue += ";" + parts[j];
                    }
                    //Startzeichen entfernen
                    sValue = sValue.Substring(1, sValue.Length - 2);
                }
                // A kostenstelle column that also became Nummer has the same index as spalteKost1,
                // so only this first matching branch gets its value.
                if (aktuelleSpalte == spalteNummer) { // Kontonummer
                    textzeile.Nummer = sValue;

                    // For text templates without a contra column, numbers at or above
                    // FirstPersonenKonto are personal accounts and go to Gegenkonto. int.Parse
                    // throws on non-numeric values, and the file is then refused.
                    if (columns.Warenart > -1 && spalteGegenkonto == -1 && !string.IsNullOrEmpty(sValue) && int.Parse(sValue) >= columns.FirstPersonenKonto) {
                        // Gegenkonto
                        textzeile.Gegenkonto = sValue;
                        textzeile.Nummer = "";
                    }
                } else if (aktuelleSpalte == spalteGegenkonto) { // Gegenkonto
                    textzeile.Gegenkonto = sValue;
                    // Mirror case: with no Nummer column, a template contra value below
                    // FirstPersonenKonto is a ledger account and moves to Nummer, for example 4400
                    // with a limit of 10000.
                    if (spalteNummer == -1 && columns.Warenart > -1 && !string.IsNullOrEmpty(sValue) && int.Parse(sValue) < columns.FirstPersonenKonto) {
                        // Kontonummer
                        textzeile.Gegenkonto = "";
                        textzeile.Nummer = sValue;
                    }
                } else if (aktuelleSpalte == spalteKost1) { //Kostenstelle 1
                    textzeile.Kost1 = sValue;
                } else if (aktuelleSpalte == spalteKost2) { //Kostenstelle 2
                    textzeile.Kost2 = sValue;
                } else if (aktuelleSpalte == spalteWarenart) { // Warenart
                    textzeile.Warenart = sValue;
                } else if (aktuelleSpalte == spalteText) { // Text
                    textzeile.Text = sValue;
                }
            }
            return textzeile;
        }
    }
}
