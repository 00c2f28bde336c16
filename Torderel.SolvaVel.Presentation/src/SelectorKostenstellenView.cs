/*
 * Shows the cost centres supplied by the injected controller, preselects the one the controller
 * already holds and passes the chosen row back to it. Load binds the grid and Shown then moves the
 * current cell to the matching row. The OK button, a double click and Enter all go through Accept,
 * which closes the dialog with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Auswahl einer Kostenstelle aus dem Blatt "Kostenstellen" und den Textvorlagen.
    /// </summary>
    [SmartPart("SelectorKostenstellenView")]
    public sealed partial class SelectorKostenstellenView : Form
    {
        public SelectorKostenstellenView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public SelectorKostenstellenController Controller { get; set; }

        private void SelectorKostenstellenViewLoad(object sender, EventArgs e)
        {
            gridKostenstellen.DataSource = Controller.ListeKostenstellen;
        }

        private void SelectorKostenstellenViewShown(object sender, EventArgs e)
        {
            // The cost centre of the cell is preselected.
            foreach (DataGridViewRow row in gridKostenstellen.InnerGrid.Rows)
            {
                // Rows are matched on their Kostenstelle value. Only the first match is taken, and
                // if none matches the current cell stays as it is.
                if ((row.DataBoundItem as KostenstellenObject)?.Kostenstelle == Controller.SelectedKostenstelle)
                {
                    gridKostenstellen.InnerGrid.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        private void Accept()
        {
            // Only the first selected row counts. With no row, or with a bound object of another
            // type, the controller is not called, yet the dialog still returns OK and the
            // controller keeps its previous cost centre.
            var kostenstelle = gridKostenstellen.Selection.Rows.FirstOrDefault()?.BindedObject as KostenstellenObject;
            if (kostenstelle != null)
                Controller.SetKostenstelle(kostenstelle);
            DialogResult = DialogResult.OK;
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            Accept();
        }

        private void GridKostenstellenMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Accept();
        }

        private void GridKostenstellenKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            Accept();
        }
    }
}
