using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    /// <summary>
    /// Rohwerte im Importfile
    /// </summary>
    internal sealed class ImportData
    {
        public ImportData()
        {
            // All lists start empty, so CanCheckHeader can test HeaderInfo.Count.
            Header = new List<string>();
            RawData = new List<string[]>();
            HeaderInfo = new SortedList<string, string>();
            SetupHeader = new List<Column>();
        }

        public SortedList<string, string> HeaderInfo { get; set; }

        public List<string> Header { get; }

        public List<string[]> RawData { get; }

        public List<Column> SetupHeader { get; set; }

        /// <summary>
        /// Behalten
        /// </summary>
        public int Skip { get; set; }

        /// <summary>
        /// Importet
        /// </summary>
        public int Importet { get; set; }

        /// <summary>
        ///  Leer
        /// </summary>
        public int SkipEmpty { get; set; }

        /// <summary>
        /// Falsches Datum / Wirtschaftsjahr
        /// </summary>
        public int SkipDatum { get; set; }

        /// <summary>
        /// Fehlerhafte Daten
        /// </summary>
        public int SkipError { get; set; }
    }
}
