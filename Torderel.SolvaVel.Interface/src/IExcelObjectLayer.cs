namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// Interface IExcelObjectLayer
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExcelObjectLayer {
        /// <summary>
        /// Creates a business object of the given type from the data read through excelUtilities.
        /// </summary>
        IExcelBusinessObject CreateBusinessObject(System.Type businessType, IExcelUtilities excelUtilities);
        
        /// <summary>
        /// Writes the business object back through the same utilities.
        /// </summary>
        void SaveBusinessObject(object businessObject, IExcelUtilities toolReader);
    }
}
