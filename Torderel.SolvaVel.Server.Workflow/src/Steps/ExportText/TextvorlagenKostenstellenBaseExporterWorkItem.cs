using System.Diagnostics.Contracts;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ExportText
{
    /// <summary>
    /// Base class for exporting text templates or cost centres; the caller must set Textvorlagen
    /// before ReadData and GetHeader.
    /// </summary>
    public abstract class TextvorlagenKostenstellenBaseExporterWorkItem : ProgressServerWorkflowWorkItem
    {
        /// <summary>
        /// Gets or sets the Filename including path of the textfile including path.
        /// </summary>
        /// <value>
        /// Filename with path
        /// </value>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Textvorlagen
        /// </summary>
        /// <value>
        ///   <c>true</c> if Textvorlagen; otherwise, <c>false</c>.
        /// </value>
        public bool Textvorlagen { get; set; }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public string Error { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count { get; set; }

        /// <summary>
        /// Reads the data.
        /// </summary>
        /// <returns><see cref="object"/></returns>
        protected object[,] ReadData()
        {
            using (var textVorlagenReader = this.WorkItems.AddNew<ReadTextvorlagenWorkItem>())
            {
                textVorlagenReader.Context = this.Context;
                textVorlagenReader.Textvorlagen = Textvorlagen;
                textVorlagenReader.Run();
                return textVorlagenReader.Result;
            }
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        /// <returns>
        /// <see cref="string" />
        /// </returns>
        protected string GetHeader()
        {
            // Exporting cost centres uses the same two-column header for all mandate types.
            if (!this.Textvorlagen)
            {
                // Header identisch für alle
                return @"Kostenstelle;Beschreibung";
            }

            // Cash mandates export four columns, the others six with counter-account, name/place
            // and goods type.
            if (this.Context.MdtStammdaten.IsKasse)
            {
                return @"Konto;Text;Kost1;Kost2";
            }
            else
            {
                return @"Konto;Gegenkonto;NameOrt;Warenart;Kost1;Kost2";
            }
        }
    }
}
