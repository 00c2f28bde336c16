namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// One export target offered when exporting Textvorlagen or Kostenstellen; the list shows its
    /// caption.
    /// </summary>
    public sealed class ExportZielKostenstellenTextvorlagen {
        public ExportZielKostenstellenTextvorlagenTyp ExportTyp { get; set; }

        public override string ToString() {
            switch (ExportTyp) {
                case ExportZielKostenstellenTextvorlagenTyp.ExportFile:
                    return "Textdatei";
                case ExportZielKostenstellenTextvorlagenTyp.ExportExcel:
                    return "Neue Excel-Arbeitsmappe";
                default:
                    return string.Empty;
            }
        }
    }
}
