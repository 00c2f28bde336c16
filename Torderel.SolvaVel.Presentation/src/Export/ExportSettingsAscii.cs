using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Wizard page for the ASCII export file; the name goes through the controller to the state
    /// "Filename", which WizardExportSettingsAsciiItem checks.
    /// </summary>
    [SmartPart("ExportSettingsAscii")]
    public partial class ExportSettingsAscii : UserControl
    {
        public ExportSettingsAscii()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public ExportAsciiController Controller { get; set; }

        private void ExportSettingsAsciiLoad(object sender, EventArgs e)
        {
            exportAsciiControllerBindingSource.DataSource = Controller;
        }

        /// <summary>
        /// Whether an existing file may be overwritten is asked when the page is left.
        /// </summary>
        private void BtFileClick(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = Controller.Path ?? Controller.StandardPath;
            saveFileDialog1.FileName = Controller.FilenameWithoutPath;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                Controller.Filename = saveFileDialog1.FileName;
        }
    }
}
