namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IOutput.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IOutput {
        object Worksheet { get; set; }

        bool Result { get; set; }
    }
}
