namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Enum SaveStatus
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public enum SaveStatus {
        /// <summary>
        /// Ok is 0; the comment numbers on the following entries match their values.
        /// </summary>
        Ok = 0,//If any of the workbooks are worked on, the code stops.
        Error, //1 code stops 
        Cancel, //2 code stops the printing button returns a cancel
        NoDdma // 3 not used for kasse and ware
    }
}
