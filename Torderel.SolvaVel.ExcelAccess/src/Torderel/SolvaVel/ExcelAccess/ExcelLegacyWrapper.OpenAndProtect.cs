/*
 * Opens workbooks, protects sheets and switches event handling on a late-bound Excel application
 * held in the excelApplication field, which SetApplication replaces and SetEnableEvents falls back
 * to. Excel objects are reached through dynamic binding or reflection rather than typed interop.
 */
using System;
using System.Globalization;
using System.Reflection;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.ExcelAccess
{
	public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
	{
		public object OpenWorkbook(Settings settings, string filename, bool enableEvents = true)
		{
			Tracer.Information("SolvaVel", "Öffne Workbook");
			GetExcelApplication(settings);
			// If no application is available after GetExcelApplication, nothing is opened and null
			// is returned.
			if (excelApplication != null)
			{
				dynamic application = excelApplication;
				var displayAlerts = application.DisplayAlerts;
				// Alerts are turned off only if they were on, so the finally block restores only
				// what was changed.
				if (displayAlerts)
				{
					application.DisplayAlerts = false;
				}
				application.Visible = true;
				object workbooks = application.Workbooks;
				dynamic workbook;
				try
				{
					// Open is invoked through reflection with the file name as its only argument
					// and an en-US culture.
					workbook = workbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, workbooks, new object[] { filename }, new CultureInfo("en-US"));
					workbook.Activate();
					// Auto macros run only when enableEvents is true.
					if (enableEvents)
					{
						workbook.GetType().InvokeMember("RunAutoMacros", BindingFlags.InvokeMethod, null, workbook, new object[] { 1 }, new CultureInfo("en-US"));
					}
				}
				finally
				{
					// DisplayAlerts is restored if it was on before, also when opening, activating
					// or the auto macros throw.
					if (displayAlerts)
					{
						application.DisplayAlerts = true;
					}
					Release(workbooks);
				}
				return workbook;
			}
			excelApplication = null;
			return null;
		}

		public void ProtectSheet(object sheet, bool supportsGobD)
		{
			dynamic worksheet = sheet;
			if (!worksheet.ProtectContents)
			{
				// Sheets whose contents are already protected are left unchanged. The Gobdpasswd
				// password is used only when supportsGobD is true; otherwise null is passed.
				worksheet.Protect(supportsGobD ? Gobdpasswd : null, Scenarios: true, DrawingObjects: true, Contents: true);
			}
		}

		public void SetApplication(object application)
		{
			excelApplication = application;
		}

		public bool SetEnableEvents(bool value, [CanBeNull] object application)
		{
			dynamic excel = application;
			if (excel == null)
			{
				excel = excelApplication;
			}
			// The old value is returned, so a caller can later restore it with a second call. It
			// is written back only when it differs.
			dynamic enableEventsBefore = excel.EnableEvents;
			if (enableEventsBefore != value)
			{
				excel.EnableEvents = value;
			}
			return (bool) enableEventsBefore;
		}
	}
}
