/*
 * Shows the start-behaviour options as two checkboxes bound two-way to the shared Settings object
 * that the state framework places in MySettings. The bindings are created when the control loads.
 * They are rebuilt whenever the "Settings" state changes, so the boxes follow a replaced Settings
 * instance. Edits go straight into that object through the bindings. SaveSettings, DiscardSettings
 * and ResetSettings do nothing here.
 */
namespace Torderel.SolvaVel.Presentation
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.EventModel;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.PresentationModel.Help;
	using Torderel.Framework.PresentationModel.SmartParts;
	using Torderel.Framework.ServiceModel;
	using Torderel.Framework.SettingsModel;
	using Torderel.Framework.StateModel;
	using Torderel.Framework.Windows.Controls;
	using Torderel.Framework.Windows.Controls.SettingsDialog;
	using Torderel.SolvaVel.Interface;

    /// <summary>
    ///   Default ui for settings
    /// </summary>
    [SmartPart("Torderel.SolvaVel.Presentation.SettingsAllgemeinView")]
    public sealed class SettingsAllgemeinView : UserControl, IOptionsDialogSmartPart
    {
        private readonly IHelpManager helpManager;

        /// <summary>
        ///   Initializes a new instance of the View class.
        /// </summary>
        public SettingsAllgemeinView(
            [ServiceDependency] IHelpManager helpManager
            )
        {
	        this.helpManager = helpManager;
			this.InitializeComponent();
        }

        #region ISmartPart Members

        /// <summary>
        /// Get-only auto-properties with no initializer and no assignment in this class, so
        /// PlatformObject, Key, SmartPartManager and OptionsSettings read null and IsAdapter reads
        /// false.
        /// </summary>
        public object PlatformObject { get; }

        #region IKeyedObject Members

        public bool IsAdapter { get; }

        public string Key { get; }

        #endregion

        #endregion

        #region ISmartPartInfoProvider Members

        public ISmartPartManager SmartPartManager { get; }

        #endregion

		public void SaveSettings()
		{
		}

		public void DiscardSettings()
		{
		}

		public void ResetSettings()
		{
		}

		public ISettings OptionsSettings { get; }

        /// <summary>
        /// Filled by the state framework under the key "Settings"; SetBindings uses whatever it
        /// holds at that moment as the data source.
        /// </summary>
        [State("Settings")]
        public Settings MySettings { get; set; }

        private void SettingsAllgemeinView_Load(object sender, EventArgs e)
        {
            SetBindings();
        }

		/// <summary>
		/// nameof only yields the property name as a string, so no member of MySettings is read
		/// here. The first box writes back on every property change, while the second uses the
		/// default overload, which writes back on validation, such as when focus leaves the
		/// checkbox.
		/// </summary>
		private void SetBindings()
        {
            this.cbShowNeuerungen.DataBindings.Add("Checked", 
                MySettings, 
                nameof(MySettings.NeuerungenAnzeigen),
                false,
                DataSourceUpdateMode.OnPropertyChanged);
            this.cbStartAlwaysWithExcel.DataBindings.Add("Checked", MySettings, nameof(MySettings.ImmerMitExcelStarten));
		}

        #region State Handling

        [StateChanged("Settings", ThreadOption.UserInterface)]
        [UsedImplicitly]
        public void ResetStandardSettings(object sender, StateChangedEventArgs e)
        {
            // A new value that is not a Settings becomes null through the as cast.
            MySettings = e.NewValue as Settings;
            // Old bindings must go first: WinForms rejects a second binding on the same Checked
            // property, and the old ones would keep pointing at the previous Settings instance.
            this.cbShowNeuerungen.DataBindings.Clear();
            this.cbStartAlwaysWithExcel.DataBindings.Clear();
			
            SetBindings();
        }

        #endregion
        #region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
		private ExtendedGroupBox extendedGroupBox1;
		private ExtendedCheckBox cbShowNeuerungen;
		private ExtendedCheckBox cbStartAlwaysWithExcel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
	        // Only the designer container is disposed here; child controls are disposed by
	        // base.Dispose.
	        if(disposing && components != null)
	        {
		        components.Dispose();
			}
            base.Dispose(disposing);
        }

		/// <summary>
		/// The group box fills the table, which fills the control inside its 29/18/29/27 padding;
		/// the Excel checkbox sits above the news checkbox and comes first in tab order.
		/// </summary>
		private void InitializeComponent()
		{
			this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.extendedGroupBox1 = new ExtendedGroupBox();
			this.cbShowNeuerungen = new ExtendedCheckBox();
            this.cbStartAlwaysWithExcel = new ExtendedCheckBox();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.extendedGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 1;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
			this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(29, 18);
			this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 1;
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(463, 255);
			this.extendedTableLayoutPanel1.TabIndex = 3;
			// 
			// extendedGroupBox1
			// 
			this.extendedGroupBox1.AutoSize = true;
			this.extendedGroupBox1.Controls.Add(this.cbShowNeuerungen);
            this.extendedGroupBox1.Controls.Add(this.cbStartAlwaysWithExcel);
			this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0);
			this.extendedGroupBox1.Name = "extendedGroupBox1";
			this.extendedGroupBox1.Size = new System.Drawing.Size(463, 255);
			this.extendedGroupBox1.TabIndex = 0;
			this.extendedGroupBox1.Text = "Startverhalten";
			// 
			// cbShowNeuerungen
			// 
			this.cbShowNeuerungen.AutoSize = true;
			this.cbShowNeuerungen.Location = new System.Drawing.Point(0, 55);
			this.cbShowNeuerungen.Margin = new System.Windows.Forms.Padding(0);
			this.cbShowNeuerungen.Name = "cbShowNeuerungen";
			this.cbShowNeuerungen.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
			this.cbShowNeuerungen.Size = new System.Drawing.Size(311, 21);
			this.cbShowNeuerungen.TabIndex = 1;
			this.cbShowNeuerungen.Text = "Neuerungen beim nächsten Start anzeigen";
			this.cbShowNeuerungen.UseVisualStyleBackColor = true;
            // 
            // cbStartAlwaysWithExcel
            // 
            this.cbStartAlwaysWithExcel.AutoSize = true;
            this.cbStartAlwaysWithExcel.Location = new System.Drawing.Point(0, 16);
            this.cbStartAlwaysWithExcel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.cbStartAlwaysWithExcel.Name = "cbStartAlwaysWithExcel";
            this.cbStartAlwaysWithExcel.Padding = new System.Windows.Forms.Padding(13, 12, 0, 0);
            this.cbStartAlwaysWithExcel.Size = new System.Drawing.Size(378, 33);
            this.cbStartAlwaysWithExcel.TabIndex = 0;
            this.cbStartAlwaysWithExcel.Text = "Kassen- und Warenerfassung immer mit Excel starten";
            this.cbStartAlwaysWithExcel.UseVisualStyleBackColor = true;
			// 
			// SettingsAllgemeinView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.extendedTableLayoutPanel1);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "SettingsAllgemeinView";
			this.Padding = new System.Windows.Forms.Padding(29, 18, 29, 27);
			this.Size = new System.Drawing.Size(521, 300);
			this.Load += new System.EventHandler(this.SettingsAllgemeinView_Load);
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedTableLayoutPanel1.PerformLayout();
			this.extendedGroupBox1.ResumeLayout(false);
			this.extendedGroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
    }
}
