/*
 * Exposes help lookup to COM callers: GetID turns a help name into a numeric id, and HoleHilfe
 * passes an id to the instance's single Connector to show help. The connector is created in the
 * constructor and released through Dispose, which also suppresses finalization. The finalizer path
 * skips the connector, so a caller should dispose the object once it has finished showing help.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;


namespace Torderel.SolvaVel.Server
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("DvSolvaVelBasis.Help")]
    [ComVisible(true)]
    [Guid("2E6B9C3E-4F7A-40DE-A44B-182FB7608C8A")]
    public sealed class Help : IDisposable
    {
        /// <summary>
        /// One connector per instance, kept until Dispose or finalization.
        /// </summary>
        private readonly Connector connector;

        public Help()
        {
            connector = new Connector();
        }

        ~Help()
        {
            Dispose(false);
        }

        [UsedImplicitly]
        public int GetID(string szname)
        {
            // Matching is exact and case-sensitive. Any other name, including null or an empty
            // string, falls through to the default id of 1000.
            switch (szname)
            {
                case "HLPID_ZAEHLPROTOKOLL":
                    return 2600;

                case "HLPID_FRMFEHLER":
                    return 1440;

                case "HLPID_GOB":
                    return 1090;

                case "HLPID_VORLAGEN":
                    return 1200;

                case "HLPID_ERFASSUNG":
                    return 1400;

                case "HLPID_PRINTSETUP":
                    return 1120;

                default:
                    return 1000;
            }
        }

        [UsedImplicitly]
        public bool HoleHilfe(int id)
        {
            connector.ShowHelp(id);
            // HoleHilfe always returns true, so the caller cannot learn from the result whether
            // ShowHelp succeeded.
            return true;
        }

        /// <summary>
        /// From the finalizer the connector is left alone, since it may already have been
        /// finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && (connector != null))
            {
                connector.Dispose();
            }
        }
		
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
