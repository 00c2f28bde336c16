/*
 * Reads the six stored header and footer patterns for one print type from the print settings sheet
 * into a new HeaderFooterStruct. PrintType chooses the first row, and six consecutive rows of the
 * text column are read in one range call. The rows hold the left, center and right header, then
 * the left, center and right footer.
 */
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
  using Torderel.SolvaVel.Interface;

  internal sealed class ReadHeaderFooterWorkItem : UIWorkItem
  {
    public RunningContext Context { get; set; }

    public ISheetWrapper SheetPrintSettings { get; set; }

    public HeaderFooterStruct Result { get; private set; }

    public PrintTypeEnum PrintType { get; set; }

    protected override void OnRunStarted()
    {
      Result = new HeaderFooterStruct();

      var row = PrintType == PrintTypeEnum.Erfassung ? Context.Constants.ROW_PRINTSET_ERFASSUNG : Context.Constants.ROW_PRINTSET_BERICHT;
      var col = Context.Constants.COL_PRINTSET_TEXT;

      object[,] values = SheetPrintSettings.GetRangeData(password: Context.MdtStammdaten.SupportGoBd,
        rowstart: row,
        colstart: col,
        rowend: row + 5,
        colend: col,
        formular: false);

      // Indices are taken relative to the array's lower bounds, so the reads work whether the
      // range data is zero- or one-based. Empty cells come back as null and become empty strings
      // before the setters parse them.
      var firstRow = values.GetLowerBound(0);
      var firstCol = values.GetLowerBound(1);

      Result.HeaderLeft = (values[firstRow, firstCol] ?? "").ToString();
      Result.HeaderCenter = (values[firstRow + 1, firstCol] ?? "").ToString();
      Result.HeaderRight = (values[firstRow + 2, firstCol] ?? "").ToString();
      Result.FooterLeft = (values[firstRow + 3, firstCol] ?? "").ToString();
      Result.FooterCenter = (values[firstRow + 4, firstCol] ?? "").ToString();
      Result.FooterRight = (values[firstRow + 5, firstCol] ?? "").ToString();
    }
  }
}
