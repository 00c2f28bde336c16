/*
 * Lets a macro open the settings for a worksheet through a Connector that is created and disposed
 * within the call.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("B062A045-17E0-48C8-9C8B-FBA5F3D55273")]
    [ProgId("DvSolvaVelMain.KWEOptionen")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KWEOptionen
    {
        [UsedImplicitly]
        public int Einstellungen(dynamic worksheet)
        {
            using (var connector = new Connector())
            {
                // A true result from the connector becomes 1 and a false one becomes -2.
                return connector.ShowEinstellungen(worksheet) ? 1 : -2;
            }
        }
    }
}
