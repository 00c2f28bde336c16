/*
 * Drives Excel through COM for the wrapper: it attaches to a running Excel or starts a new one,
 * runs workbook macros on a wrapped sheet, and opens the late-bound "Verwaltung" object against
 * that same Excel instance. GetExcelApplication must run before StartVerwaltung so that
 * excelApplication is set when it is handed over. Dispose closes the empty workbook and releases
 * the Verwaltung object.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Microsoft.Office.Interop.Excel;

namespace Torderel.SolvaVel.ExcelAccess
{
    /// <inheritdoc cref="IExcelLegacyWrapper"/>
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        #region Methods

        /// <inheritdoc />
        public void UpdateLineHeights(object contextTargetWorkbook, ISheetWrapper sheetTarget)
        {
            // Builds the qualified macro name, e.g. workbook "Plan 2.xlsm" gives "'Plan
            // 2.xlsm'!UpdateLineHeights"; the quotes keep names with spaces valid for
            // Application.Run, which receives the underlying sheet, so sheetTarget must be a
            // SheetWrapper or the cast throws.
            dynamic target =
                "'" + ((dynamic) contextTargetWorkbook).Name + "'!UpdateLineHeights";
            ((dynamic) contextTargetWorkbook).Application.Run(
                target,
                ((SheetWrapper) sheetTarget).Sheet);
        }

        /// <inheritdoc />
        public void UpdateStatusColumn(object contextTargetWorkbook, ISheetWrapper sheetTarget)
        {
            try
            {
                dynamic target =
                    "'" + ((dynamic) contextTargetWorkbook).Name + "'!UpdateStatusColumn";
                ((dynamic) contextTargetWorkbook).Application.Run(
                    target,
                    ((SheetWrapper) sheetTarget).Sheet);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only a COM error whose message contains this code is traced; every COMException
                // is still rethrown below.
                if (ex.Message.Contains("0x800A9C68"))
                {
                    Tracer.Error("SolvaVel", ex);
                }

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <inheritdoc />
        public bool VerwaltungAnzeigen()
        {
            // Returns false when no Verwaltung object could be obtained, true after it was shown.
            return StartVerwaltung();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Die CallDdeErrorMessage.
        /// </summary>
        /// <param name="message">
        /// One or multiple Messages.
        /// </param>
        private void CallDdeErrorMessage(string message)
        {
            // Shows message "KB10015" with the error text as argument; the returned result is
            // ignored.
            this.workItem.Services.Get<IMessageManager>(true)
                .Show<MessageResult>("KB10015", string.Empty, message);
        }

        private void CreateNewInstance()
        {
            Tracer.Information("SolvaVel", "Erstelle neue ExcelInstanz");

            // Creating an Application object starts a separate Excel process.
            this.excelApplication = new Microsoft.Office.Interop.Excel.Application();
        }

        /// <summary>
        /// Führt anwendungsspezifische Aufgaben durch, die mit dem Freigeben, Zurückgeben oder Zurücksetzen von nicht verwalteten Ressourcen zusammenhängen.
        /// </summary>
        /// <param name="disposing"/>
        private void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls no-ops, and a call with disposing false does
            // nothing.
            if (disposing && !this.disposed)
            {
                if (emptyWorkbook != null)
                {
                    // Closes without saving changes before the COM reference is handed to Release.
                    this.emptyWorkbook.Close(false, Type.Missing, Type.Missing);
                    this.Release(emptyWorkbook);
                }

                if (this.verwaltung != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(verwaltung);
                }

                // The Excel reference is only dropped here; Excel itself is not quit.
                this.excelApplication = null;
                this.verwaltung = null;

                this.disposed = true;
            }
        }

        private void GetExcelApplication(Settings settings)
        {
            // NeuesExcelVerwenden forces a fresh Excel; with null settings the code first tries to
            // attach to a running one.
            if (settings != null &&
                settings.NeuesExcelVerwenden)
            {
                this.CreateNewInstance();

                return;
            }

            // GetActiveObject throws when no Excel is running; the "as" cast yields null instead
            // of throwing if the object is not an Application.
            try
            {
                // Versuche eine laufende Excel - Instanz anzusprechen.
                this.excelApplication = System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.Application") as Microsoft.Office.Interop.Excel.Application;
            }
            catch (Exception e) when (e is System.Runtime.InteropServices.COMException || e is NotImplementedException)
            {
                // Hole eine neue Excel - Instanz.
                try
                {
                    this.CreateNewInstance();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // When Excel can't be created, the user is shown the error and
                    // excelApplication keeps its previous value.
                    Tracer.Error("SolvaVel", ex, "COM funktioniertr nicht, versuche DDE");
                    this.CallDdeErrorMessage(ex.Message);
                }
            }   
        }

        /// <summary>
        /// Die GetVerwaltung.
        /// </summary>
        private void GetVerwaltung()
        {
            // Late-bound creation from the registered ProgID, so no compile-time reference to that
            // component is needed.
            this.verwaltung = Activator.CreateInstance(
                Type.GetTypeFromProgID("DvSolvaVelMain.KWEVerwaltung"));
        }

        /// <summary>
        /// Die StartVerwaltung.
        /// </summary>
        /// <returns>Gibt true oder false zurück.</returns>
        private bool StartVerwaltung()
        {
            this.GetVerwaltung();

            if (this.verwaltung == null)
            {
                return false;
            }

            // Set before showing so the Verwaltung works in this wrapper's Excel instance.
            this.verwaltung.XlApplication = this.excelApplication;

            this.verwaltung.VerwaltungAnzeigen();

            return true;
        }
        #endregion
    }
}
