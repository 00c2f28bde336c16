namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// A workbook that is open in Excel, with its full file name.
    /// </summary>
    public class OpenWorkbook {
        public OpenWorkbook(string filename, object workbook) {
            Filename = filename;
            Workbook = workbook;
        }

        public string Filename { get; }

        public dynamic Workbook { get; }
    }
}
