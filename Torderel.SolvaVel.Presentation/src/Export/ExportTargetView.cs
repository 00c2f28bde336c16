/*
 * Offers an option set for the export action and a group of export targets, whose visibility the
 * controller decides, and writes each selection back to the controller as it changes. On load it
 * initializes the injected controller, hands it and its two lists to the designer's binding
 * sources, and then rebinds the target options whenever the controller reports a TargetList
 * change.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torderel.SolvaVel.Presentation.Export
{
    [SmartPart("ExportTargetView")]
    public partial class ExportTargetView : UserControl
    {
        #region CTor

        public ExportTargetView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Load uses this without a null check, so it must be set before the control first loads.
        /// </summary>
        [CreateNew]
        [UsedImplicitly]
        public ExportTargetController TargetController { get; set; }

        #endregion

        #region manage events

        private void ExportTargetViewLoad(object sender, EventArgs e)
        {
            // controller init muss dem Set der Datasource voran gehen
            TargetController.Init();

            exportControllerBindingSource.DataSource = TargetController;

            actionsBindingSource.DataSource = TargetController.Actions;
            targetListBindingSource.DataSource = TargetController.TargetList;
           
            TargetController.PropertyChanged += TargetController_PropertyChanged;

            // add help header to view
            if (TargetController.WorkItem != null)
            {
                TargetController.WorkItem.Services.Get<Framework.PresentationModel.Help.IHelpManager>(true).AttachHelp(this);
            }
        }

        void TargetController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TargetList")
            {
                // Other property names are ignored; passing true makes the binding source reread
                // the list's schema as well as its items.
                targetListBindingSource.ResetBindings(true);
            }
        }
        #endregion
    }
}
