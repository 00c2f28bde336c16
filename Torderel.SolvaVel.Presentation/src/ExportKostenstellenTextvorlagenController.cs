/*
 * Holds the export dialog's choices and derives file name parts from them. Filename and
 * SelectedExportziel raise PropertyChanged only on a real change, so bound view controls refresh
 * without extra events. StandardFilename, tagged as state "Filename", sets StandardPath and fills
 * Filename only while it is still empty. WriteBack copies Filename, Textvorlagen and the selected
 * target into State under fixed keys, and ShowMessage passes message keys to the work item's
 * message manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Controller zum Exportieren der Kostenstellen-Textvorlagen.
    /// </summary>
    [UsedImplicitly]
    public sealed class ExportKostenstellenTextvorlagenController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// Changed only through the Filename setter, which keeps FilenameWithoutPath and Path in
        /// step with it.
        /// </summary>
        private string filename;
        private ExportZielKostenstellenTextvorlagen selectedExportziel;
        private string standardFilename;

        public ExportKostenstellenTextvorlagenController()
        {
            // Offers exactly two targets, file and new workbook, in that order for the combo box.
            ExportZiele = new List<ExportZielKostenstellenTextvorlagen> {
                new ExportZielKostenstellenTextvorlagen { ExportTyp = ExportZielKostenstellenTextvorlagenTyp.ExportFile },
                new ExportZielKostenstellenTextvorlagen { ExportTyp = ExportZielKostenstellenTextvorlagenTyp.ExportExcel }};
        }

        /// <summary>
        /// Exportdatei
        /// </summary>
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                // A binding that writes back unchanged text raises no event and recomputes
                // nothing.
                if (filename != value)
                {
                    filename = value;
                    // Runs after the field is assigned because GetFilenameAndPath reads the field
                    // rather than its argument.
                    GetFilenameAndPath(value);
                    OnPropertyChanged(nameof(Filename));
                }
            }
        }

        /// <summary>
        /// der Dateiname ohne Pfad
        /// </summary>
        public string FilenameWithoutPath { get; private set; }

        /// <summary>
        /// Created once in the constructor; the view uses this list as the combo box data source.
        /// </summary>
        [UsedImplicitly]
        public List<ExportZielKostenstellenTextvorlagen> ExportZiele { get; }

        /// <summary>
        /// der ausgewählte Exportziel-Eintrag
        /// </summary>
        [UsedImplicitly]
        public ExportZielKostenstellenTextvorlagen SelectedExportziel
        {
            get
            {
                return selectedExportziel;
            }
            set
            {
                // The static Equals also handles null on either side, so setting the same target
                // or null twice raises nothing.
                if (Equals(value, selectedExportziel))
                    return;

                selectedExportziel = value;
                OnPropertyChanged(nameof(SelectedExportziel));
            }
        }

        /// <summary>
        /// der Standard-Dateiname und -Pfad
        /// </summary>
        [State("Filename")]
        [UsedImplicitly]
        public string StandardFilename
        {
            get
            {
                return standardFilename;
            }
            set
            {
                if (StandardFilename != value && value != null)
                {
                    standardFilename = value;
                    StandardPath = new FileInfo(standardFilename).DirectoryName;
                    if (string.IsNullOrEmpty(Filename))
                        Filename = StandardFilename;
                }
            }
        }

        /// <summary>
        /// der Standard-Pfad, in den exportiert werden soll
        /// </summary>
        public string StandardPath { get; set; }

        /// <summary>
        /// gibt an, ob Textvorlagen exportiert werden sollen
        /// </summary>
        [State("Textvorlagen")]
        [UsedImplicitly]
        public bool Textvorlagen { get; set; }

        /// <summary>
        /// das Verzeichnis der Exportdatei
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Without a work item nothing is shown and Abort comes back, which callers comparing
        /// against Cancel treat as going ahead.
        /// </summary>
        public MessageResult ShowMessage(string message, params object[] parObjects)
        {
            if (WorkItem == null)
                return MessageResult.Abort;
            return WorkItem.Services.Get<IMessageManager>(true).Show<MessageResult>(message, parObjects);
        }

        public void WriteBack()
        {
            // Without State nothing is stored. The keys Filename and Textvorlagen match the State
            // names on StandardFilename and Textvorlagen; ExportZiel has no matching property in
            // this class.
            if (State != null)
            {
                State["Filename"] = Filename;
                State["Textvorlagen"] = Textvorlagen;
                State["ExportZiel"] = selectedExportziel;
            }
        }

        /// <summary>
        /// Null, empty or whitespace input clears both derived values. Otherwise C:\exp\a.csv
        /// yields Path C:\exp and FilenameWithoutPath a.csv.
        /// </summary>
        private void GetFilenameAndPath(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                var fileInfo = new FileInfo(filename);
                Path = fileInfo.DirectoryName;
                FilenameWithoutPath = fileInfo.Name;
            }
            else
            {
                FilenameWithoutPath = null;
                Path = null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass nameof explicitly; CallerMemberName fills the name only when the argument
        /// is left out.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
