using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Lets the user pick one of the e-mail templates; SelectedEMail is the row selected when OK was
    /// pressed (or the row double-clicked).
    /// </summary>
    public partial class EMailSelectorForm : Form
    {
        public EMailSelectorForm()
        {
            InitializeComponent();
        }

        public List<EMail> EMails { get; set; }

        public EMail SelectedEMail { get; private set; }

        private void EMailSelectorFormLoad(object sender, EventArgs e)
        {
            gridEMails.DataSource = EMails;
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            SelectedEMail = gridEMails.Selection.Rows.Select(row => row.BindedObject).OfType<EMail>().FirstOrDefault();
        }

        private void GridEMailsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            BtOkClick(sender, e);
            DialogResult = DialogResult.OK;
        }
    }
}
