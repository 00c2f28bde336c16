/*
 * Shows the controller's EMailSettings list in a grid and edits entries through text boxes and a
 * check box bound to the controller's own properties. On load the grid gets a binding source, its
 * position is moved to the controller's SelectedEMail, and the field bindings are set up. After
 * that, each grid selection change writes the current row back to SelectedEMail. The apply, add
 * and delete handlers change the Aktiv flags directly on the EMail objects and then reset the grid
 * binding so the change shows.
 */
namespace Torderel.SolvaVel.Presentation.Einstellungen
{
	using System;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.MicroParts.SettingsDialog;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Help;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.SettingsModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.Windows.Controls.SettingsDialog;
    using Torderel.SolvaVel.Interface.DataObjects;

    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEMailView")]
	public sealed partial class EinstellungenEMailView : UserControl, IOptionsDialogSmartPart
	{
        /// <summary>
        /// Set by AddNew and cleared only by BtUebernehmenClick; while it is set, further add
        /// clicks do nothing.
        /// </summary>
        private bool newItem;
        
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public EinstellungenEMailController Controller { get; set; }
        
        [UsedImplicitly]
		public bool IsAdapter { get; }
		
        public object PlatformObject
        {
            get { return this; }
        }
        
        [UsedImplicitly]
		public ISmartPartManager SmartPartManager { get; }
		
        [UsedImplicitly]
		public string Key { get; }
		
        [UsedImplicitly]
		public ISettings OptionsSettings { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EinstellungenEMailView"/> class.
        /// </summary>
        public EinstellungenEMailView()
        {
            this.InitializeComponent();
        }

		public void DiscardSettings()
		{
			
		}

		public void ResetSettings()
		{
			
		}

		public void SaveSettings()
		{
			
		}

		void ExtendedTextBox2Load(object sender, EventArgs e)
		{
		}

		void EinstellungenEMailViewLoad(object sender, EventArgs e)
		{
            // The grid's binding source is created here, not in the designer, so SetSelectedItem
            // and the grid handlers work only after Load has run.
            bindingSourceGrid = new BindingSource();
            bindingSourceGrid.DataSource = Controller.EMailSettings;
            
            extendedGrid1.DataSource = bindingSourceGrid;
		    bindingSourceEMailController.DataSource = Controller;
		    
            // Runs before the field bindings are added and walks the positions of the grid source
            // that was just filled.
            SetSelectedItem();
            
            // These bind to properties of the controller, not of the grid row, and
            // OnPropertyChanged writes each edit back as it is typed.
            extendedTextBox2.DataBindings.Add("Text", bindingSourceEMailController, "Empfaenger", /* formatting: */ false, DataSourceUpdateMode.OnPropertyChanged);
            extendedTextBox1.DataBindings.Add("Text", bindingSourceEMailController, "Nachricht", /* formatting: */ false, DataSourceUpdateMode.OnPropertyChanged);
            extendedTextBox3.DataBindings.Add("Text", bindingSourceEMailController, "Kopie", /* formatting: */ false, DataSourceUpdateMode.OnPropertyChanged);
            extendedTextBox4.DataBindings.Add("Text", bindingSourceEMailController, "Betreff", /* formatting: */ false, DataSourceUpdateMode.OnPropertyChanged);
            cbAktiv.DataBindings.Add("Checked", bindingSourceEMailController, "Aktiv", /* formatting: */ false, DataSourceUpdateMode.OnPropertyChanged);
            
            btnDeleteKanzlei.Image = Properties.Resources.FI_Datei_Loeschen_16x16;
            
            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
		}
		
		void SetSelectedItem()
		{
		    EMail email = (EMail) bindingSourceGrid.Current;
            
            // Steps forward from the first row until the current row is the controller's
            // SelectedEMail; if that is the third entry, MoveNext runs twice.
            while (email != Controller.SelectedEMail)
		    {
                bindingSourceGrid.MoveNext();
		        email = (EMail)bindingSourceGrid.Current;
		    }
		}

		void ExtendedGrid1SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		    Controller.SelectedEMail = (EMail)bindingSourceGrid.Current;
		}

		void BtUebernehmenClick(object sender, EventArgs e)
		{
            newItem = false;
			// With the box checked, only the current row stays active: with three entries and the
			// second one current, only the second has Aktiv set. Otherwise, if no entry is active,
			// the first Programmstandard entry is made active; if there is none, no entry ends up
			// active.
			if (cbAktiv.Checked)
            {
                foreach (EMail email in Controller.EMailSettings)
                {
                    email.Aktiv = email == (EMail)bindingSourceGrid.Current;
                }
			}
            else
            {
                if (Controller.EMailSettings.Cast<EMail>().Where(item => item.Aktiv).FirstOrDefault() == null)
                {
                    var eMail = Controller.EMailSettings.Cast<EMail>().Where(item => item.Programmstandard).FirstOrDefault();
                    if(eMail != null)
                        eMail.Aktiv = true;
                }
            }
            // The flags were changed on the objects themselves, so the grid is reset to show them.
            bindingSourceGrid.ResetBindings(true);
		}

		void LinkLabelAddLinkClicked(object sender, EventArgs e)
		{
		    AddNew();
		}
		
		void AddNew()
		{
			if (newItem)
				return;

			newItem = true;
            Controller.EMailSettings.AddNew();
			bindingSourceGrid.ResetBindings(true);
			bindingSourceGrid.MoveLast ();
			
			// An entry added to an empty list becomes the active one at once.
			if (Controller.EMailSettings.Count == 1)
			    ((EMail)bindingSourceGrid.Current).Aktiv = true;
            extendedGroupBox1.Focus();
		}

		void CbAktivCheckedChanged(object sender, EventArgs e)
		{
			
		}

		void BtnDeleteKanzleiClick(object sender, EventArgs e)
		{
		    EMail email = bindingSourceGrid.Current as EMail;
            // Programmstandard entries cannot be removed; the controller shows a message and
            // nothing changes.
            if(email != null && email.Programmstandard) 
            {
                Controller.ShowMessage("KB10058");
                return;
            }
            
            if (email != null && email.Aktiv) 
            {
                foreach (EMail mail in Controller.EMailSettings)
                {
                    // When the active entry is removed, the Aktiv flag goes back to the
                    // Programmstandard entries.
                    mail.Aktiv = mail.Programmstandard;
                }
            }
		    
 			Controller.EMailSettings.Remove(email);

            // Sicherstellung, dass auch die Masken-Bindungen zurückgesetzt werden
            bindingSourceGrid.ResetBindings(false);
            // After the removal the grid selection returns to the first row.
            bindingSourceGrid.MoveFirst();
		}
    }
}
