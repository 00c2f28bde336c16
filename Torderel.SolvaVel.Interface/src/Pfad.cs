namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Ein Datenpfad der Verwaltung; Aktiv kennzeichnet den gerade verwendeten.
    /// </summary>
    public class Pfad {
        public string Name { get; set; }

        public bool Aktiv { get; set; }
    }
}
