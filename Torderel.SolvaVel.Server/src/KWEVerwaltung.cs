/*
 * A COM-visible entry point: VerwaltungAnzeigen creates a Connector, calls its StarteVerwaltung
 * and disposes it before returning. XlApplication is only a settable property for the caller.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("DvSolvaVelMain.KWEVerwaltung")]
    [ComVisible(true)]
    [Guid("3D5CF78C-F239-4290-B8EC-3A5582838BE9")]
    [UsedImplicitly]
    public sealed class KWEVerwaltung
    {
        public object XlApplication { get; set; }

        public void VerwaltungAnzeigen()
        {
            using (var connector = new Connector())
            {
                connector.StarteVerwaltung();
            }
        }
    }
}
