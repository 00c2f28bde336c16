using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Controller of the export settings page. Every input is written back under the state key it came
    /// from, where WizardExportSettingsWorkItem.Validate reads it.
    /// </summary>
    public sealed class ExportSettingsController : Controller, INotifyPropertyChanged
    {
        private string exportPath;
        private string autoBerichtPfad;
        private bool useExportDirectory;
        private bool useFestschreibung;
        private bool showFestschreibung;

        /// <summary>
        /// The folder of the automatic report is asked for only with GoBD support.
        /// </summary>
        [State("IsGobd")]
        public bool IsExportProtocolVisible { get; set; }

        [State("ShowFestschreibung")]
        public bool ShowFestschreibung
        {
            get { return showFestschreibung; }
            set
            {
                showFestschreibung = value;
                OnPropertyChanged();
            }
        }

        [State("Festschreibung")]
        public bool UseFestschreibung
        {
            get { return useFestschreibung; }
            set
            {
                useFestschreibung = value;
                SetState("Festschreibung", value);
            }
        }

        [State("ExportPath")]
        public string ExportPath
        {
            get { return exportPath; }
            set
            {
                exportPath = value;
                SetState("ExportPath", value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(ExportProtokollPath));
            }
        }

        [State("UseExportPfad")]
        public bool UseExportDirectory
        {
            get { return useExportDirectory; }
            set
            {
                useExportDirectory = value;
                SetState("UseExportPfad", value);
            }
        }

        [State("AutoBerichtPfad")]
        public string AutoBerichtPfad
        {
            get { return autoBerichtPfad; }
            set
            {
                autoBerichtPfad = value;
                SetState("AutoBerichtPfad", value);
                OnPropertyChanged(nameof(ExportProtokollPath));
            }
        }

        /// <summary>
        /// The folder the report goes to: the export folder while it is used for the report, else the
        /// report's own folder, which is the only one edited here.
        /// </summary>
        public string ExportProtokollPath
        {
            get { return UseExportDirectory ? ExportPath : AutoBerichtPfad; }
            set
            {
                if (!UseExportDirectory)
                    AutoBerichtPfad = value;
            }
        }

        public bool OwnExportPathEnabled => !UseExportDirectory;

        public bool ExistsDirectory(string path)
        {
            return Directory.Exists(path);
        }

        public void UpdatedUseExportPath()
        {
            OnPropertyChanged(nameof(OwnExportPathEnabled));
            OnPropertyChanged(nameof(ExportProtokollPath));
        }

        /// <summary>
        /// The target page changes the state when another export target is chosen.
        /// </summary>
        [StateChanged("ShowFestschreibung", ThreadOption.UserInterface)]
        public void ShowFestschreibungChanged(object sender, StateChangedEventArgs e)
        {
            ShowFestschreibung = e.NewValue is bool && (bool)e.NewValue;
        }

        // Values injected from the state are not written back: the controller has no state yet.
        private void SetState(string key, object value)
        {
            if (State != null)
                State[key] = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
