using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Controller of the EmailView: the chosen e-mail template and the attachments. The attachment list
    /// is the work item's own list (state "Attachments"); Files adds to and removes from it directly.
    /// </summary>
    public sealed class EMailController : Controller, INotifyPropertyChanged
    {
        private List<string> attachments;
        private EMail selectedEMail;

        [State("Exportpath")]
        public string Exportpath { get; set; }

        [State("Attachments")]
        public List<string> Attachments
        {
            get { return attachments; }
            set
            {
                attachments = value;
                Files = new BindingList<string>(value);
            }
        }

        public BindingList<string> Files { get; private set; }

        public List<EMail> EMails { get; private set; }

        /// <summary>
        /// Written to the state "SelectedEMail", which the e-mail work items read.
        /// </summary>
        public EMail SelectedEMail
        {
            get { return selectedEMail; }
            set
            {
                selectedEMail = value;
                if (State != null)
                    State["SelectedEMail"] = value;
                OnPropertyChanged(nameof(Empfaenger));
                OnPropertyChanged(nameof(Kopie));
                OnPropertyChanged(nameof(Betreff));
            }
        }

        // The text boxes of the EmailView take their captions from the display names.
        [DisplayName("Empfänger")]
        public string Empfaenger => SelectedEMail?.Empfaenger;

        [DisplayName("Kopie")]
        public string Kopie => SelectedEMail?.Kopie;

        [DisplayName("Betreff")]
        public string Betreff => SelectedEMail?.Betreff;

        /// <summary>
        /// Reads the e-mail templates from the settings and selects the active one.
        /// </summary>
        public void SetEmail()
        {
            EMails = WorkItem.Services.Get<ISettingsService>(true).ReadEmails();
            SelectedEMail = EMails.FirstOrDefault(item => item.Aktiv);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
