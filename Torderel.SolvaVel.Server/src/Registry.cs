using System;
using System.Runtime.InteropServices;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [Guid("7FE5EC44-3E55-4BC9-96FC-420F30ADE39D")]
    [ProgId("DvSolvaVelBasis.Registry")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class Registry
    {
        /// <summary>
        /// The Win32 value of HKEY_CURRENT_USER; it fits in long as a positive value, in a 32-bit
        /// int it would be negative. HKEY_CURRENT_USER returns it unchanged.
        /// </summary>
        private const long root = 0x80000001;

        [UsedImplicitly]
        public long HKEY_CURRENT_USER
        {
            get { return root; }
        }

        [UsedImplicitly]
        public bool RegistryPfadExistiert(long keyroot, string keyref)
        {
            // A new Connector per call is disposed when the call returns, including on exception,
            // so no connection outlives a single check.
            using (Connector conn = new Connector())
            {
                return conn.ExistsRegistryPath(keyroot, keyref);
            }
        }

        [UsedImplicitly]
        public bool RegistryWertLesen(long keyroot, string keyref, string keyName, out string keyVal)
        {
            using (Connector conn = new Connector())
            {
                // keyVal is assigned by the connector's out parameter before returning.
                return conn.ReadRegistryValue(keyroot, keyref, keyName, out keyVal);
            }
        }
    }
}
