/*
 * Holds PDF output settings (caption, file name, path), a workbook kept as a plain object, a list
 * of XML file items and an add method taking a name and a path.
 */
using Torderel.SolvaVel.Excel.Interfaces;
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Interface.Pdf
{
    public interface IGoBDPdfWorkItem
    {
        IList<XmlFileItem> ListeItems { get; }

        string Caption { get; set; }

        string PdfFile { get; set; }

        string PdfPath { get; set; }

        Object ExcelWorkbook { get; set; }

        void AddFile(string name, string filepath);
    }
}
