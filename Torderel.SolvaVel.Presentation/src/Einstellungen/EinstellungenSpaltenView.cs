/*
 * Builds an options page whose three checkbox groups, for required input fields, optional grid
 * columns and carried-over fields, are data-bound to properties of an injected controller. The
 * constructor only builds the controls and layout, because Controller is a property and can only
 * be set after the object exists. The Load handler points the binding source at the controller
 * instance and binds Checked, Enabled and one Text property by property name. With
 * OnPropertyChanged, each toggle writes straight to the controller, so SaveSettings,
 * DiscardSettings and ResetSettings have nothing to do. Help is attached last, once the bindings
 * are in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    /// <summary>
    /// Stellt die UI für Einstellungen der Spalten in der Buchungserfassungsgrid.
    /// </summary>
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSpaltenView")]
    public sealed class EinstellungenSpaltenView : UserControl, IOptionsDialogSmartPart
    {
        #region Controls

        /// <summary>
        /// Owns bindingSource1, which InitializeComponent creates with this container, so disposing
        /// the container in Dispose also disposes the binding source.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// InitializeComponent sets this source's DataSource to the controller type as a schema.
        /// The Load handler then replaces that with the controller instance, and every binding
        /// reads and writes through it.
        /// </summary>
        private BindingSource bindingSource1;
        /// <summary>
        /// Outer single-column panel that stacks the three group boxes: required fields in row 0,
        /// optional columns in row 1 and carried-over fields in row 2.
        /// </summary>
        private ExtendedTableLayoutPanel extendedTableLayoutPanel2;
        private ExtendedGroupBox extendedGroupBox3;
        private ExtendedTableLayoutPanel extendedTableLayoutPanel4;
        /// <summary>
        /// Checkboxes of the carried-over fields group, laid out in a three-column grid; the last
        /// two each span all three columns.
        /// </summary>
        private ExtendedCheckBox cbCarryAutoIncrement;
        private ExtendedCheckBox cbCarryPresetFields;
        private ExtendedCheckBox cbCarryGegenkonto;
        private ExtendedCheckBox cbCarryBeleg1;
        private ExtendedCheckBox cbCarryKonto;
        private ExtendedCheckBox cbCarryKost1;
        private ExtendedCheckBox cbCarryText;
        private ExtendedCheckBox cbCarryUSt;
        private ExtendedCheckBox cbCarryDatum;
        private ExtendedCheckBox cbCarryWarenart;
        private ExtendedGroupBox extendedGroupBox2;
        private ExtendedTableLayoutPanel extendedTableLayoutPanel3;
        /// <summary>
        /// Checkboxes of the optional columns group; several also get their Enabled state from the
        /// controller.
        /// </summary>
        private ExtendedCheckBox cbOptSkonto;
        private ExtendedCheckBox cbOptUst;
        private ExtendedCheckBox cbOptLfdNr;
        private ExtendedCheckBox cbOptStatus;
        private ExtendedCheckBox cbOptKost2;
        private ExtendedCheckBox cbOptKost1;
        private ExtendedCheckBox cbOptKostmenge;
        private ExtendedCheckBox cbOptGegenkonto;
        private ExtendedCheckBox cbOptBeleg2;
        private ExtendedGroupBox extendedGroupBox1;
        private ExtendedTableLayoutPanel extendedTableLayoutPanel5;
        /// <summary>
        /// Checkboxes of the required input fields group; only cbNeedsKonto has an Enabled binding.
        /// </summary>
        private ExtendedCheckBox cbNeedsKonto;
        private ExtendedCheckBox cbNeedsGegenKto;
        private ExtendedCheckBox cbNeedsBeleg1;
        private ExtendedCheckBox cbNeedsKost1;
        private ExtendedCheckBox cbNeedsKost2;

        #endregion

        #region Controller

        /// <summary>
        /// Zugewiesener Controller
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public EinstellungenSpaltenController Controller { get; set; }

        #endregion

        #region Construktor

        /// <summary>
        /// Ctor
        /// </summary>
        public EinstellungenSpaltenView()
        {
            // Creates and lays out the controls only; no bindings are made here because Controller
            // is still unset until the dependency is injected.
            InitializeComponent();
        }

        #endregion

        #region IOptionsDialogSmartPart Members

        /// <summary>
        /// Deaktiviert.
        /// </summary>
        [UsedImplicitly] public bool IsAdapter => false;
        /// <summary>Parameter nicht verwendet.</summary>
        [UsedImplicitly] public string Key { get; }
        /// <summary>Parameter nicht verwendet.</summary>
        [UsedImplicitly] public ISettings OptionsSettings => default;
        /// <summary>Parameter nicht verwendet.</summary>
        [UsedImplicitly] public ISmartPartManager SmartPartManager { get; }

        #endregion

        #region Implementation IWindow (Private NonPublic)

        /// <inheritdoc />
        public object PlatformObject => this;

        #endregion

        #region Implementation ISettingsDialogSmartPart

        /// <summary>
        /// Die Einstellungen werden in diesem Fall direkt im Controller übernommen.
        /// </summary>
        public void DiscardSettings()
        {
        }

        /// <summary>
        /// Nicht verwendet.
        /// </summary>
        public void ResetSettings()
        {
        }

        /// <summary>
        /// Die Einstellungen werden in diesem Fall direkt im Controller übernommen.
        /// </summary>
        public void SaveSettings()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the Load event, hooked up in InitializeComponent. Controller must be set by
        /// then, since it is used both as the data source and to reach the work item's services.
        /// </summary>
        private void EinstellungenSpaltenViewLoad(object sender, EventArgs e)
        {
            // Each binding below passes false for formatting and uses OnPropertyChanged, so a
            // click is pushed to the named controller property at once rather than on validation.
            // The property name strings must match the controller's properties exactly.
            bindingSource1.DataSource = Controller;
            // Checkboxen "notwendige Felder"
            cbNeedsGegenKto.DataBindings.Add("Checked", bindingSource1, "NeedGegenkonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNeedsKonto.DataBindings.Add("Checked", bindingSource1, "NeedKonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNeedsKost1.DataBindings.Add("Checked", bindingSource1, "NeedKost1", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNeedsKost2.DataBindings.Add("Checked", bindingSource1, "NeedKost2", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNeedsBeleg1.DataBindings.Add("Checked", bindingSource1, "NeedBeleg1", false, DataSourceUpdateMode.OnPropertyChanged);
            // Checkboxen Anzeige 
            cbOptKost1.DataBindings.Add("Checked", bindingSource1, "SpalteKost1", false, DataSourceUpdateMode.OnPropertyChanged);
            // Enabled is bound to a separate controller flag, so the controller decides whether
            // the user can change this column option.
            cbOptKost1.DataBindings.Add("Enabled", bindingSource1, "SpalteKost1Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptKost2.DataBindings.Add("Checked", bindingSource1, "SpalteKost2", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptKost2.DataBindings.Add("Enabled", bindingSource1, "SpalteKost2Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptKostmenge.DataBindings.Add("Checked", bindingSource1, "SpalteKostMenge", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptBeleg2.DataBindings.Add("Checked", bindingSource1, "SpalteBeleg2", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptSkonto.DataBindings.Add("Checked", bindingSource1, "SpalteSkonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptGegenkonto.DataBindings.Add("Checked", bindingSource1, "SpalteGegenkonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptGegenkonto.DataBindings.Add("Enabled", bindingSource1, "SpalteGegenkontoEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptUst.DataBindings.Add("Checked", bindingSource1, "SpalteUSt", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptLfdNr.DataBindings.Add("Checked", bindingSource1, "SpalteLfdNr", false, DataSourceUpdateMode.OnPropertyChanged);
            // The running number and status options share the same NotSupportsGobd flag, so they
            // are always enabled or disabled together.
            cbOptLfdNr.DataBindings.Add("Enabled", bindingSource1, "NotSupportsGobd", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptStatus.DataBindings.Add("Checked", bindingSource1, "SpalteStatus", false, DataSourceUpdateMode.OnPropertyChanged);
            cbOptStatus.DataBindings.Add("Enabled", bindingSource1, "NotSupportsGobd", false, DataSourceUpdateMode.OnPropertyChanged);
            //Checkboxen Schleppfelder 
            cbCarryBeleg1.DataBindings.Add("Checked", bindingSource1, "CarryBeleg1", false, DataSourceUpdateMode.OnPropertyChanged);
            // Each carried-over field has its own controller property, including the preset and
            // auto-increment options that span the full width.
            cbCarryDatum.DataBindings.Add("Checked", bindingSource1, "CarryDatum", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryGegenkonto.DataBindings.Add("Checked", bindingSource1, "CarryGegenkonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryKonto.DataBindings.Add("Checked", bindingSource1, "CarryKonto", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryKost1.DataBindings.Add("Checked", bindingSource1, "CarryKost1", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryText.DataBindings.Add("Checked", bindingSource1, "CarryText", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryUSt.DataBindings.Add("Checked", bindingSource1, "CarryUSt", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryWarenart.DataBindings.Add("Checked", bindingSource1, "CarryWarenart", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryPresetFields.DataBindings.Add("Checked", bindingSource1, "CarryPresetFields", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryAutoIncrement.DataBindings.Add("Checked", bindingSource1, "CarryAutoIncrement", false, DataSourceUpdateMode.OnPropertyChanged);
            // Enable Binding für Schleppen
            cbCarryBeleg1.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            // Most carry boxes share one enabled flag, so they become enabled or disabled
            // together.
            cbCarryDatum.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryGegenkonto.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            // Konto and Warenart use a different controller flag from the other carry boxes, so
            // their enabled state can differ from the rest.
            cbCarryKonto.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220AndKasseEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryKost1.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryText.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryUSt.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbCarryWarenart.DataBindings.Add("Enabled", bindingSource1, "ToolBuild220AndKasseEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            // The only Enabled binding in the required fields group; the other required-field
            // boxes stay enabled.
            cbNeedsKonto.DataBindings.Add("Enabled", bindingSource1, "IsKasseEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

            // Binds the caption itself, so the controller's CarryTextCaption replaces the
            // "Buchungstext" text set in InitializeComponent.
            cbCarryText.DataBindings.Add("Text", bindingSource1, "CarryTextCaption", false, DataSourceUpdateMode.OnPropertyChanged);

            // Placed after the bindings, inside the Load handler, because it needs the injected
            // controller and its work item's service collection.
            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
        }

        #endregion

        #region Komponenten-Designer

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing check limits this step to explicit disposal; on a finalizer path,
            // managed components are not touched.
            if (disposing && (components != null))
            {
                // Disposes the binding source along with any other components registered in the
                // container.
                components.Dispose();
            }
            // The base class disposes the child controls and the control itself.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended, places each checkbox in a table cell by
        /// column and row, and resumes layout at the end. BeginInit and EndInit bracket the setup
        /// of the binding source. It also hooks up the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.extendedTableLayoutPanel2 = new ExtendedTableLayoutPanel();
            this.extendedGroupBox3 = new ExtendedGroupBox();
            this.extendedTableLayoutPanel4 = new ExtendedTableLayoutPanel();
            this.cbCarryAutoIncrement = new ExtendedCheckBox();
            this.cbCarryPresetFields = new ExtendedCheckBox();
            this.cbCarryGegenkonto = new ExtendedCheckBox();
            this.cbCarryBeleg1 = new ExtendedCheckBox();
            this.cbCarryKonto = new ExtendedCheckBox();
            this.cbCarryKost1 = new ExtendedCheckBox();
            this.cbCarryText = new ExtendedCheckBox();
            this.cbCarryUSt = new ExtendedCheckBox();
            this.cbCarryDatum = new ExtendedCheckBox();
            this.cbCarryWarenart = new ExtendedCheckBox();
            this.extendedGroupBox2 = new ExtendedGroupBox();
            this.extendedTableLayoutPanel3 = new ExtendedTableLayoutPanel();
            this.cbOptSkonto = new ExtendedCheckBox();
            this.cbOptUst = new ExtendedCheckBox();
            this.cbOptLfdNr = new ExtendedCheckBox();
            this.cbOptStatus = new ExtendedCheckBox();
            this.cbOptKost2 = new ExtendedCheckBox();
            this.cbOptKost1 = new ExtendedCheckBox();
            this.cbOptKostmenge = new ExtendedCheckBox();
            this.cbOptGegenkonto = new ExtendedCheckBox();
            this.cbOptBeleg2 = new ExtendedCheckBox();
            this.extendedGroupBox1 = new ExtendedGroupBox();
            this.extendedTableLayoutPanel5 = new ExtendedTableLayoutPanel();
            this.cbNeedsKonto = new ExtendedCheckBox();
            this.cbNeedsGegenKto = new ExtendedCheckBox();
            this.cbNeedsBeleg1 = new ExtendedCheckBox();
            this.cbNeedsKost1 = new ExtendedCheckBox();
            this.cbNeedsKost2 = new ExtendedCheckBox();
            this.bindingSource1 = new BindingSource(this.components);
            this.extendedTableLayoutPanel2.SuspendLayout();
            this.extendedGroupBox3.SuspendLayout();
            this.extendedTableLayoutPanel4.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.extendedTableLayoutPanel3.SuspendLayout();
            this.extendedGroupBox1.SuspendLayout();
            this.extendedTableLayoutPanel5.SuspendLayout();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // extendedTableLayoutPanel2
            // 
            this.extendedTableLayoutPanel2.AutoScroll = true;
            this.extendedTableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.extendedTableLayoutPanel2.ColumnCount = 1;
            this.extendedTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox3, 0, 2);
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox2, 0, 1);
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox1, 0, 0);
            this.extendedTableLayoutPanel2.Dock = DockStyle.Fill;
            this.extendedTableLayoutPanel2.Location = new Point(22, 15);
            this.extendedTableLayoutPanel2.Margin = new Padding(0);
            this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
            this.extendedTableLayoutPanel2.RowCount = 3;
            this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel2.Size = new Size(472, 424);
            this.extendedTableLayoutPanel2.TabIndex = 3;
            // 
            // extendedGroupBox3
            // 
            this.extendedGroupBox3.AutoSize = true;
            this.extendedGroupBox3.Controls.Add(this.extendedTableLayoutPanel4);
            this.extendedGroupBox3.Dock = DockStyle.Fill;
            this.extendedGroupBox3.Location = new Point(0, 228);
            this.extendedGroupBox3.Margin = new Padding(0);
            this.extendedGroupBox3.Name = "extendedGroupBox3";
            this.extendedGroupBox3.Size = new Size(472, 196);
            this.extendedGroupBox3.TabIndex = 4;
            this.extendedGroupBox3.Text = "Schleppfelder (nur für Dialogerfassung und Aufteilen von Buchungsvorschlägen)";
            // 
            // extendedTableLayoutPanel4
            // 
            this.extendedTableLayoutPanel4.AutoSize = true;
            this.extendedTableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.extendedTableLayoutPanel4.ColumnCount = 3;
            this.extendedTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryAutoIncrement, 0, 4);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryPresetFields, 0, 3);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryGegenkonto, 0, 0);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryBeleg1, 1, 0);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryKonto, 0, 2);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryKost1, 0, 1);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryText, 1, 1);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryUSt, 2, 1);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryDatum, 2, 0);
            this.extendedTableLayoutPanel4.Controls.Add(this.cbCarryWarenart, 1, 2);
            this.extendedTableLayoutPanel4.Dock = DockStyle.Fill;
            this.extendedTableLayoutPanel4.Location = new Point(0, 13);
            this.extendedTableLayoutPanel4.Margin = new Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel4.Name = "extendedTableLayoutPanel4";
            this.extendedTableLayoutPanel4.RowCount = 5;
            this.extendedTableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel4.Size = new Size(472, 183);
            this.extendedTableLayoutPanel4.TabIndex = 0;
            // 
            // cbCarryAutoIncrement
            // 
            this.cbCarryAutoIncrement.AutoSize = true;
            this.cbCarryAutoIncrement.AutoSizeHeight = true;
            this.extendedTableLayoutPanel4.SetColumnSpan(this.cbCarryAutoIncrement, 3);
            this.cbCarryAutoIncrement.Location = new Point(10, 108);
            this.cbCarryAutoIncrement.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryAutoIncrement.Name = "cbCarryAutoIncrement";
            this.cbCarryAutoIncrement.Size = new Size(260, 17);
            this.cbCarryAutoIncrement.TabIndex = 10;
            this.cbCarryAutoIncrement.Text = "Belegfeld 1 beim Schleppen automatisch erhöhen";
            this.cbCarryAutoIncrement.UseVisualStyleBackColor = true;
            // 
            // cbCarryPresetFields
            // 
            this.cbCarryPresetFields.AutoSize = true;
            this.cbCarryPresetFields.AutoSizeHeight = true;
            this.extendedTableLayoutPanel4.SetColumnSpan(this.cbCarryPresetFields, 3);
            this.cbCarryPresetFields.Location = new Point(10, 86);
            this.cbCarryPresetFields.Margin = new Padding(10, 10, 0, 5);
            this.cbCarryPresetFields.Name = "cbCarryPresetFields";
            this.cbCarryPresetFields.Size = new Size(430, 17);
            this.cbCarryPresetFields.TabIndex = 9;
            this.cbCarryPresetFields.Text = "Vorbelegung aus dem letzten angezeigten oder selektierten Buchungsvorschlag lesen";
            this.cbCarryPresetFields.UseVisualStyleBackColor = true;
            // 
            // cbCarryGegenkonto
            // 
            this.cbCarryGegenkonto.AutoSize = true;
            this.cbCarryGegenkonto.AutoSizeHeight = true;
            this.cbCarryGegenkonto.Location = new Point(10, 10);
            this.cbCarryGegenkonto.Margin = new Padding(10, 10, 0, 5);
            this.cbCarryGegenkonto.Name = "cbCarryGegenkonto";
            this.cbCarryGegenkonto.Size = new Size(85, 17);
            this.cbCarryGegenkonto.TabIndex = 1;
            this.cbCarryGegenkonto.Text = "Gegenkonto";
            this.cbCarryGegenkonto.UseVisualStyleBackColor = true;
            // 
            // cbCarryBeleg1
            // 
            this.cbCarryBeleg1.AutoSize = true;
            this.cbCarryBeleg1.AutoSizeHeight = true;
            this.cbCarryBeleg1.Location = new Point(167, 10);
            this.cbCarryBeleg1.Margin = new Padding(10, 10, 0, 5);
            this.cbCarryBeleg1.Name = "cbCarryBeleg1";
            this.cbCarryBeleg1.Size = new Size(136, 17);
            this.cbCarryBeleg1.TabIndex = 3;
            this.cbCarryBeleg1.Text = "Rechn. Nr / Belegfeld1";
            this.cbCarryBeleg1.UseVisualStyleBackColor = true;
            // 
            // cbCarryKonto
            // 
            this.cbCarryKonto.AutoSize = true;
            this.cbCarryKonto.Location = new Point(10, 54);
            this.cbCarryKonto.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryKonto.Name = "cbCarryKonto";
            this.cbCarryKonto.Size = new Size(54, 17);
            this.cbCarryKonto.TabIndex = 6;
            this.cbCarryKonto.Text = "Konto";
            this.cbCarryKonto.UseVisualStyleBackColor = true;
            // 
            // cbCarryKost1
            // 
            this.cbCarryKost1.AutoSize = true;
            this.cbCarryKost1.AutoSizeHeight = true;
            this.cbCarryKost1.Location = new Point(10, 32);
            this.cbCarryKost1.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryKost1.Name = "cbCarryKost1";
            this.cbCarryKost1.Size = new Size(127, 17);
            this.cbCarryKost1.TabIndex = 4;
            this.cbCarryKost1.Text = "Kostenstelle (KOST1)";
            this.cbCarryKost1.UseVisualStyleBackColor = true;
            // 
            // cbCarryText
            // 
            this.cbCarryText.AutoSize = true;
            this.cbCarryText.Location = new Point(167, 32);
            this.cbCarryText.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryText.Name = "cbCarryText";
            this.cbCarryText.Size = new Size(91, 17);
            this.cbCarryText.TabIndex = 5;
            this.cbCarryText.Text = "Buchungstext";
            this.cbCarryText.UseVisualStyleBackColor = true;
            // 
            // cbCarryUSt
            // 
            this.cbCarryUSt.AutoSize = true;
            this.cbCarryUSt.AutoSizeHeight = true;
            this.cbCarryUSt.Location = new Point(324, 32);
            this.cbCarryUSt.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryUSt.Name = "cbCarryUSt";
            this.cbCarryUSt.Size = new Size(44, 17);
            this.cbCarryUSt.TabIndex = 11;
            this.cbCarryUSt.Text = "USt";
            this.cbCarryUSt.UseVisualStyleBackColor = true;
            // 
            // cbCarryDatum
            // 
            this.cbCarryDatum.AutoSize = true;
            this.cbCarryDatum.AutoSizeHeight = true;
            this.cbCarryDatum.Location = new Point(324, 10);
            this.cbCarryDatum.Margin = new Padding(10, 10, 0, 5);
            this.cbCarryDatum.Name = "cbCarryDatum";
            this.cbCarryDatum.Size = new Size(57, 17);
            this.cbCarryDatum.TabIndex = 7;
            this.cbCarryDatum.Text = "Datum";
            this.cbCarryDatum.UseVisualStyleBackColor = true;
            // 
            // cbCarryWarenart
            // 
            this.cbCarryWarenart.AutoSize = true;
            this.cbCarryWarenart.Location = new Point(167, 54);
            this.cbCarryWarenart.Margin = new Padding(10, 0, 0, 5);
            this.cbCarryWarenart.Name = "cbCarryWarenart";
            this.cbCarryWarenart.Size = new Size(70, 17);
            this.cbCarryWarenart.TabIndex = 2;
            this.cbCarryWarenart.Text = "Warenart";
            this.cbCarryWarenart.UseVisualStyleBackColor = true;
            // 
            // extendedGroupBox2
            // 
            this.extendedGroupBox2.AutoSize = true;
            this.extendedGroupBox2.Controls.Add(this.extendedTableLayoutPanel3);
            this.extendedGroupBox2.Dock = DockStyle.Fill;
            this.extendedGroupBox2.Location = new Point(0, 92);
            this.extendedGroupBox2.Margin = new Padding(0, 0, 0, 20);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Size = new Size(472, 116);
            this.extendedGroupBox2.TabIndex = 3;
            this.extendedGroupBox2.Text = "Anzeigen optionaler Spalten";
            // 
            // extendedTableLayoutPanel3
            // 
            this.extendedTableLayoutPanel3.AutoSize = true;
            this.extendedTableLayoutPanel3.ColumnCount = 3;
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptSkonto, 0, 3);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptUst, 0, 3);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptLfdNr, 0, 0);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptStatus, 1, 0);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptKost2, 1, 2);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptKost1, 0, 2);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptKostmenge, 2, 2);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptGegenkonto, 0, 1);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOptBeleg2, 1, 1);
            this.extendedTableLayoutPanel3.Dock = DockStyle.Fill;
            this.extendedTableLayoutPanel3.Location = new Point(0, 13);
            this.extendedTableLayoutPanel3.Margin = new Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel3.Name = "extendedTableLayoutPanel3";
            this.extendedTableLayoutPanel3.RowCount = 4;
            this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel3.Size = new Size(472, 103);
            this.extendedTableLayoutPanel3.TabIndex = 0;
            // 
            // cbOptSkonto
            // 
            this.cbOptSkonto.AutoSize = true;
            this.cbOptSkonto.Location = new Point(10, 76);
            this.cbOptSkonto.Margin = new Padding(10, 0, 5, 10);
            this.cbOptSkonto.Name = "cbOptSkonto";
            this.cbOptSkonto.Size = new Size(60, 17);
            this.cbOptSkonto.TabIndex = 9;
            this.cbOptSkonto.Text = "Skonto";
            this.cbOptSkonto.UseVisualStyleBackColor = true;
            // 
            // cbOptUst
            // 
            this.cbOptUst.AutoSize = true;
            this.cbOptUst.Location = new Point(198, 76);
            this.cbOptUst.Margin = new Padding(10, 0, 0, 10);
            this.cbOptUst.Name = "cbOptUst";
            this.cbOptUst.Size = new Size(44, 17);
            this.cbOptUst.TabIndex = 8;
            this.cbOptUst.Text = "USt";
            this.cbOptUst.UseVisualStyleBackColor = true;
            // 
            // cbOptLfdNr
            // 
            this.cbOptLfdNr.AutoSize = true;
            this.cbOptLfdNr.Location = new Point(10, 10);
            this.cbOptLfdNr.Margin = new Padding(10, 10, 0, 5);
            this.cbOptLfdNr.Name = "cbOptLfdNr";
            this.cbOptLfdNr.Size = new Size(61, 17);
            this.cbOptLfdNr.TabIndex = 1;
            this.cbOptLfdNr.Text = "Lfd. Nr.";
            this.cbOptLfdNr.UseVisualStyleBackColor = true;
            // 
            // cbOptStatus
            // 
            this.cbOptStatus.AutoSize = true;
            this.cbOptStatus.Location = new Point(198, 10);
            this.cbOptStatus.Margin = new Padding(10, 10, 0, 5);
            this.cbOptStatus.Name = "cbOptStatus";
            this.cbOptStatus.Size = new Size(56, 17);
            this.cbOptStatus.TabIndex = 3;
            this.cbOptStatus.Text = "Status";
            this.cbOptStatus.UseVisualStyleBackColor = true;
            // 
            // cbOptKost2
            // 
            this.cbOptKost2.AutoSize = true;
            this.cbOptKost2.Location = new Point(198, 54);
            this.cbOptKost2.Margin = new Padding(10, 0, 0, 5);
            this.cbOptKost2.Name = "cbOptKost2";
            this.cbOptKost2.Size = new Size(64, 17);
            this.cbOptKost2.TabIndex = 2;
            this.cbOptKost2.Text = "KOST 2";
            this.cbOptKost2.UseVisualStyleBackColor = true;
            // 
            // cbOptKost1
            // 
            this.cbOptKost1.AutoSize = true;
            this.cbOptKost1.AutoSizeHeight = true;
            this.cbOptKost1.Location = new Point(10, 54);
            this.cbOptKost1.Margin = new Padding(10, 0, 0, 5);
            this.cbOptKost1.Name = "cbOptKost1";
            this.cbOptKost1.Size = new Size(130, 17);
            this.cbOptKost1.TabIndex = 6;
            this.cbOptKost1.Text = "Kostenstelle (KOST 1)";
            this.cbOptKost1.UseVisualStyleBackColor = true;
            // 
            // cbOptKostmenge
            // 
            this.cbOptKostmenge.AutoSize = true;
            this.cbOptKostmenge.AutoSizeHeight = true;
            this.cbOptKostmenge.Location = new Point(363, 54);
            this.cbOptKostmenge.Margin = new Padding(10, 0, 0, 5);
            this.cbOptKostmenge.Name = "cbOptKostmenge";
            this.cbOptKostmenge.Size = new Size(91, 17);
            this.cbOptKostmenge.TabIndex = 7;
            this.cbOptKostmenge.Text = "KOST-Menge";
            this.cbOptKostmenge.UseVisualStyleBackColor = true;
            // 
            // cbOptGegenkonto
            // 
            this.cbOptGegenkonto.AutoSize = true;
            this.cbOptGegenkonto.AutoSizeHeight = true;
            this.cbOptGegenkonto.Location = new Point(10, 32);
            this.cbOptGegenkonto.Margin = new Padding(10, 0, 0, 5);
            this.cbOptGegenkonto.Name = "cbOptGegenkonto";
            this.cbOptGegenkonto.Size = new Size(170, 17);
            this.cbOptGegenkonto.TabIndex = 4;
            this.cbOptGegenkonto.Text = "Gegenkonto (inkl. BU-Spalten)";
            this.cbOptGegenkonto.UseVisualStyleBackColor = true;
            // 
            // cbOptBeleg2
            // 
            this.cbOptBeleg2.AutoSize = true;
            this.cbOptBeleg2.AutoSizeHeight = true;
            this.cbOptBeleg2.Location = new Point(198, 32);
            this.cbOptBeleg2.Margin = new Padding(10, 0, 0, 5);
            this.cbOptBeleg2.Name = "cbOptBeleg2";
            this.cbOptBeleg2.Size = new Size(135, 17);
            this.cbOptBeleg2.TabIndex = 5;
            this.cbOptBeleg2.Text = "Beleg Nr. (Belegfeld 2) ";
            this.cbOptBeleg2.UseVisualStyleBackColor = true;
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.AutoSize = true;
            this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel5);
            this.extendedGroupBox1.Dock = DockStyle.Fill;
            this.extendedGroupBox1.Location = new Point(0, 0);
            this.extendedGroupBox1.Margin = new Padding(0, 0, 0, 20);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new Size(472, 72);
            this.extendedGroupBox1.TabIndex = 0;
            this.extendedGroupBox1.Text = "Notwendige Eingabefelder";
            // 
            // extendedTableLayoutPanel5
            // 
            this.extendedTableLayoutPanel5.AutoSize = true;
            this.extendedTableLayoutPanel5.ColumnCount = 3;
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.extendedTableLayoutPanel5.Controls.Add(this.cbNeedsKonto, 0, 1);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbNeedsGegenKto, 0, 1);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbNeedsBeleg1, 0, 0);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbNeedsKost1, 1, 0);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbNeedsKost2, 2, 0);
            this.extendedTableLayoutPanel5.Dock = DockStyle.Fill;
            this.extendedTableLayoutPanel5.Location = new Point(0, 13);
            this.extendedTableLayoutPanel5.Margin = new Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel5.Name = "extendedTableLayoutPanel5";
            this.extendedTableLayoutPanel5.RowCount = 2;
            this.extendedTableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.extendedTableLayoutPanel5.Size = new Size(472, 59);
            this.extendedTableLayoutPanel5.TabIndex = 0;
            // 
            // cbNeedsKonto
            // 
            this.cbNeedsKonto.AutoSize = true;
            this.cbNeedsKonto.Location = new Point(10, 32);
            this.cbNeedsKonto.Margin = new Padding(10, 0, 5, 10);
            this.cbNeedsKonto.Name = "cbNeedsKonto";
            this.cbNeedsKonto.Size = new Size(54, 17);
            this.cbNeedsKonto.TabIndex = 5;
            this.cbNeedsKonto.Text = "Konto";
            this.cbNeedsKonto.UseVisualStyleBackColor = true;
            // 
            // cbNeedsGegenKto
            // 
            this.cbNeedsGegenKto.AutoSize = true;
            this.cbNeedsGegenKto.AutoSizeHeight = true;
            this.cbNeedsGegenKto.Location = new Point(167, 32);
            this.cbNeedsGegenKto.Margin = new Padding(10, 0, 5, 10);
            this.cbNeedsGegenKto.Name = "cbNeedsGegenKto";
            this.cbNeedsGegenKto.Size = new Size(85, 17);
            this.cbNeedsGegenKto.TabIndex = 4;
            this.cbNeedsGegenKto.Text = "Gegenkonto";
            this.cbNeedsGegenKto.UseVisualStyleBackColor = true;
            // 
            // cbNeedsBeleg1
            // 
            this.cbNeedsBeleg1.AutoSize = true;
            this.cbNeedsBeleg1.AutoSizeHeight = true;
            this.cbNeedsBeleg1.Location = new Point(10, 10);
            this.cbNeedsBeleg1.Margin = new Padding(10, 10, 0, 5);
            this.cbNeedsBeleg1.Name = "cbNeedsBeleg1";
            this.cbNeedsBeleg1.Size = new Size(133, 17);
            this.cbNeedsBeleg1.TabIndex = 1;
            this.cbNeedsBeleg1.Text = "Rechn.Nr / Belegfeld1";
            this.cbNeedsBeleg1.UseVisualStyleBackColor = true;
            // 
            // cbNeedsKost1
            // 
            this.cbNeedsKost1.AutoSize = true;
            this.cbNeedsKost1.AutoSizeHeight = true;
            this.cbNeedsKost1.Location = new Point(167, 10);
            this.cbNeedsKost1.Margin = new Padding(10, 10, 0, 5);
            this.cbNeedsKost1.Name = "cbNeedsKost1";
            this.cbNeedsKost1.Size = new Size(130, 17);
            this.cbNeedsKost1.TabIndex = 3;
            this.cbNeedsKost1.Text = "Kostenstelle (KOST 1)";
            this.cbNeedsKost1.UseVisualStyleBackColor = true;
            // 
            // cbNeedsKost2
            // 
            this.cbNeedsKost2.AutoSize = true;
            this.cbNeedsKost2.AutoSizeHeight = true;
            this.cbNeedsKost2.Location = new Point(324, 10);
            this.cbNeedsKost2.Margin = new Padding(10, 10, 0, 5);
            this.cbNeedsKost2.Name = "cbNeedsKost2";
            this.cbNeedsKost2.Size = new Size(64, 17);
            this.cbNeedsKost2.TabIndex = 2;
            this.cbNeedsKost2.Text = "KOST 2";
            this.cbNeedsKost2.UseVisualStyleBackColor = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(EinstellungenSpaltenController);
            // 
            // EinstellungenSpaltenView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.extendedTableLayoutPanel2);
            this.Name = "EinstellungenSpaltenView";
            this.Padding = new Padding(22, 15, 22, 22);
            this.Size = new Size(516, 461);
            this.Load += new EventHandler(this.EinstellungenSpaltenViewLoad);
            this.extendedTableLayoutPanel2.ResumeLayout(false);
            this.extendedTableLayoutPanel2.PerformLayout();
            this.extendedGroupBox3.ResumeLayout(false);
            this.extendedGroupBox3.PerformLayout();
            this.extendedTableLayoutPanel4.ResumeLayout(false);
            this.extendedTableLayoutPanel4.PerformLayout();
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.extendedTableLayoutPanel3.ResumeLayout(false);
            this.extendedTableLayoutPanel3.PerformLayout();
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedGroupBox1.PerformLayout();
            this.extendedTableLayoutPanel5.ResumeLayout(false);
            this.extendedTableLayoutPanel5.PerformLayout();
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
