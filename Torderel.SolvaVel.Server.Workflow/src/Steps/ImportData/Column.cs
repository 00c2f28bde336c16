namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    /// <summary>
    /// Eine Spalte im Blatt
    /// </summary>
    internal sealed class Column
    {
        /// <summary>
        /// Spaltennummer im Blatt
        /// </summary>
        public int IndexSheet { get; set; }

        /// <summary>
        /// Spaltennummer im Importfile 
        /// (Wenn die Spalte nicht im Importfile enthalten muss es -1 sein)
        /// </summary>
        public int IndexImport { get; set; }

        /// <summary>
        /// Typ des Wertes
        /// </summary>
        public string ValueType { get; set; }

        /// <summary>
        /// Pflichtfeld?
        /// </summary>
        public bool IsNecessary { get; set; }

        /// <summary>
        /// Name der Spalte im Header
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Set by the import column mapping; it is not filled in by this class.
        /// </summary>
        public string NormalizedName { get; set; }
    }
}
