using System;
namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// In dieser Klasse werden die Daten der Buchungszeile gespeichert.
    /// </summary>
    internal class Row
    {
        /// <summary>
        /// BelegInfoWerte der Zeile.
        /// </summary>
        public object[] Data { get; set; }

        /// <summary>
        /// Datum der zeile.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// LdfNr der Zeile.
        /// </summary>
        public int LdfNr { set; get; }

        /// <summary>
        /// Status deleted der Zeile.
        /// </summary>
        public object StatusDeleted { set; get; }

        /// <summary>
        /// Status imported der Zeile.
        /// </summary>
        public object StatusImported { set; get; }
    }
}
