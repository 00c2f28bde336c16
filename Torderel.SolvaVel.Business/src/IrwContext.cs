/*
 * Wraps one connection from the service-provider factory, opened with a context string, and runs
 * commands against it into tables. Failures never escape: the constructor and GetData catch
 * exceptions, trace them, and record the message in Status. They also record the connection's
 * ErrorInfo there, and callers inspect Status instead of catching.
 */
namespace Torderel.SolvaVel.Business
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Irw.SystemComponents.ServiceProvider.Interface;
    using System;
    using System.Data;
    using System.Globalization;

    internal sealed class IrwContext : IDisposable
    {
        private IServiceConnection irwConnection;

        public IrwContext(string context)
        {
            try
            {
                this.irwConnection = (IServiceConnection)ServiceProviderFactory.GetObject(typeof(IServiceConnection));
                this.irwConnection.Open(context);
                // A non-empty ErrorInfo after Open counts as failure even without an exception.
                // Status is only ever assigned and never cleared, so once set it stays set for the
                // life of the object.
                if (!string.IsNullOrEmpty(this.irwConnection.ErrorInfo))
                {
                    this.Status = this.irwConnection.ErrorInfo;
                }
            }
            catch (Exception exception)
            {
                Tracer.Error("SolvaVel", exception);
                this.Status = exception.Message;
            }
        }

        public void Dispose()
        {
            if ((this.irwConnection != null) && (this.irwConnection.State != ConnectionState.Closed))
            {
                this.irwConnection.Dispose();
                this.irwConnection = null;
            }
        }

        /// <summary>
        /// Runs the command through a fresh adapter bound to this connection and returns the filled
        /// table, or null when any step throws.
        /// </summary>
        public DataTable GetData(string command)
        {
            try
            {
                IServiceDataAdapter irwDataAdapter = (IServiceDataAdapter)ServiceProviderFactory.GetObject(typeof(IServiceDataAdapter));
                irwDataAdapter.Open(command, this.irwConnection);
                if (!string.IsNullOrEmpty(this.irwConnection.ErrorInfo))
                {
                    this.Status = this.irwConnection.ErrorInfo;
                }
                using (DataTable table = new DataTable())
                {
                    table.Locale = CultureInfo.CurrentCulture;
                    irwDataAdapter.Fill(table);
                    irwDataAdapter.Close();
                    return table;
                }
            }
            catch (Exception exception)
            {
                Tracer.Error("SolvaVel", exception);
                this.Status = exception.Message;
            }
            return null;
        }

        public string Status { get; private set; }
    }
}
