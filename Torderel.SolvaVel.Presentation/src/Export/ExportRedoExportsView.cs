using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Wizard page listing the earlier exports of the sheet; the checked ones are kept in the
    /// controller's SelectedExports, the wizard's own list. Joining and the GoBD report are offered
    /// with GoBD support only.
    /// </summary>
    [SmartPart("ExportRedoExportsView")]
    public partial class ExportRedoExportsView : UserControl
    {
        public ExportRedoExportsView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public ExportRedoExportsController Controller { get; set; }

        private void ExportRedoExportsViewLoad(object sender, EventArgs e)
        {
            exportRedoExportsControllerBindingSource.DataSource = Controller;
            chkJoin.Visible = Controller.CheckboxVisible;
            chkJoin.Enabled = Controller.JoinEnabled;
            chkGobdReport.Visible = Controller.CheckboxVisible;
            if (Controller.Exports != null)
            {
                foreach (var export in Controller.Exports)
                {
                    lvExports.Items.Add(new ListViewItem(new[] { export.Sheet, export.Exportdatum.ToString("dd.MM.yyyy HH:mm:ss") })
                    {
                        Tag = export,
                        Checked = Controller.SelectedExports.Contains(export)
                    });
                }
            }
            // Subscribed only now, so the exports checked above are not added a second time.
            lvExports.ItemChecked += LvExportsItemChecked;
        }

        private void LvExportsItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var export = (RedoExport)e.Item.Tag;
            if (!e.Item.Checked)
                Controller.SelectedExports.Remove(export);
            else if (!Controller.SelectedExports.Contains(export))
                Controller.SelectedExports.Add(export);
        }
    }
}
