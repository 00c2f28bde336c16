using System.Collections.Generic;
using System.Linq;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Excel.Interfaces;
using Torderel.SolvaVel.Interface.Pdf;
using System.IO;

namespace Torderel.SolvaVel.Server.Workflow
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Torderel.Framework.WorkItemModel.WorkItem(typeof(IGoBDPdfWorkItem))]
    [UsedImplicitly]
    public sealed class GoBDPdfWorkItem : UIWorkItem, IGoBDPdfWorkItem
    {
        #region Private Fields
        
        private IList<XmlFileItem> listeItems; 
        private object excelWorkbook; 
        #endregion

        #region Public Properties
        /// <summary>
        /// <see cref="IGoBDPdfWorkItem.ListeItems"/>
        /// </summary>
        public IList<XmlFileItem> ListeItems
        {
            // Created on first access, so AddFile and the PDF/A-3 step never see a null list.
            get { return listeItems ?? (listeItems = new List<XmlFileItem>()); }
        }

        /// <summary>
        /// Das Item im Profil - bestimmt den Namen des PDFs
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Der resultierende Dateiname zu dem PDF
        /// </summary>
        public string PdfFile { get; set; }

        /// <summary>
        /// Der Pfad, in das das PDF speichert werden soll
        /// </summary>
        public string PdfPath { get; set; }




        #endregion
        #region Implementation of IGoBDPdfWorkItem

        /// <summary>
        /// <see cref="IGoBDPdfWorkItem.ExcelWorkbook"/>
        /// </summary>
        public object ExcelWorkbook
        {
            get { return excelWorkbook; }
            set { excelWorkbook = value; }
        }

        #endregion
        #region Overrides of WorkItem
        /// <summary>
        ///   Druckt die Arbeitsmappe als PDF und erstellt daraus das PDF/A-3 mit den angehängten Dateien.
        /// </summary>
        protected override void OnRunStarted()
        {
            // Prints the workbook into a temporary PDF, which is the input for the PDF/A-3.
            var pdfPrint = this.WorkItems.AddNew<PdfPrintWorkItem>();
            pdfPrint.Init(this.ExcelWorkbook);
            pdfPrint.Run();


            // PrintPdfDocument in das PDF drucken
            if (File.Exists(pdfPrint.PdfPath))
            {
                var pdfService = this.Services.Get<ISolvaVelPdfService>(true);

                pdfService.CreatePdfA3(this.PdfPath, pdfPrint.PdfPath, ListeItems.ToArray(), Caption);

                // The resulting path is put together here rather than returned by the service, so
                // it assumes the service saves the file as Caption plus ".pdf" in PdfPath.
                this.PdfFile = Path.Combine(PdfPath, Caption + ".pdf");
            }

            base.OnRunStarted();
        }
        #endregion

        #region Implementation of IGoBDPdfWorkItem

        /// <summary>
        /// Attachments are added as valid and not deletable. A file added twice is attached twice.
        /// </summary>
        public void AddFile(string name, string filepath)
        {
            var item = new XmlFileItem()
                {
                    Caption = name, 
                    File = filepath,
                    Deletable = false,
                    Valid = true
                };

            ListeItems.Add(item);
        }
        #endregion
 
    }
}
