/*
 * Lets a macro post one worksheet row through a Connector that lives only for this call. The row
 * number and split flag pass through unchanged, and Buchen's result is returned.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("6FE70832-A763-4124-B10C-E4A08E90942F")]
    [ProgId("DvSolvaVelMain.KWEBuchen")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KWEBuchen
    {
        [UsedImplicitly]
        public bool Buchen(dynamic worksheet, int row, bool aufteilen)
        {
            using (var connector = new Connector())
            {
                return connector.Buchen(worksheet, row, aufteilen);
            }
        }
    }
}
