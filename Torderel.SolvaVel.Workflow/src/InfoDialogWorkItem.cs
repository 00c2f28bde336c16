using System.Collections.Generic;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroParts.InfoDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
    /// <summary>
    /// Stellt das Info-Dialog zur Verfügung.
    /// </summary>
    public class InfoDialogWorkItem : UIWorkItem
    {
        #region overrides
        protected override void OnRunStarted()
        {
            IInfoDialogWorkItem infoDialogWorkItem = Services.Get<IWorkItemManager>(true).GetWorkItem<IInfoDialogWorkItem>(this);
            if (infoDialogWorkItem != null)
            {
                IInfoDialogData infoDialogData = infoDialogWorkItem.InfoData;
                IEnvironmentService environmentService = Services.Get<IEnvironmentService>(true);
                infoDialogData.ApplicationName = environmentService.NameWithVersion();          
                infoDialogData.CopyrightText = string.Format("Copyright © {0} TORDEREL eG.", environmentService.CopyrightYear());

                // Headers are added in display order, each with a caption and a width; for
                // example, the product name column gets 250 and the date column 80.
                infoDialogData.ComponentColumnHeader.Add(new InfoDialogColumnHeaderData("Produktname", 250));
                infoDialogData.ComponentColumnHeader.Add(new InfoDialogColumnHeaderData("Produktversion", 40));
                infoDialogData.ComponentColumnHeader.Add(new InfoDialogColumnHeaderData("MainVersion", 40));
                infoDialogData.ComponentColumnHeader.Add(new InfoDialogColumnHeaderData("Build", 40));
                infoDialogData.ComponentColumnHeader.Add(new InfoDialogColumnHeaderData("Installationsdatum", 80));

                List<object[]> packages = environmentService.GetPackageComponents();
                // Each package array is added as one row without changes, so its values are shown
                // in the order the array holds them.
                for (int i = 0; i < packages.Count; i++)
                {
                    infoDialogData.ComponentInfo.Add(packages[i]);
                }

                // Run comes last so that the dialog opens with all its data already set.
                infoDialogWorkItem.Run();
            }
        }
        #endregion overrides

    }
}
