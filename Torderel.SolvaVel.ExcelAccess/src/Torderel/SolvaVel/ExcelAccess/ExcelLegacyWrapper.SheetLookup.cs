using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Microsoft.Office.Interop.Excel;

namespace Torderel.SolvaVel.ExcelAccess
{
	/// <summary>
	///   Wrapper for Excel Legacy COM interop library
	///   Provides general purpose API on top of COM objects. Also, implements API to handle different formats of workbooks
	///   provided by exporting KW.
	///   Most of local calls (intended to be used by local libraries or engines) can bypass application logic and
	///   directly use workbook, worksheet or range objects. These calls do not throw COM exceptions.
	///   Remote calls (designated by RemoteCallXXX set of methods) always catch exceptions, be it intended exceptions,
	///   try catch around set of COM calls to access object etc. It is the responsibility of teh caller to check the
	///   success and failure of the operation. This usually requires some mandatory scope check, like the object
	///   exists, etc. Catches are logging accessing Excel to closes interop correctly.
	/// </summary>
	/// <remarks>
	///   This is wrapper that uses Excel legacy object model (Interop COM Library), it does not use newer Interop
	///   Library available from version 2013. Also, object model was changed in 2016. This has to be taken into account
	///   when testing.
	/// </remarks>
	public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
	{
		#region Public methods and operators

		public void DeleteDeletedRows(RunningContext contextTargetWorkbook, ISheetWrapper sheetTarget)
		{
			// Metadata is refreshed before the row scan, because the scan takes its bounds from
			// the sheet.
			UpdateMetadata(contextTargetWorkbook.Workbook, sheetTarget);

			// Walks from the last used row up to the first data row, so deleting a row never
			// shifts a row that is still to be visited. If the last used row lies above
			// ROW_BS_START, the loop does nothing.
			for (var rowComparands = ((SheetWrapper)sheetTarget).LastUsedRow(contextTargetWorkbook.Constants.ROW_BS_START, contextTargetWorkbook.Constants.COL_BS_ENDE);
				rowComparands >= contextTargetWorkbook.Constants.ROW_BS_START;
				rowComparands--)
			{
				var dateDeleted = Utilities.GetDate(sheetTarget.GetValue(rowComparands, contextTargetWorkbook.Constants.COL_AW_DAT_DELETED));
				// A deletion date later than DateTime.MinValue marks the row as deleted. A date
				// that is missing or unreadable is assumed to come back as MinValue and keeps the
				// row.
				if (dateDeleted > DateTime.MinValue) sheetTarget.DeleteEntireRow(rowComparands);
				else
				{
					var dateSplit = Utilities.GetDate(sheetTarget.GetValue(rowComparands, contextTargetWorkbook.Constants.COL_AW_DAT_SPLIT));
					// Rows without a split date are kept untouched, so only split rows are checked
					// for a split number.
					if (dateSplit <= DateTime.MinValue) continue;
					// A null cell and an empty cell are treated the same, so either one causes the
					// split row to be removed.
					var sIdSplit = sheetTarget.GetValue(rowComparands, contextTargetWorkbook.Constants.COL_AW_SPLIT_LFDNR)?.ToString() ?? "";
					if (string.IsNullOrEmpty(sIdSplit)) sheetTarget.DeleteEntireRow(rowComparands);
				}
			}
		}

		/// <summary>
		///   Release all COM references
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public ISheetWrapper FindSheet(string sheet, object workbook)
		{
			try
			{
				var worksheets = ((dynamic)workbook).Worksheets;
				var sheetInterop = worksheets[sheet];
				// Only the Worksheets collection is released here. The sheet object stays alive
				// inside the returned SheetWrapper.
				Release(worksheets);
				return new SheetWrapper(sheetInterop);
			}
			catch (COMException)
			{
				// A missing sheet name raises a COMException, so callers get null instead of an
				// exception.
				return null;
			}
		}

		/// <summary>
		///   Returns current Excel application COM object
		/// </summary>
		/// <returns></returns>
		public object GetApplication()
		{
			// The application is created lazily on first access.
			if (excelApplication == null) CreateNewInstance();

			return excelApplication;
		}

		/// <summary>
		///   Get arbitrary property of the Excel application
		/// </summary>
		/// <param name="member">the property</param>
		/// <returns></returns>
		public object GetApplicationMember(string member)
		{
			// Returns null when no application exists yet. This method never creates one.
			return excelApplication?.GetType().InvokeMember(member, BindingFlags.GetProperty, null, excelApplication, null, new CultureInfo("en-US"));
		}

		/// <summary>
		///   Enumerate sheets names
		/// </summary>
		/// <returns></returns>
		public List<string> GetSheetNames(object workbook)
		{
			var res = new List<string>();

			if (workbook is Microsoft.Office.Interop.Excel.Workbook wb)
			{
				var sheets = wb.Sheets;
				foreach (var s in sheets)
				{
					if (s is Microsoft.Office.Interop.Excel.Worksheet ws) res.Add(ws.Name);
					// Every enumerated sheet is released, including chart sheets that are not
					// added to the list.
					Release(s);
				}

				Release(sheets);
			}

			return res;
		}
		#endregion
	}
}
