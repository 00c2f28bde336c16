/*
 * Gives spreadsheet macros a COM-visible report object whose methods each open a new Connector for
 * one call and dispose it when the call ends. Only Zaehlprotokoll passes its arguments on, handing
 * printOnly and the range straight through. The other three methods call NoLongerSupported
 * instead, and the three Xl properties are not read by any member here.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("480F5B6E-85BF-4E30-9E66-03EDE0C3FB9E")]
    [ProgId("DvSolvaVelMain.KWEBericht")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KweBericht
    {
        [UsedImplicitly]
        public object XlApplication { get; set; }

        [UsedImplicitly]
        public object XlWorkbook { get; set; }

        [UsedImplicitly]
        public object XlWorksheet { get; set; }

        [UsedImplicitly]
        public void Zaehlprotokoll(bool printOnly, dynamic range)
        {
            using (var customizing = new Connector())
            {
                customizing.Zaehlprotokoll(printOnly, range);
            }
        }

        [UsedImplicitly]
        public void BerichtAufbereiten(bool showDialog)
        {
            using (var customizing = new Connector())
            {
                customizing.NoLongerSupported();
            }
        }

        [UsedImplicitly]
        public void BerichtVorbereiten(bool showDialog)
        {
            using (var customizing = new Connector())
            {
                customizing.NoLongerSupported();
            }
        }

        [UsedImplicitly]
        public bool SetupHeaderFoorter()
        {
            using (var customizing = new Connector())
            {
                // True is returned only after NoLongerSupported returns; if it throws, the using
                // block still disposes the connector.
                customizing.NoLongerSupported();
               
                return true;
            }
        }
    }
}
