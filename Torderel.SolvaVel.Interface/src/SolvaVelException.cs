using System;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Fehler der Kassen- und Warenerfassung, der dem Anwender gemeldet oder vom Aufrufer abgefangen wird.
    /// </summary>
    [Serializable]
    public class SolvaVelException : Exception {
        public SolvaVelException(string message) : base(message) {
        }

        public SolvaVelException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
