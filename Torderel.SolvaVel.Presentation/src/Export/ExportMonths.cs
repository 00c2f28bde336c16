using System;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Wizard page listing the months with their booking counts; the checked months are kept in the
    /// controller's SelectedMonate, the wizard's own list.
    /// </summary>
    [SmartPart("ExportMonths")]
    public partial class ExportMonths : UserControl
    {
        public ExportMonths()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public ExportMonthsController Controller { get; set; }

        private void ExportMonthsLoad(object sender, EventArgs e)
        {
            foreach (var monat in Controller.Monate)
            {
                lvMonate.Items.Add(new ListViewItem(new[]
                {
                    monat.Monat,
                    monat.Gesamt.ToString(CultureInfo.CurrentCulture),
                    monat.Exportiert.ToString(CultureInfo.CurrentCulture),
                    monat.Offen.ToString(CultureInfo.CurrentCulture)
                }) { Tag = monat, Checked = Controller.SelectedMonate.Contains(monat.Monat) });
            }
            // Subscribed only now, so the months checked above are not added a second time.
            lvMonate.ItemChecked += LvMonateItemChecked;
        }

        /// <summary>
        /// A month without open bookings can't be exported again from here: its tick is taken back and
        /// the message names the option that does it.
        /// </summary>
        private void LvMonateItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var monat = (ExportMonth)e.Item.Tag;
            if (!e.Item.Checked)
            {
                Controller.SelectedMonate.Remove(monat.Monat);
            }
            else if (monat.Offen <= 0)
            {
                e.Item.Checked = false;
                Controller.ShowMessage("KB10039");
            }
            else if (!Controller.SelectedMonate.Contains(monat.Monat))
            {
                Controller.SelectedMonate.Add(monat.Monat);
            }
        }
    }
}
