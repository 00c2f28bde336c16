/*
 * Builds and shows the settings dialog and persists its results. On start, OnRunStarted reads the
 * current Settings and obtains an ISettingsDialogWorkItem from the work item manager. It fills
 * that dialog's tree with three views and hands over the Settings object and a ShowProgress flag
 * through the dialog's State. It then shows the dialog. While the dialog is open, the save handler
 * writes the settings and the flag back, and the reset handler swaps in default settings.
 * mySettings and the dialog's "Settings" State entry must point to the same values, because the
 * save handler writes only the field.
 */
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using System;

namespace Torderel.SolvaVel.Workflow
{
    internal class PropertiesWorkItem : UIWorkItem
    {
        #region Private Fields

        /// <summary>
        /// Both services arrive through constructor injection and are used for the whole life of
        /// the work item.
        /// </summary>
        private readonly ISettingsService settingsService;
        private readonly IWorkItemManager workItemManager;

        /// <summary>
        /// Set on start and replaced on reset; the save handler persists whatever this field holds
        /// at that moment.
        /// </summary>
        private Settings mySettings;
        private ISettingsDialogItem optionsHierachy;
        /// <summary>
        /// Looked up with an "as" cast, so it is null when the manager supplies nothing of that
        /// type.
        /// </summary>
        private ISettingsDialogWorkItem settingsDialogWorkItem;

        #endregion Private Fields

        #region Public Constructors

        public PropertiesWorkItem([ServiceDependency] IWorkItemManager workItemManager, [ServiceDependency] ISettingsService settingsService)
        {
            this.workItemManager = workItemManager;
            this.settingsService = settingsService;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnRunStarted()
        {
            //Alle Einstellungen abholen
            mySettings = this.settingsService.ReadSettings();

            // get the settings dialog workitem for use
            this.settingsDialogWorkItem = this.workItemManager.GetWorkItem(this, typeof(ISettingsDialogWorkItem)) as ISettingsDialogWorkItem;

            // populate the tree

            this.PopulateSettingsHierarchy();

            //Größe des Dialogs und Breite des Baums
            var options = new OptionsDialogStyleProperties
            {
                DialogSize = { Width = 650, Height = 400 },
                MaximumTreeWidth = 200,
                OptionsStyleType = OptionsDialogStyleType.Standard,
                ShowResetButton = true
            };

            // launch the settngs dialog here
            if (this.settingsDialogWorkItem != null)
            {
                ((WorkItem)this.settingsDialogWorkItem).State["Settings"] = this.mySettings;
                //Aktuelle Einstellungen zum leeren WorkItem geben

                this.settingsDialogWorkItem.MainViewName = "Einstellungen";

                // This assignment runs after PopulateSettingsHierarchy, so "Einstellungen"
                // replaces the "ExtraSettingsDialog" name set there.
                this.settingsDialogWorkItem.StyleProperties = options;

                // Handlers are attached before ShowDialog so that reset and save clicks made
                // inside the dialog reach this work item.
                this.settingsDialogWorkItem.ResetSettings += this.SettingsWorkItemResetSettings;
                this.settingsDialogWorkItem.SaveSettings += this.SettingsDialogWorkItemSaveSettings;
                this.settingsDialogWorkItem.SettingsKey = "ListStyleSettings";

                this.settingsDialogWorkItem.ShowDialog();

                // Only the reset handler is detached once ShowDialog returns.
                this.settingsDialogWorkItem.ResetSettings -= this.SettingsWorkItemResetSettings;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Uses settingsDialogWorkItem without a null check, so it must run after the lookup in
        /// OnRunStarted. Besides building the tree, it seeds State["ShowProgress"], which the save
        /// handler reads back.
        /// </summary>
        private void PopulateSettingsHierarchy()
        {
            this.optionsHierachy = this.settingsDialogWorkItem.CreateRootItem("Einstellungen Servicetool", "Einstellungen");

            this.settingsDialogWorkItem.MainViewName = "ExtraSettingsDialog";

            // Each AddItem call passes the view's type name as both the key and the view, with a
            // display label between them.
            this.optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.SettingsAllgemeinView", "Allgemein", "Torderel.SolvaVel.Presentation.SettingsAllgemeinView");
            this.optionsHierachy.Description = "Allgemein";
            optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.SettingsExcelView", "Microsoft Excel", "Torderel.SolvaVel.Presentation.SettingsExcelView");
            optionsHierachy.Description = "Microsoft Excel";
            optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.SettingsSystemView", "System", "Torderel.SolvaVel.Presentation.SettingsSystemView");
            optionsHierachy.Description = "System";

            // The true argument marks the environment service as required for this lookup.
            IEnvironmentService envservice = Services.Get<IEnvironmentService>(true);
            bool showProgress = true;
            var showProgressString = envservice.GetSetting("ShowProgress");
            // Only the exact string "0" turns progress off; a missing setting or any other value
            // leaves it true.
            if (showProgressString != null && (showProgressString == "0"))
            {
                showProgress = false;
            }
            
            ((WorkItem)settingsDialogWorkItem).State["ShowProgress"] = showProgress;
        }

        /// <summary>
        /// Writes mySettings, which the reset handler may have replaced with defaults, and then
        /// stores the ShowProgress flag as "1" or "0". For example, a State value of false saves
        /// "0", which PopulateSettingsHierarchy turns back into false the next time.
        /// </summary>
        private void SettingsDialogWorkItemSaveSettings(object sender, SettingsDialogEventArgs e)
        {
            //Alle Einstellungen sichern
            settingsService.WriteSettings(mySettings);
            bool showProgress = true;
            // A missing or null State entry falls back to true; a value that is present must be a
            // bool, or the unboxing cast throws.
            if (((WorkItem)settingsDialogWorkItem).State["ShowProgress"]!=null)
            {
                showProgress =(bool) ((WorkItem)settingsDialogWorkItem).State["ShowProgress"];
            }
            IEnvironmentService envservice = Services.Get<IEnvironmentService>(true);
            envservice.SetSetting("ShowProgress", showProgress ? "1" :"0");
        }

        /// <summary>
        /// Replaces both the field and the State entry, so the views display the defaults and a
        /// later save writes them.
        /// </summary>
        private void SettingsWorkItemResetSettings(object sender, EventArgs e)
        {
            //Alle Einstellungen zurücksetzen

            mySettings = settingsService.GetDefaultSettings();
            ((WorkItem)settingsDialogWorkItem).State["Settings"] = mySettings;
            //Aktuelle Einstellungen zum leeren WorkItem geben
        }

        #endregion Private Methods
    }
}
