using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Dialog for sending the exported files by e-mail: the EmailView is shown in the deck workspace
    /// "dsEmail" of the ExportMailView inside; OK sends, Cancel sends nothing.
    /// </summary>
    [SmartPart("EmailForm")]
    public partial class EmailForm : Form
    {
        public EmailForm()
        {
            InitializeComponent();
        }
    }
}
