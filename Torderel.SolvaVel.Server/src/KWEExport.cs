/*
 * Exposes a COM method that passes a worksheet to a new Connector for export, and turns the bool
 * result into 1 or 0 for the caller.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ComVisible(true)]
    [ProgId("DvSolvaVelMain.KWEExport")]
    [Guid("9D09D24D-F93D-47ED-BA60-2C4E35D593D8")]
    [UsedImplicitly]
    public sealed class KWEExport
    {       
        public string Message { get; set; }
        public string Error { get; set; }

        [UsedImplicitly]
        public int ExportDaten(dynamic worksheet)
        {
            using (var conn = new Connector())
            {
                // The Connector lives only for this call and is disposed when the using block
                // ends.
                return conn.ExportDaten(worksheet) ? 1 : 0;
            }
        }
    }
}
