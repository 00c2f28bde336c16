namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// One import source offered in the import dialogs, with its caption. Data marks the import of
    /// Buchungsdaten, otherwise Textvorlagen or Kostenstellen are imported.
    /// </summary>
    public sealed class ImportSourceKostenstellenTextvorlagen {
        public ImportSourceKostenstellenTextvorlagenTyp ImportTyp { get; set; }

        public bool Data { get; set; }

        public string Text {
            get {
                switch (ImportTyp) {
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportFile:
                        return Data ? "Import aus ASCII-Datei" : "Import aus Textdatei";
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportExcel:
                        return "Import aus geöffneter Excel-Arbeitsmappe";
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportRechnungswesen:
                        return "Import aus dem Rechnungswesen";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
