/*
 * A Windows Forms options page with two check boxes: the first is data-bound to the
 * Protokollierung property of the Settings object held in MySettings, and the second mirrors the
 * ShowProgress value. On load the view binds the first box, attaches help and sets the second box
 * from ShowProgress. When the "Settings" state changes, ResetStandardSettings swaps in the new
 * Settings object and rebinds. Toggling the second box writes its value into the work item's state
 * under "ShowProgress". The log button is exposed through ProtokollAnzeigen so the action
 * attribute can hook its Click event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Torderel.Framework;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Collections;
using Torderel.Framework.SettingsModel;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.MicroParts.SettingsDialog;

namespace Torderel.SolvaVel.Presentation
{
  //---------------------------------------------------------------------------
  /// <summary>
  /// Modulklasse *SettingsSystemView*
  /// Sicht fuer die Systemeinstellungen
  /// </summary>
  //---------------------------------------------------------------------------
  [Torderel.Framework.PresentationModel.SmartParts.SmartPartAttribute("Torderel.SolvaVel.Presentation.SettingsSystemView")]
  public class SettingsSystemView : UserControl, IOptionsDialogSmartPart
  {
    #region private Felder

    /// <summary>
    /// Used only in the load handler, to attach help to this control.
    /// </summary>
    private readonly IHelpManager helpManager;
    /// <summary>
    /// Its State dictionary receives the progress-bar choice each time the second check box
    /// changes.
    /// </summary>
    private readonly UIWorkItem workItem;
    /// <summary>
    /// Backing field for ShowProgress. It is read once at load to set the second check box; check
    /// box changes go to the work item's state, not to this field.
    /// </summary>
    private bool showProgress;

    private IContainer components;
    private ExtendedTableLayoutPanel extendedTableLayoutPanel1;
    private ExtendedGroupBox extendedGroupBox1;
    private ExtendedCheckBox extendedCheckBox1;
    private Button btProtokollanzeigen;
    private ExtendedTableLayoutPanel extendedTableLayoutPanel2;
    private ExtendedGroupBox extendedGroupBox2;
    private ExtendedTableLayoutPanel extendedTableLayoutPanel3;
    private ExtendedCheckBox extendedCheckBox2;

    #endregion private Felder

    //---------------------------------------------------------------------------
    /// <summary>
    /// Standardkonstruktor.
    /// </summary>
    //---------------------------------------------------------------------------
    public SettingsSystemView
    (
      [ServiceDependency] IHelpManager helpManager,
      [ServiceDependency] UIWorkItem workItem
    )
    {
      this.helpManager = helpManager;
      this.workItem = workItem;

      // Creates the controls and wires the Load and CheckedChanged handlers, so both check boxes
      // exist before the load handler uses them.
      InitializeComponent();
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets PlatformObject.
    /// </summary>
    //---------------------------------------------------------------------------
    public object PlatformObject
    {
      // The host gets the UserControl itself as the platform object.
      get { return this; }
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets IsAdapter.
    /// </summary>
    //---------------------------------------------------------------------------
    public bool IsAdapter { get; }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets Key.
    /// </summary>
    //---------------------------------------------------------------------------
    public string Key { get; }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets SmartPartManager.
    /// </summary>
    //---------------------------------------------------------------------------
    public ISmartPartManager SmartPartManager { get; }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Saves the settings.
    /// </summary>
    //---------------------------------------------------------------------------
    public void SaveSettings() { }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Discards the settings.
    /// </summary>
    //---------------------------------------------------------------------------
    public void DiscardSettings() { }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Reset the settings.
    /// </summary>
    //---------------------------------------------------------------------------
    public void ResetSettings() { }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets OptionsSettings.
    /// </summary>
    //---------------------------------------------------------------------------
    public ISettings OptionsSettings { get; }

    #region State

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets MySettings.
    /// </summary>
    //---------------------------------------------------------------------------
    [State("Settings")]
    public Settings MySettings { get; set; }

    #endregion State

    //---------------------------------------------------------------------------
    /// <summary>
    ///  Lädt bei Initialisieren der View die Settings aus dem State und registriert die Hilfe
    /// </summary>
    //---------------------------------------------------------------------------
    private void SettingsSystemView_Load(object sender, EventArgs e)
    {
      this.SetBindings();

      this.helpManager.AttachHelp(this);
      // Checked starts false, so a true ShowProgress changes the value and raises CheckedChanged,
      // which writes true back into the work item's state; a false value raises nothing.
      this.extendedCheckBox2.Checked = ShowProgress;
    }

    #region Button Events

    //---------------------------------------------------------------------------
    /// <summary>
    /// Gets ProtokollAnzeigen.
    /// </summary>
    //---------------------------------------------------------------------------
    [ActionSource("Settings.Protokoll", "Click", Executable = "Enabled")]
    [UsedImplicitly]
    public Button ProtokollAnzeigen
    {
      // Returns the designer button so the ActionSource attribute can attach to its Click event
      // for "Settings.Protokoll", naming the button's Enabled property as Executable.
      get { return btProtokollanzeigen; }
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Event für den Standard threadsicher
    /// </summary>
    //---------------------------------------------------------------------------
    [StateChanged("Settings", ThreadOption.Publisher)]
    public void ResetStandardSettings(object sender, StateChangedEventArgs e)
    {
      // The as-cast gives null when the new state value is not a Settings instance.
      this.MySettings = e.NewValue as Settings;
      // WinForms throws ArgumentException if a second binding targets the same Checked property,
      // so the old binding must be removed before SetBindings adds a new one.
      this.extendedCheckBox1.DataBindings.Clear();
      this.SetBindings();
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Start alle Bindings in der Sicht
    /// </summary>
    //---------------------------------------------------------------------------
    private void SetBindings()
    {
      // With the default update mode (OnValidation), ticking the box writes to Protokollierung on
      // the current MySettings object when the box validates. Calling this twice without clearing
      // DataBindings throws.
      this.extendedCheckBox1.DataBindings.Add("Checked", this.MySettings, "Protokollierung");
    }

    /// <summary>
    /// State key "ShowProgress": in this control, only the load handler reads this property.
    /// </summary>
    [State("ShowProgress")]
    public bool ShowProgress { 
      get { return this.showProgress; }
      set { this.showProgress = value; }
    }

    private void extendedCheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        // Stores the current box value in the work item's state on every toggle, including the one
        // raised at load.
        workItem.State["ShowProgress"] = this.extendedCheckBox2.Checked;
    }

    #endregion Button Events

    #region Designer

    protected override void Dispose(bool disposing)
    {
      // components is disposed only when disposing is true and it is not null.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a one-column outer table whose two rows hold the "Protokollierung" group (row 0) and
    /// the "Fortschrittsbalken" group (row 1). Each inner table reserves a 10-pixel first column
    /// and first row as an indent, so the check boxes sit at cell (1,1) and the log button at
    /// (2,1). Layout is suspended on all containers until the end.
    /// </summary>
    private void InitializeComponent()
    {
      this.extendedTableLayoutPanel1 = new ExtendedTableLayoutPanel();
      this.extendedGroupBox1 = new ExtendedGroupBox();
      this.extendedTableLayoutPanel2 = new ExtendedTableLayoutPanel();
      this.btProtokollanzeigen = new Button();
      this.extendedCheckBox1 = new ExtendedCheckBox();
      this.extendedGroupBox2 = new ExtendedGroupBox();
      this.extendedTableLayoutPanel3 = new ExtendedTableLayoutPanel();
      this.extendedCheckBox2 = new ExtendedCheckBox();
      this.extendedTableLayoutPanel1.SuspendLayout();
      this.extendedGroupBox1.SuspendLayout();
      this.extendedTableLayoutPanel2.SuspendLayout();
      this.extendedGroupBox2.SuspendLayout();
      this.extendedTableLayoutPanel3.SuspendLayout();
      this.SuspendLayout();
      //
      // extendedTableLayoutPanel1
      //
      this.extendedTableLayoutPanel1.ColumnCount = 1;
      this.extendedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 1);
      this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
      this.extendedTableLayoutPanel1.Dock = DockStyle.Fill;
      this.extendedTableLayoutPanel1.Location = new Point(0, 0);
      this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
      this.extendedTableLayoutPanel1.RowCount = 2;
      this.extendedTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.extendedTableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.extendedTableLayoutPanel1.Size = new Size(391, 244);
      this.extendedTableLayoutPanel1.TabIndex = 0;
      //
      // extendedGroupBox1
      //
      this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel2);
      this.extendedGroupBox1.Dock = DockStyle.Fill;
      this.extendedGroupBox1.Location = new Point(22, 15);
      this.extendedGroupBox1.Margin = new Padding(22, 15, 22, 5);
      this.extendedGroupBox1.Name = "extendedGroupBox1";
      this.extendedGroupBox1.Size = new Size(347, 72);
      this.extendedGroupBox1.TabIndex = 0;
      this.extendedGroupBox1.Text = "Protokollierung";
      //
      // extendedTableLayoutPanel2
      //
      this.extendedTableLayoutPanel2.ColumnCount = 3;
      this.extendedTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.extendedTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.extendedTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      this.extendedTableLayoutPanel2.Controls.Add(this.btProtokollanzeigen, 2, 1);
      this.extendedTableLayoutPanel2.Controls.Add(this.extendedCheckBox1, 1, 1);
      this.extendedTableLayoutPanel2.Dock = DockStyle.Fill;
      this.extendedTableLayoutPanel2.Location = new Point(0, 13);
      this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
      this.extendedTableLayoutPanel2.RowCount = 2;
      this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
      this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
      this.extendedTableLayoutPanel2.Size = new Size(347, 59);
      this.extendedTableLayoutPanel2.TabIndex = 2;
      //
      // btProtokollanzeigen
      //
      this.btProtokollanzeigen.AutoSize = true;
      this.btProtokollanzeigen.Location = new Point(243, 10);
      this.btProtokollanzeigen.Margin = new Padding(0);
      this.btProtokollanzeigen.Name = "btProtokollanzeigen";
      this.btProtokollanzeigen.Size = new Size(104, 23);
      this.btProtokollanzeigen.TabIndex = 1;
      this.btProtokollanzeigen.Text = "Protokoll anzeigen";
      this.btProtokollanzeigen.UseVisualStyleBackColor = true;
      //
      // extendedCheckBox1
      //
      this.extendedCheckBox1.AutoSize = true;
      this.extendedCheckBox1.Location = new Point(10, 10);
      this.extendedCheckBox1.Margin = new Padding(0);
      this.extendedCheckBox1.Name = "extendedCheckBox1";
      this.extendedCheckBox1.Size = new Size(96, 17);
      this.extendedCheckBox1.TabIndex = 0;
      this.extendedCheckBox1.Text = "Protokollierung";
      this.extendedCheckBox1.UseVisualStyleBackColor = true;
      //
      // extendedGroupBox2
      //
      this.extendedGroupBox2.Controls.Add(this.extendedTableLayoutPanel3);
      this.extendedGroupBox2.Dock = DockStyle.Fill;
      this.extendedGroupBox2.Location = new Point(22, 107);
      this.extendedGroupBox2.Margin = new Padding(22, 15, 22, 5);
      this.extendedGroupBox2.Name = "extendedGroupBox2";
      this.extendedGroupBox2.Size = new Size(347, 132);
      this.extendedGroupBox2.TabIndex = 1;
      this.extendedGroupBox2.Text = "Fortschrittsbalken";
      //
      // extendedTableLayoutPanel3
      //
      this.extendedTableLayoutPanel3.ColumnCount = 3;
      this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      this.extendedTableLayoutPanel3.Controls.Add(this.extendedCheckBox2, 1, 1);
      this.extendedTableLayoutPanel3.Dock = DockStyle.Fill;
      this.extendedTableLayoutPanel3.Location = new Point(0, 13);
      this.extendedTableLayoutPanel3.Name = "extendedTableLayoutPanel3";
      this.extendedTableLayoutPanel3.RowCount = 2;
      this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
      this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle());
      this.extendedTableLayoutPanel3.Size = new Size(347, 119);
      this.extendedTableLayoutPanel3.TabIndex = 2;
      //
      // extendedCheckBox2
      //
      this.extendedCheckBox2.AutoSize = true;
      this.extendedCheckBox2.Location = new Point(10, 10);
      this.extendedCheckBox2.Margin = new Padding(0);
      this.extendedCheckBox2.Name = "extendedCheckBox2";
      this.extendedCheckBox2.Size = new Size(64, 17);
      this.extendedCheckBox2.TabIndex = 0;
      this.extendedCheckBox2.Text = "Anzeige";
      this.extendedCheckBox2.UseVisualStyleBackColor = true;
      this.extendedCheckBox2.CheckedChanged += new EventHandler(this.extendedCheckBox2_CheckedChanged);
      //
      // SettingsSystemView
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.extendedTableLayoutPanel1);
      this.Name = "SettingsSystemView";
      this.Size = new Size(391, 244);
      this.Load += new EventHandler(this.SettingsSystemView_Load);
      this.extendedTableLayoutPanel1.ResumeLayout(false);
      this.extendedGroupBox1.ResumeLayout(false);
      this.extendedTableLayoutPanel2.ResumeLayout(false);
      this.extendedTableLayoutPanel2.PerformLayout();
      this.extendedGroupBox2.ResumeLayout(false);
      this.extendedTableLayoutPanel3.ResumeLayout(false);
      this.extendedTableLayoutPanel3.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion Designer
  }
}
