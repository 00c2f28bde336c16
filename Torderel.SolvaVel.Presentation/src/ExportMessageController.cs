/*
 * Turns the export errors taken from state "ListErrors" into display rows. Assigning a different
 * list to ListeErrors rebuilds ListeErrorItems, with one item per error in the same order. Each
 * ExportErrorItem picks the error or warning image from IsError, copies the text and sets a row
 * number only for rows above zero.
 */
using System.Collections.Generic;
using System.Drawing;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Presentation
{
    public class ExportMessageController : Controller
    {
        private List<ExportError> listeErrors;

        [State("ListErrors")]
        public List<ExportError> ListeErrors
        {
            get
            {
                return listeErrors;
            }
            set
            {
                // Only a new list reference triggers a rebuild; adding to or removing from the
                // same list in place leaves ListeErrorItems as it was.
                if (listeErrors != value)
                {
                    listeErrors = value;
                    UpdateErrorList(value);
                }
            }
        }

        public List<ExportErrorItem> ListeErrorItems { get; set; }

        private void UpdateErrorList(List<ExportError> value)
        {
            var imgErrorValue = Properties.Resources.Message_Error_Image;
            var imgWarningValue = Properties.Resources.Message_Warning_Image;

            // A fresh list replaces the old one each time, sized to the error count.
            ListeErrorItems = new List<ExportErrorItem>(value.Count);

            foreach (ExportError exportError in value)
            {
                ListeErrorItems.Add(new ExportErrorItem(exportError, imgWarningValue, imgErrorValue));
            }
        }
    }

    public class ExportErrorItem
    {
        public ExportErrorItem(ExportError error, Image warning, Image errorImage)
        {
            // IsError true selects the error image, otherwise the warning image.
            Image = error.IsError ? errorImage : warning;
            Text = error.ErrorText;
            // Row 0 or below leaves Zeile null, while Row 5 sets Zeile to 5.
            if (error.Row > 0)
                Zeile = error.Row;
        }

        /// <summary>
        /// The single-space display name gives the image column a blank header.
        /// </summary>
        [System.ComponentModel.DisplayName(" ")]
        public Image Image { get; set; }
        public int? Zeile { get; set; }
        [System.ComponentModel.DisplayName("Beschreibung")]
        public string Text { get; set; }
    }
}
