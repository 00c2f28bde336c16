namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    ///   Auflistung für die Optionen zur Excel-Datenausgabe.
    /// </summary>
    public enum ExcelTargetEnum
    {
        /// <summary>
        ///   Daten in ein neues Workbook ausgeben.
        /// </summary>
        NewWorkbook,

        /// <summary>
        ///   Daten in ein vorhandenes (in Excel geöffnetes) Workbook ausgeben.
        /// </summary>
        ExistingWorkbook
    }
}
