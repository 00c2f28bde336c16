/*
 * Answers COM queries from the configuration database. Each method starts a new
 * ConfigDBApplication and captures its IConfigDB inside the Run callback, then looks up the given
 * component id. ComponentExists reports whether that component is successfully installed, and
 * GetKompVersion returns its CompVersion. They fall back to false or an empty string when no
 * database was captured or the component is not installed.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.ConfigDB;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ProgId("DvSolvaVelBasis.KonfigDB")]
    [Guid("E527F2AB-A053-41E8-8A0C-4493CFC22B51")]
    [ComVisible(true)]
    [UsedImplicitly]
    public sealed class KonfigDB
    {
        [UsedImplicitly]
        public bool ComponentExists(string kompd)
        {
            var cfgDBApp = new ConfigDBApplication();
            IConfigDB cfgDB = null;
            // cfgDB is assigned only inside the callback, so if Run never invokes it, cfgDB stays
            // null and the check below returns false.
            cfgDBApp.Run(delegate(IConfigDBManager configDbManager)
                             {
                                 cfgDB = configDbManager.ConfigDB;
                             });
            if (cfgDB == null)
            {
                return false;
            }
      
            var cfgDBComponent = cfgDB.GetComponent(kompd);
            if (cfgDBComponent.IsSuccessfullyInstalled())
            {
                return true;
            }

            return false;
        }

        [UsedImplicitly]
        public string GetKompVersion(string kompid, string version)
        {
            var cfgDBApp = new ConfigDBApplication();
            IConfigDB cfgDB = null;
            cfgDBApp.Run(delegate(IConfigDBManager configDbManager)
                             {
                                 cfgDB = configDbManager.ConfigDB;
                             });
            if (cfgDB == null)
            {
                return "";
            }
     
            var cfgDBComponent = cfgDB.GetComponent(kompid);
            // A component that exists but is not successfully installed yields an empty string,
            // the same as a missing database, so callers cannot tell the two apart.
            if (!cfgDBComponent.IsSuccessfullyInstalled())
            {
                return "";
            }

            return cfgDBComponent.CompVersion;
        }
    }
}
