/*
 * Holds a set of settings as public properties, each tagged with a State attribute whose key
 * matches the property name. Most are plain auto-properties, so moving their values into or out of
 * State is left to whatever reads those attributes. SendEmail is the only property whose own
 * setter also writes to State.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export
{
    public sealed class SummaryTorderelFormatController : Controller
    {

        [State("Monate")]
        public string Monate { get; set; }

        [State("MonthLabel")]
        public string MonthLabel { get; set; }

        [State("Ordnungsbegriff")]
        public string Ordnungsbegriff { get; set; }

        [State("Sachkontenlaenge")]
        public string Sachkontenlaenge { get; set; }

        [State("Verrechnung")]
        public string Verrechnung { get; set; }

        [State("Festschreibekennung")]
        public string Festschreibekennung { get; set; }

        [State("Exportpfad")]
        public string Exportpfad { get; set; }

        [State("Autobericht")]
        public string Autobericht { get; set; }

        /// <summary>
        /// Backing field for SendEmail; it keeps the value even while State is still null, so
        /// nothing set early is lost.
        /// </summary>
        private bool sendEmail;

        /// <summary>
        /// The setter also writes the value into State when State exists, so readers of
        /// State["SendEmail"] see a change at once; before State is set, only the field holds it.
        /// </summary>
        [State("SendEmail")]
        public bool SendEmail
        {
            get { return sendEmail; }
            set
            {
                sendEmail = value;
                if (State != null)
                {
                    State["SendEmail"] = value;
                }
            }
        }

        [State("ShowFestschreibekennung")]
        public bool ShowFestschreibekennung { get; set; }

        [State("ShowJoin")]
        public bool ShowJoin { get; set; }

        [State("Join")]
        public string Join { get; set; }

        [State("CreateGobd")]
        public string CreateGobd { get; set; }



    }
}
