/*
 * Wizard page view that hands the target and workbook choices to its controller. On load it binds
 * the controller, fills the two target options, shows the controller's current target and binds
 * the open workbooks. The change handlers then write each new choice back into the controller.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Wizard page for the export to Excel: a new workbook, or one of the open workbooks with the name
    /// of the sheet and whether a sheet of that name is overwritten.
    /// </summary>
    [SmartPart("ExportSettingsExcel")]
    public partial class ExportSettingsExcel : UserControl
    {
        public ExportSettingsExcel()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public ExportSettingsExcelController Controller { get; set; }

        private void ExportSettingsExcelLoad(object sender, EventArgs e)
        {
            exportSettingsExcelControllerBindingSource.DataSource = Controller;
            optZiel.Items.AddRange(new object[]
            {
                new ControlEntry((int)ExcelTargetEnum.NewWorkbook, "In eine neue Arbeitsmappe"),
                new ControlEntry((int)ExcelTargetEnum.ExistingWorkbook, "In eine geöffnete Arbeitsmappe")
            });
            // This must follow AddRange so that the value matches one of the entries just added.
            optZiel.SelectedValue = (int)Controller.ExcelTarget;
            cobWorkbooks.DataSource = Controller.Workbooks;
            // Subscribing only now keeps the initial selection above from being written back into
            // the controller.
            optZiel.SelectedValueChanged += OptZielSelectedValueChanged;
        }

        private void OptZielSelectedValueChanged(object sender, EventArgs e)
        {
            // Each entry's value is the int of an ExcelTargetEnum member, so it is unboxed to int
            // before the enum cast.
            Controller.ExcelTarget = (ExcelTargetEnum)(int)optZiel.SelectedValue;
        }

        private void CobWorkbooksSelectedItemChanged(object sender, EventArgs e)
        {
            // With no selection, or an item of another type, the controller's workbook becomes
            // null.
            Controller.SelectedWorkbook = cobWorkbooks.SelectedItem as WorkbooksExcelInstance;
        }
    }
}
