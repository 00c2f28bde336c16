/*
 * A Windows Forms control that shows an e-mail's recipient, copy and subject read-only from an
 * injected EMailController and lets the user edit its attachment list. On Load the live controller
 * is bound into both binding sources, SetEmail is called, and help is attached when a WorkItem
 * exists. Adding and removing attachments change Controller.Files directly, and the grid follows
 * that list through filesBindingSource. The button next to the recipient opens a selector over the
 * controller's addresses. Controller must be set before Load, which dereferences it and its Files
 * list without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using Torderel.SolvaVel.Presentation.Properties;

namespace Torderel.SolvaVel.Presentation.Export
{
    [SmartPart("EmailView")]
    public class EmailView : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ExtendedTextBox extendedTextBox2;
        private ExtendedTextBox extendedTextBox3;
        private Label label1;
        private ExtendedGrid extendedGrid1;
        private ExtendedLinkLabel extendedLinkLabel1;
        private ExtendedLinkLabel extendedLinkLabel2;
        private BindingSource eMailControllerBindingSource;
        private ExtendedTextBox extendedTextBox1;
        private Button button1;
        private OpenFileDialog openFileDialog1;
        private BindingSource filesBindingSource;

        public EmailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load, both link handlers and the button handler all read this without a null check, so
        /// it has to be assigned before the control loads.
        /// </summary>
        [CreateNew]
        public EMailController Controller { get; set; }

        /// <summary>
        /// The padding is removed when the view sits in an EmailForm. The controller is bound here,
        /// so all bindings stay empty until Load runs.
        /// </summary>
        private void EmailViewLoad(object sender, EventArgs e)
        {
            if (ParentForm is EmailForm)
            {
                Padding = new Padding(0);
            }

            // The designer binds only to the EMailController type. This assigns the live instance;
            // filesBindingSource is pointed straight at its Files list, as Mono drops the designer's
            // DataMember "Files" of a source chained to another.
            eMailControllerBindingSource.DataSource = Controller;
            filesBindingSource.DataSource = Controller.Files;

            extendedGrid1.GetColumn(0, 0).Caption = "Dateiname";
            // SetEmail runs only after both binding sources point at the live controller.
            Controller.SetEmail();
            if (Controller.WorkItem != null)
            {
                Controller.WorkItem.Services.Get<IHelpManager>(true).AttachHelp(this);
            }
        }

        /// <summary>
        /// Every file picked in the multi-select dialog is appended. The dialog opens in the
        /// controller's export path, and cancelling leaves the list unchanged.
        /// </summary>
        private void extendedLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Controller.Exportpath;
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                var files = openFileDialog1.FileNames;
                foreach (var p in files)
                {
                    // Paths are appended without a duplicate check, so picking a file that is
                    // already listed adds it a second time.
                    Controller.Files.Add(p);
                }
            }
        }

        /// <summary>
        /// Entries are matched by the ToString of each selected row's bound object, so that text
        /// must equal the stored path.
        /// </summary>
        private void extendedLinkLabel2_LinkClicked(object sender, EventArgs e)
        {
            // ToList takes a snapshot of the selected paths first, so removing entries from Files,
            // which the grid is bound to, does not change the selection while it is being
            // enumerated. With duplicate paths, each Remove drops only the first match.
            foreach (var t in extendedGrid1.Selection.Rows.Select(item => item.BindedObject.ToString()).ToList())
            {
                Controller.Files.Remove(t);
            }
        }

        /// <summary>
        /// The recipient changes only when the dialog ends with OK. Cancelling keeps the previous
        /// selection.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The using block disposes the selector form after SelectedEMail has been read from
            // it.
            using (var eMailSelectorForm = new EMailSelectorForm())
            {
                eMailSelectorForm.EMails = Controller.EMails;
                if (eMailSelectorForm.ShowDialog(this) == DialogResult.OK)
                    Controller.SelectedEMail = eMailSelectorForm.SelectedEMail;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            extendedTextBox1 = new ExtendedTextBox();
            extendedTextBox2 = new ExtendedTextBox();
            extendedTextBox3 = new ExtendedTextBox();
            label1 = new Label();
            extendedGrid1 = new ExtendedGrid();
            filesBindingSource = new BindingSource(components);
            extendedLinkLabel2 = new ExtendedLinkLabel();
            button1 = new Button();
            extendedLinkLabel1 = new ExtendedLinkLabel();
            openFileDialog1 = new OpenFileDialog();
            eMailControllerBindingSource = new BindingSource(components);
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)filesBindingSource).BeginInit();
            ((ISupportInitialize)eMailControllerBindingSource).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 114F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(extendedTextBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(extendedTextBox2, 0, 1);
            tableLayoutPanel1.Controls.Add(extendedTextBox3, 0, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 3);
            tableLayoutPanel1.Controls.Add(extendedGrid1, 0, 4);
            tableLayoutPanel1.Controls.Add(extendedLinkLabel2, 1, 5);
            tableLayoutPanel1.Controls.Add(button1, 2, 0);
            tableLayoutPanel1.Controls.Add(extendedLinkLabel1, 1, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(15, 15);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(468, 316);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // extendedTextBox1
            // 
            extendedTextBox1.CaptionWidth = 46;
            tableLayoutPanel1.SetColumnSpan(extendedTextBox1, 2);
            extendedTextBox1.DataBindings.Add(new Binding("Text", eMailControllerBindingSource, "Empfaenger", true));
            extendedTextBox1.Dock = DockStyle.Fill;
            extendedTextBox1.Location = new Point(0, 3);
            extendedTextBox1.Margin = new Padding(0, 3, 3, 3);
            extendedTextBox1.Name = "extendedTextBox1";
            extendedTextBox1.ReadOnly = true;
            extendedTextBox1.Size = new Size(436, 40);
            extendedTextBox1.TabIndex = 8;
            extendedTextBox1.TabStop = false;
            // 
            // extendedTextBox2
            // 
            extendedTextBox2.CaptionWidth = 46;
            tableLayoutPanel1.SetColumnSpan(extendedTextBox2, 2);
            extendedTextBox2.DataBindings.Add(new Binding("Text", eMailControllerBindingSource, "Kopie", true));
            extendedTextBox2.Dock = DockStyle.Fill;
            extendedTextBox2.Location = new Point(0, 49);
            extendedTextBox2.Margin = new Padding(0, 3, 3, 3);
            extendedTextBox2.Name = "extendedTextBox2";
            extendedTextBox2.ReadOnly = true;
            extendedTextBox2.Size = new Size(436, 40);
            extendedTextBox2.TabIndex = 2;
            extendedTextBox2.TabStop = false;
            extendedTextBox2.Text = "extendedTextBox2";
            // 
            // extendedTextBox3
            // 
            extendedTextBox3.CaptionWidth = 46;
            tableLayoutPanel1.SetColumnSpan(extendedTextBox3, 2);
            extendedTextBox3.DataBindings.Add(new Binding("Text", eMailControllerBindingSource, "Betreff", true));
            extendedTextBox3.Dock = DockStyle.Fill;
            extendedTextBox3.Location = new Point(0, 95);
            extendedTextBox3.Margin = new Padding(0, 3, 3, 3);
            extendedTextBox3.Name = "extendedTextBox3";
            extendedTextBox3.ReadOnly = true;
            extendedTextBox3.Size = new Size(436, 40);
            extendedTextBox3.TabIndex = 3;
            extendedTextBox3.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(0, 148);
            label1.Margin = new Padding(0, 10, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(53, 13);
            label1.TabIndex = 4;
            label1.Text = "Anhänge:";
            // 
            // extendedGrid1
            // 
            extendedGrid1.ActiveCell = null;
            extendedGrid1.ActiveRow = null;
            extendedGrid1.AlphaNumericComparisonMode = AlphaNumericComparisonMode.Default;
            extendedGrid1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            extendedGrid1.BodyContextMenuKey = null;
            extendedGrid1.CalcFrequency = CalcFrequency.Asynchronous;
            extendedGrid1.CommandBarHost = null;
            extendedGrid1.DataSource = filesBindingSource;
            extendedGrid1.DefaultSettings = null;
            extendedGrid1.DefaultSettingsContextKey = null;
            extendedGrid1.DeferredCalculationsEnabled = false;
            extendedGrid1.Dock = DockStyle.Fill;
            extendedGrid1.GridSettingsChanged = false;
            extendedGrid1.GroupByRowContextMenuKey = null;
            extendedGrid1.HeaderContextMenuKey = null;
            extendedGrid1.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            extendedGrid1.Key = null;
            extendedGrid1.Location = new Point(0, 164);
            extendedGrid1.Margin = new Padding(0, 3, 3, 3);
            extendedGrid1.MultiSelect = true;
            extendedGrid1.Name = "extendedGrid1";
            extendedGrid1.NoDataPrompt = "Keine Daten vorhanden";
            extendedGrid1.OwnerWorkItem = null;
            extendedGrid1.PrintTorderelIcon = false;
            extendedGrid1.PrintFooter = false;
            extendedGrid1.PrintHeader = false;
            extendedGrid1.PrintOrientationLandscape = false;
            extendedGrid1.ResetColumnCaption = true;
            tableLayoutPanel1.SetRowSpan(extendedGrid1, 2);
            extendedGrid1.SelectedValue = null;
            extendedGrid1.SimpleSearchProvider = null;
            extendedGrid1.Size = new Size(321, 150);
            extendedGrid1.TabIndex = 2;
            extendedGrid1.UniversalLayoutGridSettings = null;
            extendedGrid1.UniversalLayoutGridSettingsContext = null;
            extendedGrid1.UseCalcManager = false;
            extendedGrid1.UseDefaultColors = true;
            extendedGrid1.ValueMember = null;
            // 
            // filesBindingSource
            // 
            filesBindingSource.DataMember = "Files";
            filesBindingSource.DataSource = eMailControllerBindingSource;
            // 
            // extendedLinkLabel2
            // 
            extendedLinkLabel2.HintContent = null;
            extendedLinkLabel2.Location = new Point(327, 183);
            extendedLinkLabel2.Name = "extendedLinkLabel2";
            extendedLinkLabel2.Size = new Size(109, 13);
            extendedLinkLabel2.TabIndex = 4;
            extendedLinkLabel2.TextContent = "Entfernen";
            extendedLinkLabel2.TextContentFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            extendedLinkLabel2.TextContentForeColor = Color.FromArgb(15, 15, 15);
            extendedLinkLabel2.TextContentHoverForeColor = Color.FromArgb(15, 15, 15);
            extendedLinkLabel2.UseDefaultImageContent = true;
            extendedLinkLabel2.LinkClicked += extendedLinkLabel2_LinkClicked;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button1.Image = Resources.FI_Auswahldialog_16x16;
            button1.Location = new Point(442, 19);
            button1.Name = "button1";
            button1.Size = new Size(23, 24);
            button1.TabIndex = 1;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // extendedLinkLabel1
            // 
            extendedLinkLabel1.DefaultImageType = DefaultImageType.Add;
            extendedLinkLabel1.HintContent = null;
            extendedLinkLabel1.Location = new Point(327, 164);
            extendedLinkLabel1.Name = "extendedLinkLabel1";
            extendedLinkLabel1.Size = new Size(108, 13);
            extendedLinkLabel1.TabIndex = 3;
            extendedLinkLabel1.TextContent = "Hinzufügen";
            extendedLinkLabel1.TextContentFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            extendedLinkLabel1.TextContentForeColor = Color.FromArgb(15, 15, 15);
            extendedLinkLabel1.TextContentHoverForeColor = Color.FromArgb(15, 15, 15);
            extendedLinkLabel1.UseDefaultImageContent = true;
            extendedLinkLabel1.LinkClicked += extendedLinkLabel1_LinkClicked;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // eMailControllerBindingSource
            // 
            eMailControllerBindingSource.DataSource = typeof(EMailController);
            // 
            // EmailView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "EmailView";
            Padding = new Padding(15);
            Size = new Size(498, 346);
            Load += EmailViewLoad;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)filesBindingSource).EndInit();
            ((ISupportInitialize)eMailControllerBindingSource).EndInit();
            ResumeLayout(false);
        }
    }

    public class File
    {
        [DisplayName("Dateiname")]
        public string Filename { get; set; }
    }
}
