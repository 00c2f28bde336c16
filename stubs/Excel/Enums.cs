// Stand-in for the Excel host: the Xl* enumerations the code names, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }

    public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }

    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }

    public enum XlRunAutoMacro { xlAutoOpen = 1, xlAutoClose = 2, xlAutoActivate = 3, xlAutoDeactivate = 4 }

    /// <summary>
    /// Only four Open XML formats; Excel's XlFileFormat also has CSV, text and older binary ones.
    /// </summary>
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51,
        xlOpenXMLWorkbookMacroEnabled = 52,
        xlOpenXMLTemplateMacroEnabled = 53,
        xlOpenXMLTemplate = 54
    }

    public enum XlBordersIndex
    {
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }
}
