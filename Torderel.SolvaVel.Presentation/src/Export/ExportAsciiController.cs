/*
 * Holds the target file for an ASCII export and keeps the full name, its directory and its bare
 * name in step. It mirrors the chosen name into the controller state under "Filename". The
 * state-bound default name sets the default directory, and it fills the target only while none is
 * set, so an existing choice is not overwritten. Only Filename raises PropertyChanged; the derived
 * parts change silently.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export
{
    public sealed class ExportAsciiController : Controller, INotifyPropertyChanged
    {
        [State("Filename")]
        [UsedImplicitly]
        public string StandardFilename
        {
            get { return standardFilename; }
            set
            {
                // A null value is ignored, so the default can never be cleared, and assigning the
                // same value again does nothing.
                if (StandardFilename != value && value != null)
                {
                    standardFilename = value;
                    StandardPath = new FileInfo(standardFilename).DirectoryName;
                    // Setzt den Speicherziel nur auf den hier verwiesenen Wert, wenn im Controller derzeit kein weiterer gesetzt wird.
                    if (string.IsNullOrEmpty(Filename))
                        Filename = StandardFilename;
                }
            }
        }

        public string FilenameWithoutPath { get; private set; }
        public string Path { get; private set; }
        public string StandardPath { get; set; }

        public string Filename
        {
            get { return filename; }
            set
            {
                if (filename != value)
                {
                    filename = value;
                    GetFilenameAndPath(value);
                    OnPropertyChanged();
                    // Before State is attached, only the local field changes and nothing is
                    // written back.
                    if (State != null)
                        State["Filename"] = value;
                }
            }
        }

        /// <summary>
        /// This reads the field, not the argument, so it must be called after filename is assigned.
        /// A null, empty or blank value clears both parts.
        /// </summary>
        private void GetFilenameAndPath(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                var tmp = new FileInfo(filename);
                Path = tmp.DirectoryName;
                FilenameWithoutPath = tmp.Name;
            }
            else
            {
                FilenameWithoutPath = null;
                Path = null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private string standardFilename;
        private string filename;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the handler to a local keeps the call valid if the last subscriber detaches
            // between the null check and the invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
