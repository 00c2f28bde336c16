using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Context of a workbook that is being created (Neuanlage, Datenübernahme); it also carries the
    /// sort settings taken over into the new workbook.
    /// </summary>
    public class NeuanlageContext : RunningContext {
        public SortSettings SortSettings { get; set; }
    }
}
