/*
 * Shows three Excel start options as checkboxes bound two-way to the shared Settings object that
 * the state framework places in MySettings. On load it creates the bindings and then attaches help
 * through the injected help manager. When the "Settings" state changes, on the UI thread, it
 * clears the bindings and recreates them against the new instance. All three bindings write back
 * on validation, the default. The save, discard and reset methods are empty.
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
    [SmartPart("Torderel.SolvaVel.Presentation.SettingsExcelView")]
    public class SettingsExcelView : UserControl, IOptionsDialogSmartPart
    {
        private readonly IHelpManager helpManager;

        public SettingsExcelView(
            [ServiceDependency] IHelpManager helpManager
            )
        {
	        this.helpManager = helpManager;
			this.InitializeComponent();
        }

        #region ISmartPart Members

		/// <summary>
		/// Get-only auto-properties that are never assigned, so IsAdapter reads false and Key,
		/// SmartPartManager and OptionsSettings read null.
		/// </summary>
		public bool IsAdapter { get; }

		public string Key { get; }

        #endregion

        #region ISmartPartInfoProvider Members

        public ISmartPartManager SmartPartManager { get; }

		#endregion

        [State("Settings")]
        public Settings MySettings { get; set; }

		public ISettings OptionsSettings { get; }

        /// <summary>
        /// Unlike the other interface properties, this one returns the control itself.
        /// </summary>
        public object PlatformObject => this;

		public void DiscardSettings()
		{
		}

		public void ResetSettings()
		{
		}

		#region State Handling

		[StateChanged("Settings", ThreadOption.UserInterface)]
		[UsedImplicitly]
		public void ResetStandardSettings(object sender, StateChangedEventArgs e)
		{
			// A value that is not a Settings becomes null through the as cast.
			MySettings = e.NewValue as Settings;
			// Clearing must come before SetBindings, since a second Checked binding on a box is
			// rejected and stale bindings would keep writing into the old Settings object.
			this.cbCloseExcelNotAutomatic.DataBindings.Clear();
			this.cbUseAlwaysNewExcel.DataBindings.Clear();
			this.cbUseShellExecute.DataBindings.Clear();

			SetBindings();
		}

		#endregion
		public void SaveSettings()
		{
		}

		private void extendedTableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{

		}

		private void SetBindings()
		{
			this.cbUseAlwaysNewExcel.DataBindings.Add("Checked", MySettings, nameof(MySettings.NeuesExcelVerwenden));
			this.cbCloseExcelNotAutomatic.DataBindings.Add("Checked", MySettings, nameof(MySettings.ExcelNichtSchliessen));
			this.cbUseShellExecute.DataBindings.Add("Checked", MySettings, nameof(MySettings.UseShellExecute));
		}

		private void SettingsExcelView_Load(object sender, EventArgs e)
		{
			// Bindings are created first, then help is attached to this control.
			SetBindings();
			this.helpManager.AttachHelp(this);
		}

        #region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ExtendedCheckBox cbCloseExcelNotAutomatic;
		private ExtendedCheckBox cbUseAlwaysNewExcel;
		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
		private ExtendedCheckBox cbUseShellExecute;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
	        if(disposing && components != null)
	        {
		        components.Dispose();
			}
            base.Dispose(disposing);
        }

		/// <summary>
		/// The table has three columns (22 fixed, auto, 190 fixed) and six rows (15 fixed, four
		/// auto, 20 fixed). The checkboxes sit in the middle column in rows 2 to 4, leaving row 1
		/// empty, and the 22-pixel first column indents them.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbUseAlwaysNewExcel = new ExtendedCheckBox();
			this.cbCloseExcelNotAutomatic = new ExtendedCheckBox();
			this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.cbUseShellExecute = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbUseAlwaysNewExcel
			// 
			this.cbUseAlwaysNewExcel.AutoSize = true;
			this.cbUseAlwaysNewExcel.Location = new System.Drawing.Point(22, 15);
			this.cbUseAlwaysNewExcel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.cbUseAlwaysNewExcel.Name = "cbUseAlwaysNewExcel";
			this.cbUseAlwaysNewExcel.Size = new System.Drawing.Size(226, 17);
			this.cbUseAlwaysNewExcel.TabIndex = 1;
			this.cbUseAlwaysNewExcel.Text = "Immer neue Excel-Anwendung verwenden";
			this.cbUseAlwaysNewExcel.UseVisualStyleBackColor = true;
			// 
			// cbCloseExcelNotAutomatic
			// 
			this.cbCloseExcelNotAutomatic.AutoSize = true;
			this.cbCloseExcelNotAutomatic.Location = new System.Drawing.Point(22, 37);
			this.cbCloseExcelNotAutomatic.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.cbCloseExcelNotAutomatic.Name = "cbCloseExcelNotAutomatic";
			this.cbCloseExcelNotAutomatic.Size = new System.Drawing.Size(186, 17);
			this.cbCloseExcelNotAutomatic.TabIndex = 2;
			this.cbCloseExcelNotAutomatic.Text = "Excel nicht automatisch schließen";
			this.cbCloseExcelNotAutomatic.UseVisualStyleBackColor = true;
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 3;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
			this.extendedTableLayoutPanel1.Controls.Add(this.cbCloseExcelNotAutomatic, 1, 3);
			this.extendedTableLayoutPanel1.Controls.Add(this.cbUseAlwaysNewExcel, 1, 2);
			this.extendedTableLayoutPanel1.Controls.Add(this.cbUseShellExecute, 1, 4);
			this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 6;
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(391, 244);
			this.extendedTableLayoutPanel1.TabIndex = 2;
			this.extendedTableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.extendedTableLayoutPanel1_Paint);
			// 
			// cbUseShellExecute
			// 
			this.cbUseShellExecute.AutoSize = true;
			this.cbUseShellExecute.Location = new System.Drawing.Point(22, 59);
			this.cbUseShellExecute.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.cbUseShellExecute.Name = "cbUseShellExecute";
			this.cbUseShellExecute.Size = new System.Drawing.Size(162, 17);
			this.cbUseShellExecute.TabIndex = 3;
			this.cbUseShellExecute.Text = "Microsoft Excel direkt starten";
			this.cbUseShellExecute.UseVisualStyleBackColor = true;
			// 
			// SettingsExcelView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.extendedTableLayoutPanel1);
			this.Name = "SettingsExcelView";
			this.Size = new System.Drawing.Size(391, 244);
			this.Load += new System.EventHandler(this.SettingsExcelView_Load);
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedTableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

    }
}
