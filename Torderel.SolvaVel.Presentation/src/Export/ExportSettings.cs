/*
 * A settings panel lets the user choose an export folder and a folder for the automatic report,
 * reuse the export folder for that report, and set a checkbox bound to UseFestschreibung. It reads
 * and writes all values through an injected ExportSettingsController, using a BindingSource whose
 * data source becomes that controller on Load. Browse buttons open one shared folder dialog and
 * write the choice to the controller. Typed paths are checked after editing through the
 * controller's ExistsDirectory, and missing folders are flagged with an ErrorProvider. A small
 * wrapper class gives each ExportTarget value a German display label.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

#endregion Using Directives

namespace Torderel.SolvaVel.Presentation.Export
{
    [SmartPart ("ExportSettings")]
    public sealed class ExportSettings : UserControl
    {
        #region Locale field

        private IContainer components;
        private BindingSource exportSettingsControllerBindingSource;
        private ExtendedGroupBox extendedGroupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private ExtendedTextBox txtAutoBericht;
        private Button btExport;
        private ExtendedTextBox txtExportPath;
        private Label label4;
        private ExtendedCheckBox extendedCheckBox1;
        private Button btExportProtokoll;
        private HelpButton helpButton1;
        private TableLayoutPanel tableLayoutPanel1;
        private ExtendedGroupBox extendedGroupBox1;
        private TableLayoutPanel tableLayoutPanel3;
        private ExtendedCheckBox chkFestschreibung;
        private HelpButton helpButton2;
        /// <summary>
        /// One dialog serves both browse buttons, so each handler sets its Description and
        /// SelectedPath before showing it.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Marks btExport for the export path and helpButton1 for the report path; setting an empty
        /// message removes the mark.
        /// </summary>
        private ErrorProvider errorProvider1;

        #endregion

        #region Constructor

        public ExportSettings()
        {
            InitializeComponent();
        }

        #endregion

        #region Controller

        /// <summary>
        /// Load and every handler use this without a null check, so it must be assigned before the
        /// control loads.
        /// </summary>
        [CreateNew]
        [UsedImplicitly]
        public ExportSettingsController Controller { get; set; }

        #endregion

        #region Event handler

        /// <summary>
        /// The designer binds only to the controller type; the injected instance is available once
        /// the control loads, so the data source is set here.
        /// </summary>
        private void ExportSettingsLoad (object sender, EventArgs e)
        {
            exportSettingsControllerBindingSource.DataSource = Controller;

            // Help is attached only when the controller runs inside a work item.
            if (Controller.WorkItem != null)
            {
                Controller.WorkItem.Services.Get<IHelpManager>(true).AttachHelp(this);
            }
        }

        private void BtExportClick (object sender, EventArgs e)
        {
            // Set on every click because the report button leaves its own caption on the shared
            // dialog.
            folderBrowserDialog1.Description = @"Wählen Sie das Exportverzeichnis aus:";
            // Seeding the dialog opens it at the current folder.
            folderBrowserDialog1.SelectedPath = Controller.ExportPath;

            // On cancel the path and its error state stay unchanged.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Controller.ExportPath = folderBrowserDialog1.SelectedPath;
                // The path was set through the controller rather than typed, so the check runs
                // here directly.
                CheckExportPath();
            }
        }

        private void BtExportProtokollClick (object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = @"Wählen Sie das Verzeichnis für den automatischen Bericht aus:";
            folderBrowserDialog1.SelectedPath = Controller.AutoBerichtPfad;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Controller.AutoBerichtPfad = folderBrowserDialog1.SelectedPath;
                CheckAutobericht();
            }
        }

        private void TxtAutoBerichtValidated (object sender, EventArgs e)
        {
            // The Text binding on this box uses the default update mode, which writes to the
            // controller during validation, so the controller holds the typed path by the time
            // Validated fires.
            CheckAutobericht();
        }


        private void CheckAutobericht()
        {
            // The error is cleared whenever the report folder is hidden or the export folder is
            // reused, so a stale warning never stays on screen.
            if (Controller.IsExportProtocolVisible && Controller.UseExportDirectory == false)
            {
                // The warning sits on helpButton1 because it shares the row with the report path
                // box.
                errorProvider1.SetError(helpButton1, 
                    Controller.ExistsDirectory(Controller.ExportProtokollPath) == false 
                        ? "Verzeichnis existiert nicht."
                        : "");
            }
            else
            {
                errorProvider1.SetError(helpButton1, "");
            }
        }

        /// <summary>
        /// The event is never cancelled, so focus may leave with a missing folder; it is only
        /// flagged.
        /// </summary>
        private void TxtExportPathValidating (object sender, CancelEventArgs e)
        {
            // The Text binding here updates on every change, so Controller.ExportPath already
            // matches the box when this runs.
            CheckExportPath();
        }

        private void CheckExportPath()
        {
            // If ExistsDirectory returns false for the path, the message is set; if it returns
            // true, the empty string clears any earlier mark.
            errorProvider1.SetError(btExport,
                    Controller.ExistsDirectory(Controller.ExportPath) == false
                        ? "Verzeichnis existiert nicht."
                        : "");
        }

        /// <summary>
        /// The controller is told the box changed so it can update state that depends on it, such
        /// as OwnExportPathEnabled.
        /// </summary>
        private void ExtendedCheckBox1CheckedChanged (object sender, EventArgs e)
        {
            Controller.UpdatedUseExportPath();
        }

       

        #endregion

        #region Component

        /// <summary>
        /// components owns the error provider and the binding source, so both are disposed with it.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner grid holds the export path box and browse button in row 0, the label and reuse
        /// checkbox in row 1, and the report path box, its browse button and helpButton1 in row 2.
        /// All controls of the report rows are bound to IsExportProtocolVisible, and the report
        /// box, browse button and helpButton1 are enabled by OwnExportPathEnabled. Until Load
        /// assigns the controller, the binding source holds only the controller type.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ExportSettings));
            extendedGroupBox2 = new ExtendedGroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            txtAutoBericht = new ExtendedTextBox();
            btExport = new Button();
            txtExportPath = new ExtendedTextBox();
            label4 = new Label();
            extendedCheckBox1 = new ExtendedCheckBox();
            btExportProtokoll = new Button();
            helpButton1 = new HelpButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            extendedGroupBox1 = new ExtendedGroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            chkFestschreibung = new ExtendedCheckBox();
            helpButton2 = new HelpButton();
            folderBrowserDialog1 = new FolderBrowserDialog();
            errorProvider1 = new ErrorProvider(components);
            exportSettingsControllerBindingSource = new BindingSource(components);
            extendedGroupBox2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            extendedGroupBox1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize) errorProvider1).BeginInit();
            ((ISupportInitialize) exportSettingsControllerBindingSource).BeginInit();
            SuspendLayout();

            // extendedGroupBox2
            extendedGroupBox2.AutoSize = true;
            extendedGroupBox2.Controls.Add(tableLayoutPanel2);
            extendedGroupBox2.Dock = DockStyle.Fill;
            extendedGroupBox2.Location = new Point(3, 3);
            extendedGroupBox2.Name = "extendedGroupBox2";
            extendedGroupBox2.Size = new Size(664, 120);
            extendedGroupBox2.TabIndex = 1;
            extendedGroupBox2.Text = "Exporteinstellungen";

            // tableLayoutPanel2
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(txtAutoBericht, 0, 2);
            tableLayoutPanel2.Controls.Add(btExport, 2, 0);
            tableLayoutPanel2.Controls.Add(txtExportPath, 0, 0);
            tableLayoutPanel2.Controls.Add(label4, 0, 1);
            tableLayoutPanel2.Controls.Add(extendedCheckBox1, 1, 1);
            tableLayoutPanel2.Controls.Add(btExportProtokoll, 2, 2);
            tableLayoutPanel2.Controls.Add(helpButton1, 3, 2);
            tableLayoutPanel2.Location = new Point(8, 19);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new Size(616, 101);
            tableLayoutPanel2.TabIndex = 1;

            // txtAutoBericht
            txtAutoBericht.AutoSetCaption = false;
            txtAutoBericht.Caption = "";
            txtAutoBericht.CaptionAlign = CaptionAlignment.Left;
            tableLayoutPanel2.SetColumnSpan(txtAutoBericht, 2);
            txtAutoBericht.DataBindings.Add(new Binding("Enabled", exportSettingsControllerBindingSource, "OwnExportPathEnabled", true, DataSourceUpdateMode.OnPropertyChanged));
            txtAutoBericht.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "IsExportProtocolVisible", true));
            txtAutoBericht.DataBindings.Add(new Binding("Text", exportSettingsControllerBindingSource, "ExportProtokollPath", true));
            txtAutoBericht.Location = new Point(0, 63);
            txtAutoBericht.Margin = new Padding(0, 0, 5, 15);
            txtAutoBericht.Name = "txtAutoBericht";
            txtAutoBericht.Size = new Size(535, 22);
            txtAutoBericht.TabIndex = 4;
            txtAutoBericht.Validated += TxtAutoBerichtValidated;

            // btExport
            btExport.Image = (Image) resources.GetObject("btExport.Image");
            btExport.Location = new Point(540, 18);
            btExport.Margin = new Padding(0, 18, 0, 0);
            btExport.Name = "btExport";
            btExport.Size = new Size(24, 23);
            btExport.TabIndex = 4;
            btExport.UseVisualStyleBackColor = true;
            btExport.Click += BtExportClick;

            // txtExportPath
            txtExportPath.AutoSetCaption = false;
            txtExportPath.Caption = "Exportverzeichnis:";
            txtExportPath.CaptionWidth = 46;
            tableLayoutPanel2.SetColumnSpan(txtExportPath, 2);
            txtExportPath.DataBindings.Add(new Binding("Text", exportSettingsControllerBindingSource, "ExportPath", true, DataSourceUpdateMode.OnPropertyChanged));
            txtExportPath.Dock = DockStyle.Fill;
            txtExportPath.Location = new Point(0, 0);
            txtExportPath.Margin = new Padding(0, 0, 5, 0);
            txtExportPath.Name = "txtExportPath";
            txtExportPath.Size = new Size(535, 40);
            txtExportPath.TabIndex = 3;
            txtExportPath.Validating += TxtExportPathValidating;

            // label4
            label4.AutoSize = true;
            label4.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "IsExportProtocolVisible", true));
            label4.Location = new Point(3, 46);
            label4.Margin = new Padding(3, 5, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(234, 13);
            label4.TabIndex = 7;
            label4.Text = "Verzeichnis für den automatischen Exportbericht";

            // extendedCheckBox1
            extendedCheckBox1.AutoSize = true;
            extendedCheckBox1.DataBindings.Add(new Binding("Checked", exportSettingsControllerBindingSource, "UseExportDirectory", true, DataSourceUpdateMode.OnPropertyChanged));
            extendedCheckBox1.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "IsExportProtocolVisible", true));
            extendedCheckBox1.Location = new Point(243, 46);
            extendedCheckBox1.Margin = new Padding(3, 5, 3, 0);
            extendedCheckBox1.Name = "extendedCheckBox1";
            extendedCheckBox1.Size = new Size(144, 17);
            extendedCheckBox1.TabIndex = 6;
            extendedCheckBox1.Text = "Exportverzeichnis nutzen";
            extendedCheckBox1.UseVisualStyleBackColor = true;
            extendedCheckBox1.CheckedChanged += ExtendedCheckBox1CheckedChanged;

            // btExportProtokoll
            btExportProtokoll.DataBindings.Add(new Binding("Enabled", exportSettingsControllerBindingSource, "OwnExportPathEnabled", true, DataSourceUpdateMode.OnPropertyChanged));
            btExportProtokoll.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "IsExportProtocolVisible", true));
            btExportProtokoll.Image = (Image) resources.GetObject("btExportProtokoll.Image");
            btExportProtokoll.Location = new Point(540, 63);
            btExportProtokoll.Margin = new Padding(0);
            btExportProtokoll.Name = "btExportProtokoll";
            btExportProtokoll.Size = new Size(24, 23);
            btExportProtokoll.TabIndex = 8;
            btExportProtokoll.UseVisualStyleBackColor = true;
            btExportProtokoll.Click += BtExportProtokollClick;

            // helpButton1
            helpButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            helpButton1.BackColor = Color.Transparent;
            helpButton1.DataBindings.Add(new Binding("Enabled", exportSettingsControllerBindingSource, "OwnExportPathEnabled", true, DataSourceUpdateMode.OnPropertyChanged));
            helpButton1.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "IsExportProtocolVisible", true));
            helpButton1.HelpManager = null;
            helpButton1.Image = (Image) resources.GetObject("helpButton1.Image");
            helpButton1.ImageAlign = ContentAlignment.MiddleRight;
            helpButton1.Location = new Point(569, 63);
            helpButton1.Margin = new Padding(5, 0, 23, 15);
            helpButton1.Name = "helpButton1";
            helpButton1.Size = new Size(24, 23);
            helpButton1.TabIndex = 9;
            helpButton1.TextAlign = ContentAlignment.MiddleLeft;
            helpButton1.UseVisualStyleBackColor = false;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(extendedGroupBox1, 0, 2);
            tableLayoutPanel1.Controls.Add(extendedGroupBox2, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(15, 15);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(670, 325);
            tableLayoutPanel1.TabIndex = 0;

            // extendedGroupBox1
            extendedGroupBox1.AutoSize = true;
            extendedGroupBox1.Controls.Add(tableLayoutPanel3);
            extendedGroupBox1.DataBindings.Add(new Binding("Visible", exportSettingsControllerBindingSource, "ShowFestschreibung", true, DataSourceUpdateMode.OnPropertyChanged));
            extendedGroupBox1.Dock = DockStyle.Fill;
            extendedGroupBox1.Location = new Point(3, 129);
            extendedGroupBox1.Name = "extendedGroupBox1";
            extendedGroupBox1.Size = new Size(664, 193);
            extendedGroupBox1.TabIndex = 2;
            extendedGroupBox1.Text = "Festschreibekennung";

            // tableLayoutPanel3
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.Controls.Add(chkFestschreibung, 0, 0);
            tableLayoutPanel3.Controls.Add(helpButton2, 1, 0);
            tableLayoutPanel3.Location = new Point(8, 19);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 41F));
            tableLayoutPanel3.Size = new Size(593, 31);
            tableLayoutPanel3.TabIndex = 1;

            // chkFestschreibung
            chkFestschreibung.AutoSize = true;
            chkFestschreibung.DataBindings.Add(new Binding("Checked", exportSettingsControllerBindingSource, "UseFestschreibung", true, DataSourceUpdateMode.OnPropertyChanged));
            chkFestschreibung.Location = new Point(3, 5);
            chkFestschreibung.Margin = new Padding(3, 5, 3, 0);
            chkFestschreibung.Name = "chkFestschreibung";
            chkFestschreibung.Size = new Size(335, 17);
            chkFestschreibung.TabIndex = 6;
            chkFestschreibung.Text = "Kennzeichen zur Festschreibung der Buchungsvorschläge setzen";
            chkFestschreibung.UseVisualStyleBackColor = true;

            // helpButton2
            helpButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            helpButton2.BackColor = Color.Transparent;
            helpButton2.HelpManager = null;
            helpButton2.Image = (Image) resources.GetObject("helpButton2.Image");
            helpButton2.ImageAlign = ContentAlignment.MiddleRight;
            helpButton2.Location = new Point(569, 3);
            helpButton2.Margin = new Padding(5, 0, 0, 15);
            helpButton2.Name = "helpButton2";
            helpButton2.Size = new Size(24, 23);
            helpButton2.TabIndex = 9;
            helpButton2.TextAlign = ContentAlignment.MiddleLeft;
            helpButton2.UseVisualStyleBackColor = false;

            // errorProvider1
            errorProvider1.ContainerControl = this;

            // exportSettingsControllerBindingSource
            exportSettingsControllerBindingSource.DataSource = typeof(ExportSettingsController);

            // ExportSettings
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "ExportSettings";
            Padding = new Padding(15);
            Size = new Size(700, 355);
            Load += ExportSettingsLoad;
            extendedGroupBox2.ResumeLayout(false);
            extendedGroupBox2.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            extendedGroupBox1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize) errorProvider1).EndInit();
            ((ISupportInitialize) exportSettingsControllerBindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Wraps an export target with a German display label, for example for a list of targets.
    /// </summary>
    public sealed class ExportTargetItem
    {
        [UsedImplicitly]
        public ExportTarget Target { get; }

        public ExportTargetItem(ExportTarget target)
        {
            Target = target;
        }

        /// <summary>
        /// Labels begin with "..." because they continue a shared caption; any target without a
        /// case yields an empty string.
        /// </summary>
        [UsedImplicitly]
        public String Text
        {
            get
            {
                // For example, ExportTarget.ExportExcel yields "... nach Excel", while a value
                // with no case here falls through to the empty string.
                switch (Target)
                {
                    case ExportTarget.TorderelFormat:
                        return "... für Rechnungswesen im TORDEREL-Format";

                    case ExportTarget.TorderelXml:
                        return "... für Kassenbuch online (XML-Format)";

                    case ExportTarget.Ascii:
                        return "... als ASCII-Datei (auch für Kassenbuch-Online)";

                    case ExportTarget.ExportExcel:
                        return "... nach Excel";

                    default:
                        return string.Empty;
                }
            }
        }
    }

    
}
