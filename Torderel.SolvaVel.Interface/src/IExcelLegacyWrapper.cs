using System.Collections.Generic;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// Interface IExcelLegacyWrapper pattern to capsule the native excel operations
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExcelLegacyWrapper : System.IDisposable {
        
        /// <summary>
        /// Row of the current selection in the active sheet.
        /// </summary>
        int SelectedRow();
        /// <summary>
        /// Whether the Verwaltung view should be shown.
        /// </summary>
        bool VerwaltungAnzeigen();
        /// <summary>
        /// Checks that Excel is available.
        /// </summary>
        bool CheckExcel();
        /// <summary>
        /// Starts or attaches to Excel using the given settings.
        /// </summary>
        object OpenExcel( Settings settings );

        /// <summary>
        /// enableEvents false opens the workbook without running its event macros.
        /// </summary>
        object OpenWorkbook( Settings settings, string filename, bool enableEvents );

        /// <summary>
        /// Opens the file as a document rather than as a workbook.
        /// </summary>
        void OpenDocument( string filename );

        #region new workbook

        
        
        /// <summary>
        /// Creates the Excel; Sheet; new Template Workbook.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="strFilename">The filename.</param>
        /// <returns></returns>
        object NewWorkbook( Settings settings, string strFilename );

        /// <summary>
        /// Adds a new empty workbook to the wrapper's Excel application.
        /// </summary>
        object NewWorkbook();

        /// <summary>
        /// Sets the application.
        /// </summary>
        /// <param name="application">The application.</param>
        void SetApplication( object application );

        /// <summary>
        /// Reads an Excel Application member by name, late-bound.
        /// </summary>
        dynamic GetApplicationMember(string member);

        /// <summary>
        /// Sets the screen updating.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns>previous value</returns>
        bool SetScreenUpdating( bool value, object application = null);

        /// <summary>
        /// Releases the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        void Release( object obj );

        /// <summary>
        /// Adds the sheets.
        /// </summary>
        /// <param name="s"> SheetName or new </param>
        /// <param name="contextWorkbook" > worksheet </param>
        ISheetWrapper AddSheet(string s, object contextWorkbook);

        /// <summary>
        /// Sets the enable events.
        /// </summary>
        /// <param name="b">if set to <c>true</c> [b].</param>
        /// <returns>previous value</returns>
        bool SetEnableEvents(bool b, object application = null);

        /// <summary>
        /// Protection depends on GoBD support, so the same flag must be passed to UnprotectSheet
        /// and ProtectSheet.
        /// </summary>
        bool UnprotectSheet(object newSheet, bool stammdatenSupportGoBd);

        /// <summary>
        /// Pair each call with an earlier UnprotectSheet, passing the same GoBD flag.
        /// </summary>
        void ProtectSheet(object sheet, bool supportsGobD);

        dynamic GetApplication();

        /// <summary>
        /// Returns null when no sheet with that name exists.
        /// </summary>
        [CanBeNull]
        ISheetWrapper FindSheet(string sheet, object workbook);

        List<string> GetSheetNames(object workbook);

        void DeleteDeletedRows(RunningContext contextTargetWorkbook, ISheetWrapper sheetTarget);

        /// <summary>
        /// Renumbers the running number column after rows have been removed or sorted.
        /// </summary>
        void UpdateLaufendeNummer(object contextTargetWorkbook, ISheetWrapper sheetTarget);

        /// <summary>
        /// Sorts and validates the sheet and returns a count; message is the text used while doing
        /// so.
        /// </summary>
        int SortierenUndValidieren(object contextTargetWorkbook, ISheetWrapper sheetTarget, string message);

        void UpdateStatusColumn(object contextTargetWorkbook, ISheetWrapper sheetTarget);

        void UpdateLineHeights(object contextTargetWorkbook, ISheetWrapper sheetTarget);

        /// <summary>
        /// Status code of the last operation; SetStatus overwrites it.
        /// </summary>
        int Status();

        void SetStatus(int i);

        void ShowOptionalColumns(ISheetWrapper newSheet, RunningContext contextTarget);

        ISheetWrapper SheetbyIndex(int i, object workbook);

        /// <summary>
        /// Turns Excel alert prompts on or off.
        /// </summary>
        void SetDisplayAlerts(bool value);

        void SaveWorkbook(object workbook);

        /// <summary>
        /// closeApplicationWhenEmpty also quits Excel once no workbook remains open.
        /// </summary>
        void CloseWorkbook(object workbook, bool saveChanges, bool closeApplicationWhenEmpty=false);

        /// <summary>
        /// Asks for a save-as path, starting from filePath.
        /// </summary>
        string GetSaveAsFileName(string filePath);

        void SaveWorkbookAs(string filePath, object workbook);

        /// <summary>
        /// True when a workbook with this path is already open.
        /// </summary>
        bool IsOpen(string filePath);

        /// <summary>
        /// Fills tokens from the workbook names found on the given sheet.
        /// </summary>
        void FindNames(Dictionary<string, string> tokens, object workbook, string sheet);

        string GetActiveSheet(object workbook);
        /// <summary>
        /// Runs a macro in the named workbook; the application defaults to the wrapper's own.
        /// </summary>
        object RunMacro(string wbname, string macro, object application = null, params object[] paramas);

        void BringWindowToFront(object workbook);

        /// <summary>
        /// Returns null when no open workbook has that name.
        /// </summary>
        [CanBeNull]
        object GetWorkbook(string name);

        /// <summary>
        /// Adds a new sheet with the given name to the workbook.
        /// </summary>
        ISheetWrapper AddNewSheet(string s, object contextWorkbook);

        /// <summary>
        /// Closes the given Excel application instance.
        /// </summary>
        void CloseApplication(object application);

        #endregion
    }
}
