using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Lists the warnings and errors found while checking the rows of an export. OK goes on with the
    /// export (rows with errors are left out), Cancel stops it.
    /// </summary>
    [SmartPart("ExportMessageForm")]
    public partial class ExportMessageForm : Form
    {
        public ExportMessageForm()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public ExportMessageController Controller { get; set; }

        private void ExportMessageFormLoad(object sender, EventArgs e)
        {
            gridMessages.DataSource = Controller.ListeErrorItems;
        }
    }
}
