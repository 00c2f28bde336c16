using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Controller of the first wizard page: the action and the export target. Both choices are written
    /// to the states "SelectedAction" and "SelectedTarget", which WizardExportTargetWorkItem follows.
    /// </summary>
    public sealed class ExportTargetController : Controller, INotifyPropertyChanged
    {
        private ExportAction selectedAction;
        private ExportTarget target;

        [State("SupportsGobd")]
        public bool SupportsGobd { get; set; }

        [State("IsKasse")]
        public bool IsKasse { get; set; }

        public List<ExportActionItem> Actions { get; private set; }

        /// <summary>
        /// Filled in place, because the view binds this very list.
        /// </summary>
        public List<ExportTargetItem> TargetList { get; } = new List<ExportTargetItem>();

        public ExportAction SelectedAction
        {
            get { return selectedAction; }
            set
            {
                if (selectedAction == value)
                    return;
                selectedAction = value;
                if (State != null)
                    State["SelectedAction"] = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ExportTargetVisible));
                UpdateTargetList();
            }
        }

        public ExportTarget Target
        {
            get { return target; }
            set
            {
                if (target == value)
                    return;
                target = value;
                if (State != null)
                    State["SelectedTarget"] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sending existing exports by e-mail needs no target.
        /// </summary>
        public bool ExportTargetVisible => SelectedAction != ExportAction.SendExistingEmail;

        public void Init()
        {
            Actions = new List<ExportActionItem>
            {
                new ExportActionItem(ExportAction.Export, SupportsGobd),
                new ExportActionItem(ExportAction.RedoExport, SupportsGobd),
                new ExportActionItem(ExportAction.SendExistingEmail, SupportsGobd)
            };
            UpdateTargetList();
        }

        /// <summary>
        /// The XML format for Kassenbuch online is offered for a cash book only. The wizard has no redo
        /// for ASCII and Excel (it turns one into a plain export), so a redo offers neither; a target no
        /// longer offered gives way to the first one.
        /// </summary>
        private void UpdateTargetList()
        {
            TargetList.Clear();
            TargetList.Add(new ExportTargetItem(ExportTarget.TorderelFormat));
            if (IsKasse)
                TargetList.Add(new ExportTargetItem(ExportTarget.TorderelXml));
            if (SelectedAction != ExportAction.RedoExport)
            {
                TargetList.Add(new ExportTargetItem(ExportTarget.Ascii));
                TargetList.Add(new ExportTargetItem(ExportTarget.ExportExcel));
            }
            OnPropertyChanged(nameof(TargetList));
            if (TargetList.All(item => item.Target != Target))
                Target = TargetList[0].Target;
            else
                OnPropertyChanged(nameof(Target));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
