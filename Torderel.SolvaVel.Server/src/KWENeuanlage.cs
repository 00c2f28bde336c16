/*
 * Exposes a COM object whose JahresUebernahme hands the assigned XlWorkbook to a short-lived
 * Connector and returns the connector's result.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("6D0860DD-AD9A-4BA0-86B5-DAEB019FCB49")]
    [ProgId("DvSolvaVelMain.KWENeuanlage")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KWENeuanlage
    {
        [UsedImplicitly]
        public dynamic XlWorkbook { get; set; }

        [UsedImplicitly]
        public bool JahresUebernahme()
        {
            using (var connector = new Connector())
            {
                // The workbook is passed as it was set, so if it was never assigned, the connector
                // receives null.
                return connector.JahresUebernahme(XlWorkbook);
            }
        }
    }
}
