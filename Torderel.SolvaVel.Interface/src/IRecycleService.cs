namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// <see cref="IRecycleService"/>.
    /// </summary>
    public interface IRecycleService {
        /// <summary>
        /// Moves the file to the recycle bin. The name is spelled as it stands.
        /// </summary>
        void Recyle(string file);
    }
}
