/*
 * Holds the Excel target choice, the chosen workbook, the sheet name and the overwrite flag for
 * the page's bindings, and each setter writes its value into the shared State under its key.
 * Workbooks, SheetName and OverwriteExisting can be filled from State through their attributes,
 * while ExcelTarget and SelectedWorkbook only flow outward. The view binds the Enabled states of
 * the workbook list and the overwrite box to ExistingWorkbook.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Controller of the Excel export page. The choices go to the states WizardExportSettingsExcelWorkItem
    /// reads back: "NewWorkbook", "SelectedWorkbook", "SheetName" and "OverwriteExisting".
    /// </summary>
    public sealed class ExportSettingsExcelController : Controller, INotifyPropertyChanged
    {
        private ExcelTargetEnum excelTarget;
        private WorkbooksExcelInstance selectedWorkbook;
        private string sheetName;
        private bool overwriteExisting;

        [State("OpenWorkbooks")]
        public List<WorkbooksExcelInstance> Workbooks { get; set; }

        public ExcelTargetEnum ExcelTarget
        {
            get { return excelTarget; }
            set
            {
                excelTarget = value;
                // The state holds a bool that is true only for NewWorkbook, so any other target,
                // ExistingWorkbook included, writes false.
                SetState("NewWorkbook", value == ExcelTargetEnum.NewWorkbook);
                // ExistingWorkbook is computed from ExcelTarget, so its change must be raised
                // here, or the bound Enabled states stay stale.
                OnPropertyChanged(nameof(ExistingWorkbook));
            }
        }

        public bool ExistingWorkbook => ExcelTarget == ExcelTargetEnum.ExistingWorkbook;

        public WorkbooksExcelInstance SelectedWorkbook
        {
            get { return selectedWorkbook; }
            set
            {
                selectedWorkbook = value;
                // A null selection is written to State as it is.
                SetState("SelectedWorkbook", value);
            }
        }

        [State("SheetName")]
        public string SheetName
        {
            get { return sheetName; }
            set
            {
                sheetName = value;
                SetState("SheetName", value);
            }
        }

        [State("OverwriteExisting")]
        public bool OverwriteExisting
        {
            get { return overwriteExisting; }
            set
            {
                overwriteExisting = value;
                SetState("OverwriteExisting", value);
            }
        }

        // Values injected from the state are not written back: the controller has no state yet.
        private void SetState(string key, object value)
        {
            if (State != null)
                State[key] = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
