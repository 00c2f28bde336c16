/*
 * Returns the program path from a Connector that is opened for this single call and disposed
 * before the value goes back to the COM caller.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ComVisible(true)]
    [ProgId("DvSolvaVelBasis.Pfade")]
    [Guid("4D906283-88C8-4A2F-BCCB-07E9AEE84942")]
    [UsedImplicitly]
    public sealed class Pfade
    {
        [UsedImplicitly]
        public string GetProgrammPfad()
        {
            using (var conn = new Connector())
            {
                return conn.GetProgrammpfad();
            }
        }
    }
}
