/*
 * A COM-visible wrapper for operations on the workbook object held in XlWorkbook, which the COM
 * caller must set first. Stammdaten, Aktualisieren, Speichern and Drucken each create a fresh
 * Connector, pass it the workbook and dispose it before returning. Speichern and Drucken also copy
 * the connector's message into LastError. The FILESAVE_* properties expose fixed numeric codes,
 * since COM clients cannot read the class's constants.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("57E0B010-2AE1-417C-A3B1-88889EE4F8B9")]
    [ProgId("DvSolvaVelMain.KWEDokument")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KWEDokument
    {
        [UsedImplicitly]
        public int FILESAVE_ERROR
        {
            get { return 1; }
        }

        [UsedImplicitly]
        public int FILESAVE_OK
        {
            get { return 0; }
        }

        [UsedImplicitly]
        public int FILESAVE_CANCEL
        {
            get { return 2; }
        }

        [UsedImplicitly]
        public int FILESAVE_NO_DDMAL
        {
            get { return 3; }
        }

        [UsedImplicitly]
        public object XlApplication { get; set; }

        [UsedImplicitly]
        public dynamic XlWorkbook { get; set; }

        [UsedImplicitly]
        public string LastError { get; set; }

        [UsedImplicitly]
        public void Stammdaten()
        {
            using (var connector = new Connector())
            {
                connector.ShowStammdaten(XlWorkbook);
            }
        }

        [UsedImplicitly]
        public int Aktualisieren(bool silent = true)
        {
            using (var connector = new Connector())
            {
                // Maps the connector's bool to 0 for true and 1 for false, the same numbers as
                // FILESAVE_OK and FILESAVE_ERROR.
                return connector.Update(XlWorkbook, silent) ? 0 : 1;
            }
        }

        [UsedImplicitly]
        public int Speichern(bool saveas)
        {
            using (var connector = new Connector())
            {
                string message;
                var u = connector.Speichern(XlWorkbook, saveas, out message);
                // LastError is overwritten on every call, so it only ever holds the message from
                // the most recent Speichern or Drucken.
                LastError = message;
                return u;
            }
        }

        [UsedImplicitly]
        public bool Drucken(dynamic worksheet)
        {
            using (var connector = new Connector())
            {
                string message;
                // The worksheet is dynamic, so the matching Print overload is resolved at run
                // time.
                var u = connector.Print(worksheet, XlWorkbook, out message);
                LastError = message;
                return u;
            }
        }
    }
}
