/*
 * Sends log lines to a Connector that is created with the object and kept until disposal. Each
 * line is tagged with the current Module and ThreadID values.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ComVisible(true)]
    [ProgId("DvSolvaVelBasis.Logging")]
    [Guid("2919DECD-1650-4507-B5E9-0132EB592DC3")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public sealed class Logging : IDisposable
    {
        private readonly Connector connector;

        public Logging()
        {
            connector = new Connector();
        }

        [UsedImplicitly]
        public void DoLog(string line)
        {
            // A null Module is sent as an empty string, so the Connector never gets null for the
            // module name.
            connector.DoLog(Module ?? "", ThreadID, line);
        }

        [UsedImplicitly]
        public void DoLogPerm(string line)
        {
            connector.DoPermLog(Module ?? "", ThreadID, line);
        }

        [UsedImplicitly]
        public string Module
        {
            get;
            set;
        }

        [UsedImplicitly]
        public int ThreadID
        {
            get;
            set;
        }

        ~Logging()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            // When called from the finalizer (disposing false), the connector is left alone,
            // because another managed object may already have been finalized.
            if (!disposing || connector == null) return;
            connector.Dispose();
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            // Once the connector is released, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
