/*
 * Declares access to Excel workbooks: listing open workbooks and their instances, opening files,
 * reading and writing business objects and single settings, activating workbooks or sheets, and
 * pulling sheet data as a two-dimensional array. Workbooks, applications and COM objects are
 * passed as plain object values. Callers therefore hand back objects that earlier calls returned,
 * such as the application passed to GetWorkbook or ActivateWorkbook.
 */
using System.Collections.Generic;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the service IExcelAccessService.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExcelAccessService
    {
        IList<OpenWorkbook> ReadOpenWorkbooksList();


        object GetWorkbook(WorkbooksExcelInstance workbook, object excelApplication);

        IList<WorkbooksExcelInstance> ReadAllOpenWorkbooksInstance(object workbook);

        IExcelLegacyWrapper CreateExcelLegacyWrapper(WorkItem workItem);

        /// <summary>
        /// enableEvents defaults to true when the caller omits it.
        /// </summary>
        object Open(Datei datei, WorkItem workItem, bool openViaExcel, bool enableEvents = true);

        /// <summary>
        /// Reads the excel business object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="workbook"></param>
        /// <param name="workItem"></param>
        /// <returns></returns>
        T ReadExcelBusinessObject<T>(object workbook, WorkItem workItem);

        /// <summary>
        /// Non-generic overload for when the business type is only known at run time; the result
        /// comes back typed as IExcelBusinessObject.
        /// </summary>
        IExcelBusinessObject ReadExcelBusinessObject( System.Type t, object workbook, WorkItem workItem );

        dynamic CreateDocument(string strFilename, UIWorkItem workItem);

        void WriteBusinessObject(IExcelBusinessObject excelBusinessObject, object contextWorkbook,
            UIWorkItem writeSettingsWorkItem);

        void WriteSingleSetting(string name, object value, object workbook, UIWorkItem workItem);

        void ActivateWorkbook(WorkbooksExcelInstance workbook, object getApplication);

        void ActivateSheet(WorkbookSheet sheet, WorkbooksExcelInstance workbook, object application);

        object[,] GetSheetData(WorkbooksExcelInstance workbook, WorkbookSheet sheet, object excelApplication, int rowstart, int colend, UIWorkItem workItem);

        bool SingleRange(object range);

        /// <summary>
        /// Accepts any COM object as object, such as the workbook or application values used by the
        /// other members.
        /// </summary>
        void Release(object comObject);

        void BringToFront(object wiWorkbook);
    }
}
