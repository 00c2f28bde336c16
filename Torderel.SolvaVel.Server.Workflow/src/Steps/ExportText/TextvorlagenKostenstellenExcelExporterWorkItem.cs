/*
 * Exports the rows returned by the base class's ReadData to the first sheet of a new workbook. The
 * semicolon-separated header from GetHeader goes into the first row, and every data row is shifted
 * down by one. A null read sets Error and creates no workbook.
 */
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ExportText
{
	internal sealed class TextvorlagenKostenstellenExcelExporterWorkItem : TextvorlagenKostenstellenBaseExporterWorkItem
	{
		protected override void DoWork()
		{
			object[,] toWrite = ReadData();
			if (toWrite == null)
			{
				Error = "Es konnten keine Daten gelesen werden";
				return;
			}

			CreateFile(toWrite);
		}

		private void CreateFile(object[,] data)
		{
			var excelAccessService = Context.ExcelLegacyWrapper.NewWorkbook();

			try
			{
				using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.SheetbyIndex(1, excelAccessService))
				{
					// The range asks for one row more than data's upper row bound so the header
					// fits above the data, and data row i-1 lands in range row i.
					var toSet = sheet.GetRangeData(false, 1, 1, data.GetUpperBound(0) + 1, data.GetUpperBound(1), false);

					FillHeader(toSet);

					for (int i = toSet.GetLowerBound(0) + 1; i <= toSet.GetUpperBound(0); i++)
					{
						for (int j = toSet.GetLowerBound(1); j <= toSet.GetUpperBound(1); j++)
						{
							toSet[i, j] = data[i - 1, j];
						}
					}

					sheet.SetData(false, 1, toSet.GetUpperBound(1), toSet, false);
					Count = data.GetLength(0);
				}
			}
			finally
			{
				// Release runs in finally, so the workbook is released even if filling the sheet
				// throws.
				Context.ExcelLegacyWrapper.Release(excelAccessService);
			}
		}

		private void FillHeader(object[,] data)
		{
			var header = GetHeader().Split(';');
			int count = 0;

			for (int i = data.GetLowerBound(1); i <= data.GetUpperBound(1); i++)
			{
				data[data.GetLowerBound(0), i] = header[count];
				count++;

				// Stops once the header fields run out; header fields beyond the range's last
				// column are dropped.
				if (header.Length == count)
					break;
			}
		}
	}
}
