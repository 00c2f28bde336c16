/*
 * Holds five string properties, Text, Empfaenger, Kopie, Betreff and Anhaenge, each marked with a
 * State attribute whose key equals the property name; the class adds no logic of its own beyond
 * Controller.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export
{
    public class SummaryEmailController : Controller
    {
        #region public Properties

        [State("Text")]
        public string Text { get; set; }
        [State("Empfaenger")]
        public string Empfaenger { get; set; }

        /// <summary>
        /// Kopie
        /// </summary>
        [State("Kopie")]
        public string Kopie { get; set; }

        [State("Betreff")]
        public string Betreff { get; set; }

        [State("Anhaenge")]
        public string Anhaenge { get; set; }

        #endregion


    }
}
