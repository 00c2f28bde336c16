/*
 * Reads a semicolon-separated text import file and checks its header entries against the mandate's
 * master data. ReadData walks the file line by line. Lines in a "[HEADER" section become key/value
 * pairs. Lines in a "[DATA" section, or before any marker, form a column header followed by data
 * rows. Any other bracketed section is skipped until the next known marker, and the parsed result
 * then replaces ImportDataItem. CheckData compares the BNR, MNR, WJBeginn and Monat entries with
 * the master data and the target sheet. Each mismatch or missing entry becomes a warning, and the
 * check passes only when no warning exists.
 */
using System;
using System.IO;
using Torderel.Framework.Messages;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    internal sealed class ImportDataAsciiWorkItem : ImportDataWorkItem
    {
        /// <summary>
        /// Path of the file to import; it can only be set from outside and must be set before
        /// ReadData runs.
        /// </summary>
        public string Filename { private get; set; }

        #region überschriebene Methoden

        protected override bool CanCheckHeader()
        {
            // Nur die erste Datei lesen
            return ImportDataItem.HeaderInfo.Count == 0;
        }

        /// <summary>
        /// The four checks run unconditionally and only add warnings, so every problem is collected
        /// before the result is decided.
        /// </summary>
        protected override bool CheckData()
        {
            CheckBnr();

            CheckMnr();

            CheckWjBegin();

            CheckMonatsblatt();

            // A Warnings list that is still null counts as empty.
            return Warnings == null || Warnings.Count == 0;
        }

        protected override bool ReadData()
        {
            var data = new ImportData();
            // A missing file sets Error and Success directly; the IOException path below only
            // shows a message and returns false.
            if (!File.Exists(Filename))
            {
                Error = "Datei existiert nicht";
                Success = false;
                return false;
            }

            try
            {
                string[] lines = Services.Get<ITextService>(true).ReadAllLines(Filename);
                // isHeader starts false, so lines before any section marker are handled as data
                // lines.
                var isHeader = false;
                var isUnknown = false;
                foreach (string line in lines)
                {
                    if (line.StartsWith("[HEADER", StringComparison.OrdinalIgnoreCase))
                    {
                        isHeader = true;
                        isUnknown = false;
                        continue;
                    }

                    if (line.StartsWith("[DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        isHeader = false;
                        isUnknown = false;
                        continue;
                    }

                    // This is checked after the two known markers, so only other bracketed lines
                    // open an unknown section, and it lasts until the next [HEADER or [DATA line.
                    if (line.StartsWith("["))
                    {
                        isUnknown = true;
                    }

                    if (isUnknown)
                    {
                        continue;
                    }

                    if (isHeader)
                    {
                        var split = line.Split(';');
                        // Only lines with exactly one semicolon count: "BNR;123" adds key BNR with
                        // value 123, while "A;B;C" is ignored. For a repeated key the first value
                        // wins, and keys are matched case-sensitively.
                        if (split.Length == 2)
                        {
                            if (!data.HeaderInfo.ContainsKey(split[0]))
                            {
                                data.HeaderInfo.Add(split[0], split[1]);
                            }
                        }
                    }
                    else
                    {
                        var splitted = line.Split(';');
                        // The first line of the data section becomes the column header and every
                        // later line becomes a row; an empty line becomes a one-element row
                        // holding an empty string.
                        if (data.Header.Count == 0)
                        {
                            data.Header.AddRange(splitted);
                        }
                        else
                        {
                            if (splitted.Length > 0)
                            {
                                data.RawData.Add(splitted);
                            }
                        }
                    }
                }

                // Assigned only after the whole file is parsed, so a read failure leaves the
                // previous ImportDataItem unchanged.
                ImportDataItem = data;

                return true;
            }
            catch (IOException e)
            {
                // Only IOException is caught here: the message is shown with the exception text,
                // and Error and Success are left unchanged.
                MessageManager.Show<MessageResult>("KB10085", new object[] { e.Message });
                return false;
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Prüft die Beraternummer
        /// </summary>
        private void CheckBnr()
        {
            if (!ImportDataItem.HeaderInfo.ContainsKey("BNR"))
            {
                AddWarning("Prüfung der Beraternummer nicht möglich (Eintrag in den Importdaten fehlt)");
                return;
            }

            // The entry must parse as an int and is compared with Berater from the master data,
            // where an unset Berater counts as 0.
            if (int.TryParse(ImportDataItem.HeaderInfo["BNR"], out int zwi))
            {
                if (zwi != Context.MdtStammdaten.Berater.GetValueOrDefault(0))
                {
                    AddWarning("Abweichende Beraternummer");
                }
            }
            else
            {
                AddWarning("Prüfung der Beraternummer nicht möglich (Keine gültige Mandantennumemr)");
            }
        }

        /// <summary>
        /// Prüft die Mandantennummer
        /// </summary>
        private void CheckMnr()
        {
            if (!ImportDataItem.HeaderInfo.ContainsKey("MNR"))
            {
                AddWarning("Prüfung der Mandantennumemr nicht möglich (Eintrag in den Importdaten fehlt)");
                return;
            }

            // As with BNR, an unset Mandant counts as 0, so an MNR entry of 0 matches it.
            if (int.TryParse(ImportDataItem.HeaderInfo["MNR"], out int zwi))
            {
                if (zwi != Context.MdtStammdaten.Mandant.GetValueOrDefault(0))
                {
                    AddWarning("Abweichende Mandantennummer");
                }
            }
            else
            {
                AddWarning("Prüfung der Mandantennumemr nicht möglich (Keine gültige Mandantennumemr)");
            }
        }

        /// <summary>
        /// Prüft den Monat (Die Datendatei muss aus dem Monatsblatt stammen in dem die Daten importiert werden sollen)
        /// </summary>
        private void CheckMonatsblatt()
        {
            if (!ImportDataItem.HeaderInfo.ContainsKey("Monat"))
            {
                AddWarning("Prüfung des Erfassungsmonats nicht möglich (Eintrag in den Importdaten fehlt)");
                return;
            }

            // This is an exact string comparison with the base's Sheet; on a mismatch the file's
            // month value is kept in AbweichenderMonat.
            if (ImportDataItem.HeaderInfo["Monat"] != Sheet)
            {
                AddWarning("Abweichender Erfassungsmonat");
                AbweichenderMonat = ImportDataItem.HeaderInfo["Monat"];
            }
        }

        /// <summary>
        /// Prüft das Wirtschaftsjahr
        /// </summary>
        private void CheckWjBegin()
        {
            if (!ImportDataItem.HeaderInfo.ContainsKey("WJBeginn"))
            {
                AddWarning("Prüfung des Wirtschaftsjahres nicht möglich (Eintrag in den Importdaten fehlt)");
                return;
            }

            // The entry is parsed with the current culture's date format.
            if (!DateTime.TryParse(ImportDataItem.HeaderInfo["WJBeginn"], out DateTime dt))
            {
                AddWarning("Prüfung des Wirtschaftsjahres nicht möglich. Datum wurde nicht erkannt");
                return;
            }

            // The whole DateTime must match, time part included; an unset WjBeginn counts as
            // DateTime.MinValue.
            if (dt != Context.MdtStammdaten.WjBeginn.GetValueOrDefault())
            {
                AddWarning("Abweichender Wirtschaftsjahresbeginn");
            }
        }

        #endregion
    }
}
