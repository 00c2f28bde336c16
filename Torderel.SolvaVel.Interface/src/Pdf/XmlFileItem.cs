namespace Torderel.SolvaVel.Excel.Interfaces {
    /// <summary>
    /// A file embedded into the PDF/A-3 report; Deletable files are removed after embedding, files
    /// that are not Valid are left out.
    /// </summary>
    public class XmlFileItem {
        public string Caption { get; set; }

        public string File { get; set; }

        public bool Deletable { get; set; }

        public bool Valid { get; set; }
    }
}
