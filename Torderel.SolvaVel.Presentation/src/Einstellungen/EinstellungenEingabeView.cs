/*
 * Builds an options-dialog page with two groups of settings and binds every control to an
 * EinstellungenEingabeController. InitializeComponent lays out the controls and types
 * bindingSource1 to the controller class. Only when the Load event fires does
 * EinstellungenEingabeViewLoad swap in the Controller instance and attach the Checked and Enabled
 * bindings, so the controller decides both each option's value and whether it can be changed. The
 * page then registers itself with the help manager from the controller's work item.
 */
namespace Torderel.SolvaVel.Presentation.Einstellungen
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Framework;
  using Framework.Diagnostics;
  using Framework.MicroParts.SettingsDialog;
  using Framework.ObjectBuilder;
  using Framework.PresentationModel;
  using Framework.PresentationModel.Help;
  using Framework.PresentationModel.SmartParts;
  using Framework.SettingsModel;
  using Framework.Windows.Controls.SettingsDialog;

  [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEingabeView")]
  [UsedImplicitly]
  public sealed class EinstellungenEingabeView : UserControl, IOptionsDialogSmartPart
  {
    
    /// <summary>
    /// Container that owns bindingSource1 and is disposed with the control.
    /// </summary>
    private System.ComponentModel.IContainer components;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbKeinTrennzeichen;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbDatumMitMonat;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbBUErzwingtGegenkonto;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbBUSpaltenSprung;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbBUmitGegenKto;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbAllowNullWerte;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rbTextLenTorderelFormat;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel2;
        /// <summary>
        /// Sits between the controls and the controller; its DataSource is the controller type at
        /// design time and the controller instance after Load.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;

    /// <summary>
    /// Only builds the controls; Controller can only be assigned after construction, which is why
    /// the bindings are set up in the Load handler.
    /// </summary>
    public EinstellungenEingabeView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The Load handler dereferences Controller and Controller.WorkItem, so both must be set before
    /// the control loads.
    /// </summary>
    [CreateNew]
    public EinstellungenEingabeController Controller{ get; set;}

    #region IOptionsDialogSmartPart Member
        [UsedImplicitly]
    public bool IsAdapter{ get; }

        [UsedImplicitly]
        public string Key{ get; }

        [UsedImplicitly]
        public ISettings OptionsSettings{ get; }

        public object PlatformObject => this;

        [UsedImplicitly]
        public ISmartPartManager SmartPartManager{ get; }

        #endregion


      public void DiscardSettings()
    {}

    public void ResetSettings()
    {}

    public void SaveSettings()
    {}

    /// <summary>
    /// Wired to tableLayoutPanel1.Paint in InitializeComponent.
    /// </summary>
    private void TableLayoutPanel1Paint(object sender, PaintEventArgs e)
    {}

    private void EinstellungenEingabeViewLoad(object sender, EventArgs e)
    {
       // Replaces the design-time type with the live controller, so every binding below reads and
       // writes this instance.
       bindingSource1.DataSource = Controller;
            // Bindings
            this.cbKeinTrennzeichen.DataBindings.Add("Checked", bindingSource1, "KeinTrennzeichen", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAllowNullWerte.DataBindings.Add("Checked", bindingSource1, "AllowNullWerte", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbBUErzwingtGegenkonto.DataBindings.Add("Checked", this.bindingSource1, "BUerzwingtGegenKto", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbBUSpaltenSprung.DataBindings.Add("Checked", this.bindingSource1, "SpaltenUeberspringen", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbBUmitGegenKto.DataBindings.Add("Checked", this.bindingSource1, "BUmitGegenKto", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbDatumMitMonat.DataBindings.Add("Checked", this.bindingSource1, "DatumMitMonat", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // Enabled bindings let the controller's Enabled properties decide whether each option
            // can be changed.
            this.cbDatumMitMonat.DataBindings.Add("Enabled", this.bindingSource1, "DatumMitMonatEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.rbTextLenTorderelFormat.DataBindings.Add("Checked", this.bindingSource1, "TextLenTorderelFormat", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.rbTextLenTorderelFormat.DataBindings.Add("Enabled", this.bindingSource1, "TextLenTorderelFormatEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // radioButton1 and rbTextLenTorderelFormat share one parent panel, so checking one
            // unchecks the other and both bound properties change.
            this.radioButton1.DataBindings.Add("Checked", this.bindingSource1, "TextLenMax", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // Set once from the controller instead of bound, replacing the designer caption; later
            // changes to TextLenMaxCaption do not reach the control.
            this.radioButton1.Text = Controller.TextLenMaxCaption;
            this.cbBUErzwingtGegenkonto.DataBindings.Add("Enabled", this.bindingSource1, "BUerzwingtGegenKtoEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbBUmitGegenKto.DataBindings.Add("Enabled", this.bindingSource1, "BUmitGegenKtoEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbBUSpaltenSprung.DataBindings.Add("Enabled", this.bindingSource1, "SpaltenUeberspringenEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            // Attaches help to this page through the help manager service of the work item.
            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
    }

    protected override void Dispose(bool disposing)
    {
      // components owns bindingSource1, so disposing it also releases the binding source.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: an outer one-column table holds the Eingabelogik group in row 0 and the
    /// text-length group in row 1. The first group stacks six check boxes in rows 0 to 5, with
    /// cbBUSpaltenSprung indented by a 30-pixel left padding against 10 for the others. The second
    /// group holds rbTextLenTorderelFormat in row 1 and radioButton1 in row 2. Layout is suspended
    /// during setup and resumed at the end, and the Load and Paint handlers are hooked here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.extendedTableLayoutPanel1 =
                new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
      this.extendedGroupBox2 =
                new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.rbTextLenTorderelFormat = new System.Windows.Forms.RadioButton();
      this.extendedGroupBox1 =
                new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.extendedTableLayoutPanel2 =
                new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
      this.cbKeinTrennzeichen =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.cbDatumMitMonat =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.cbAllowNullWerte =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.cbBUErzwingtGegenkonto =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.cbBUmitGegenKto =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.cbBUSpaltenSprung =
                new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
      this.extendedTableLayoutPanel1.SuspendLayout();
      this.extendedGroupBox2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.extendedGroupBox1.SuspendLayout();
      this.extendedTableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      this.SuspendLayout();
      //
      // extendedTableLayoutPanel1
      //
      this.extendedTableLayoutPanel1.ColumnCount = 1;
      this.extendedTableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent,
                    100F));
      this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 1);
      this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
      this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
      this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
      this.extendedTableLayoutPanel1.RowCount = 2;
      this.extendedTableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Absolute,
                    20F));
      this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(552, 316);
      this.extendedTableLayoutPanel1.TabIndex = 0;
      //
      // extendedGroupBox2
      //
      this.extendedGroupBox2.AutoSize = true;
      this.extendedGroupBox2.Controls.Add(this.tableLayoutPanel1);
      this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedGroupBox2.Location = new System.Drawing.Point(0, 177);
      this.extendedGroupBox2.Margin = new System.Windows.Forms.Padding(0);
      this.extendedGroupBox2.Name = "extendedGroupBox2";
      this.extendedGroupBox2.Size = new System.Drawing.Size(552, 139);
      this.extendedGroupBox2.TabIndex = 1;
      this.extendedGroupBox2.Text = "Länge von Textfeldern (Buchungstexte)";
      //
      // tableLayoutPanel1
      //
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent,
                    100F));
      this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Absolute,
                    20F));
      this.tableLayoutPanel1.Controls.Add(this.radioButton1, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.rbTextLenTorderelFormat, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 13);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(552, 126);
      this.tableLayoutPanel1.TabIndex = 3;
      this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(TableLayoutPanel1Paint);
      //
      // radioButton1
      //
      this.radioButton1.AutoSize = true;
      this.radioButton1.Location = new System.Drawing.Point(0, 32);
      this.radioButton1.Margin = new System.Windows.Forms.Padding(0);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
      this.radioButton1.Size = new System.Drawing.Size(462, 22);
      this.radioButton1.TabIndex = 2;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "Begrenzung auf <nnn> Zeichen (Wird bei einem Export unter Umständen passend gekürzt)";
      this.radioButton1.UseVisualStyleBackColor = true;
      //
      // rbTextLenTorderelFormat
      //
      this.rbTextLenTorderelFormat.AutoSize = true;
      this.rbTextLenTorderelFormat.Location = new System.Drawing.Point(0, 0);
      this.rbTextLenTorderelFormat.Margin = new System.Windows.Forms.Padding(0);
      this.rbTextLenTorderelFormat.Name = "rbTextLenTorderelFormat";
      this.rbTextLenTorderelFormat.Padding = new System.Windows.Forms.Padding(10, 10, 0, 5);
      this.rbTextLenTorderelFormat.Size = new System.Drawing.Size(323, 32);
      this.rbTextLenTorderelFormat.TabIndex = 1;
      this.rbTextLenTorderelFormat.TabStop = true;
      this.rbTextLenTorderelFormat.Text = "Begrenzung auf 60 Zeichen für den Export im TORDEREL-Format";
      this.rbTextLenTorderelFormat.UseVisualStyleBackColor = true;
      //
      // extendedGroupBox1
      //
      this.extendedGroupBox1.AutoSize = true;
      this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel2);
      this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedGroupBox1.Location = new System.Drawing.Point(0, 0);
      this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
      this.extendedGroupBox1.Name = "extendedGroupBox1";
      this.extendedGroupBox1.Size = new System.Drawing.Size(552, 152);
      this.extendedGroupBox1.TabIndex = 0;
      this.extendedGroupBox1.Text = "Eingabelogik";
      //
      // extendedTableLayoutPanel2
      //
      this.extendedTableLayoutPanel2.AutoSize = true;
      this.extendedTableLayoutPanel2.ColumnCount = 1;
      this.extendedTableLayoutPanel2.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent,
                    100F));
      this.extendedTableLayoutPanel2.Controls.Add(this.cbKeinTrennzeichen, 0, 0);
      this.extendedTableLayoutPanel2.Controls.Add(this.cbDatumMitMonat, 0, 5);
      this.extendedTableLayoutPanel2.Controls.Add(this.cbAllowNullWerte, 0, 1);
      this.extendedTableLayoutPanel2.Controls.Add(
                this.cbBUErzwingtGegenkonto,
                0,
                4);
      this.extendedTableLayoutPanel2.Controls.Add(this.cbBUmitGegenKto, 0, 2);
      this.extendedTableLayoutPanel2.Controls.Add(this.cbBUSpaltenSprung, 0, 3);
      this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
      this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
      this.extendedTableLayoutPanel2.RowCount = 6;
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
      this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(552, 139);
      this.extendedTableLayoutPanel2.TabIndex = 6;
      //
      // cbKeinTrennzeichen
      //
      this.cbKeinTrennzeichen.AutoSize = true;
      this.cbKeinTrennzeichen.Location = new System.Drawing.Point(0, 0);
      this.cbKeinTrennzeichen.Margin = new System.Windows.Forms.Padding(0);
      this.cbKeinTrennzeichen.Name = "cbKeinTrennzeichen";
      this.cbKeinTrennzeichen.Padding = new System.Windows.Forms.Padding(10, 10, 0, 5);
      this.cbKeinTrennzeichen.Size = new System.Drawing.Size(244, 32);
      this.cbKeinTrennzeichen.TabIndex = 0;
      this.cbKeinTrennzeichen.Text = "Beträge ohne Dezimaltrennzeichen erfassen";
      this.cbKeinTrennzeichen.UseVisualStyleBackColor = true;
      //
      // cbDatumMitMonat
      //
      this.cbDatumMitMonat.AutoSize = true;
      this.cbDatumMitMonat.Location = new System.Drawing.Point(0, 120);
      this.cbDatumMitMonat.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      this.cbDatumMitMonat.Name = "cbDatumMitMonat";
      this.cbDatumMitMonat.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
      this.cbDatumMitMonat.Size = new System.Drawing.Size(308, 22);
      this.cbDatumMitMonat.TabIndex = 5;
      this.cbDatumMitMonat.Text = "Datumsangaben müssen mit Angabe des Monats erfolgen";
      this.cbDatumMitMonat.UseVisualStyleBackColor = true;
      //
      // cbAllowNullWerte
      //
      this.cbAllowNullWerte.AutoSize = true;
      this.cbAllowNullWerte.Location = new System.Drawing.Point(0, 32);
      this.cbAllowNullWerte.Margin = new System.Windows.Forms.Padding(0);
      this.cbAllowNullWerte.Name = "cbAllowNullWerte";
      this.cbAllowNullWerte.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
      this.cbAllowNullWerte.Size = new System.Drawing.Size(247, 22);
      this.cbAllowNullWerte.TabIndex = 1;
      this.cbAllowNullWerte.Text = "Beträge mit Wert 0 in der Erfassung zulassen";
      this.cbAllowNullWerte.UseVisualStyleBackColor = true;
      //
      // cbBUErzwingtGegenkonto
      //
      this.cbBUErzwingtGegenkonto.AutoSize = true;
      this.cbBUErzwingtGegenkonto.Location = new System.Drawing.Point(0, 98);
      this.cbBUErzwingtGegenkonto.Margin = new System.Windows.Forms.Padding(0);
      this.cbBUErzwingtGegenkonto.Name = "cbBUErzwingtGegenkonto";
      this.cbBUErzwingtGegenkonto.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
      this.cbBUErzwingtGegenkonto.Size = new System.Drawing.Size(379, 22);
      this.cbBUErzwingtGegenkonto.TabIndex = 4;
      this.cbBUErzwingtGegenkonto.Text = "Eingabe eines BU-Schlüssels nur bei vorhandenem Gegenkonto zulässig";
      this.cbBUErzwingtGegenkonto.UseVisualStyleBackColor = true;
      //
      // cbBUmitGegenKto
      //
      this.cbBUmitGegenKto.AutoSize = true;
      this.cbBUmitGegenKto.Location = new System.Drawing.Point(0, 54);
      this.cbBUmitGegenKto.Margin = new System.Windows.Forms.Padding(0);
      this.cbBUmitGegenKto.Name = "cbBUmitGegenKto";
      this.cbBUmitGegenKto.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
      this.cbBUmitGegenKto.Size = new System.Drawing.Size(299, 22);
      this.cbBUmitGegenKto.TabIndex = 2;
      this.cbBUmitGegenKto.Text = "BU-Schlüssel zusammen mit dem Gegenkonto erfassbar";
      this.cbBUmitGegenKto.UseVisualStyleBackColor = true;
      //
      // cbBUSpaltenSprung
      //
      this.cbBUSpaltenSprung.AutoSize = true;
      this.cbBUSpaltenSprung.Location = new System.Drawing.Point(0, 76);
      this.cbBUSpaltenSprung.Margin = new System.Windows.Forms.Padding(0);
      this.cbBUSpaltenSprung.Name = "cbBUSpaltenSprung";
      this.cbBUSpaltenSprung.Padding = new System.Windows.Forms.Padding(30, 0, 0, 5);
      this.cbBUSpaltenSprung.Size = new System.Drawing.Size(281, 22);
      this.cbBUSpaltenSprung.TabIndex = 3;
      this.cbBUSpaltenSprung.Text = "B-/U-Spalten beim Weiterschalten überspringen";
      this.cbBUSpaltenSprung.UseVisualStyleBackColor = true;
      //
      // bindingSource1
      //
      this.bindingSource1.DataSource = typeof(EinstellungenEingabeController);
      //
      // EinstellungenEingabeView
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.extendedTableLayoutPanel1);
      this.Name = "EinstellungenEingabeView";
      this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
      this.Size = new System.Drawing.Size(596, 353);
      this.Load += new System.EventHandler(this.EinstellungenEingabeViewLoad);
      this.extendedTableLayoutPanel1.ResumeLayout(false);
      this.extendedTableLayoutPanel1.PerformLayout();
      this.extendedGroupBox2.ResumeLayout(false);
      this.extendedGroupBox2.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.extendedGroupBox1.ResumeLayout(false);
      this.extendedGroupBox1.PerformLayout();
      this.extendedTableLayoutPanel2.ResumeLayout(false);
      this.extendedTableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
