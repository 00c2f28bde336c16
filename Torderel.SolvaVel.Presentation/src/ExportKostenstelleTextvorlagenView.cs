/*
 * A modal form for choosing an export target and an export file for text templates, backed by an
 * injected controller. On load it binds the file text box to the controller and fills the target
 * combo box from the controller's list. Choosing a target copies it to the controller and enables
 * the file box only for the file target. The browse button seeds a file dialog from the current or
 * standard path. The export button writes the controller's state back and can keep the form open
 * after a message about an existing file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
    [SmartPart("ExportKostenstelleTextvorlagenView")]
    public sealed partial class ExportKostenstelleTextvorlagenView : Form
    {
        public ExportKostenstelleTextvorlagenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// der Controller
        /// </summary>
        [CreateNew]
        [UsedImplicitly]
        public ExportKostenstellenTextvorlagenController Controller { get; set; }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler unless
        /// DialogResult is reset. WriteBack runs before the check, so state is stored even when the
        /// form stays open.
        /// </summary>
        private void BtExportClick(object sender, EventArgs e)
        {
            Controller.WriteBack();
            // Resetting to None keeps the form open, and only for the file target, an existing
            // file and a Cancel answer; ShowMessage returns Abort without a work item, so the form
            // then closes.
            if (Controller.SelectedExportziel.ExportTyp == ExportZielKostenstellenTextvorlagenTyp.ExportFile
                && File.Exists(Controller.Filename)
                && Controller.ShowMessage("KB10046", Controller.FilenameWithoutPath) == MessageResult.Cancel)
                DialogResult = DialogResult.None;
        }

        private void ExportClick(object sender, EventArgs e)
        {
            // With a name like C:\exp\a.csv, the dialog opens in C:\exp with a.csv preselected.
            if (!string.IsNullOrWhiteSpace(Controller.Filename))
            {
                var pathInfo = new FileInfo(Controller.Filename);
                openFileDialog1.FileName = Controller.FilenameWithoutPath;
                openFileDialog1.InitialDirectory = pathInfo.DirectoryName;
            }
            else
            {
                // With no name yet, the dialog opens in the standard path with an empty name.
                openFileDialog1.FileName = "";
                openFileDialog1.InitialDirectory = Controller.StandardPath;
            }
            openFileDialog1.Filter = "Textdateien (*.csv; *.txt)|*.csv;*.txt";
            // Turning off the existence check lets the user type the name of a file that does not
            // exist yet.
            openFileDialog1.CheckFileExists = false;
            // Only an OK answer replaces Filename; its setter updates the path parts and raises
            // PropertyChanged so the bound text box refreshes.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                Controller.Filename = openFileDialog1.FileName;
        }

        private void ExportKostenstelleTextvorlagenViewLoad(object sender, EventArgs e)
        {
            // The designer sets only the controller type as data source; here the injected
            // instance replaces it.
            exportKostenstellenTextvorlagenControllerBindingSource.DataSource = Controller;
            extendedComboBox1.DataSource = Controller.ExportZiele;
        }

        private void ExportzielSelectedItemChanged(object sender, EventArgs e)
        {
            // The as cast gives null for no selection or a foreign item, and then the text box
            // keeps its enabled state.
            Controller.SelectedExportziel = extendedComboBox1.SelectedItem as ExportZielKostenstellenTextvorlagen;
            if (Controller.SelectedExportziel == null)
                return;
            extendedTextBox1.Enabled
                = Controller.SelectedExportziel.ExportTyp == ExportZielKostenstellenTextvorlagenTyp.ExportFile;
        }
    }
}
