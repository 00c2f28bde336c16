namespace Torderel.SolvaVel.Interface.DataObjects {
    /// <summary>
    /// A row of a selector list (Textvorlagen), filled column by column from the template sheet.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ISelectorObject {
        void SetValue(int column, string value);
    }
}
