namespace Torderel.SolvaVel.Presentation
{
    partial class ExportKostenstelleTextvorlagenView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportKostenstelleTextvorlagenView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.extendedTextBox1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.exportKostenstellenTextvorlagenControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.extendedComboBox1 = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.helpButton1 = new Torderel.Framework.Windows.Controls.HelpButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportKostenstellenTextvorlagenControllerBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.extendedTextBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.extendedComboBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.button1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.helpButton1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(427, 159);
            this.tableLayoutPanel1.TabIndex = 0;
            // extendedTextBox1
            this.extendedTextBox1.AutoSetCaption = false;
            this.extendedTextBox1.Caption = "Exportdatei:";
            this.extendedTextBox1.CaptionWidth = 46;
            this.tableLayoutPanel1.SetColumnSpan(this.extendedTextBox1, 3);
            this.extendedTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportKostenstellenTextvorlagenControllerBindingSource, "Filename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extendedTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTextBox1.Location = new System.Drawing.Point(0, 51);
            this.extendedTextBox1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.extendedTextBox1.Name = "extendedTextBox1";
            this.extendedTextBox1.Size = new System.Drawing.Size(398, 40);
            this.extendedTextBox1.TabIndex = 1;
            // exportKostenstellenTextvorlagenControllerBindingSource
            this.exportKostenstellenTextvorlagenControllerBindingSource.DataSource = typeof(ExportKostenstellenTextvorlagenController);
            // extendedComboBox1
            this.extendedComboBox1.AutoSetCaption = false;
            this.extendedComboBox1.Caption = "Exportziel:";
            this.extendedComboBox1.CaptionWidth = 46;
            this.tableLayoutPanel1.SetColumnSpan(this.extendedComboBox1, 3);
            this.extendedComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedComboBox1.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.extendedComboBox1.Location = new System.Drawing.Point(0, 0);
            this.extendedComboBox1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 10);
            this.extendedComboBox1.Name = "extendedComboBox1";
            this.extendedComboBox1.Size = new System.Drawing.Size(398, 41);
            this.extendedComboBox1.TabIndex = 0;
            this.extendedComboBox1.SelectedItemChanged += new System.EventHandler(this.ExportzielSelectedItemChanged);
            // panel1
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.btExport);
            this.panel1.Location = new System.Drawing.Point(262, 133);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(165, 26);
            this.panel1.TabIndex = 4;
            // button4
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(85, 0);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 23);
            this.button4.TabIndex = 1;
            this.button4.Text = "Abbrechen";
            this.button4.UseVisualStyleBackColor = true;
            // btExport
            this.btExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btExport.Location = new System.Drawing.Point(0, 0);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(80, 23);
            this.btExport.TabIndex = 0;
            this.btExport.Text = "Exportieren";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.BtExportClick);
            // button1
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(403, 68);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 23);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ExportClick);
            // helpButton1
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.HelpManager = null;
            this.helpButton1.Image = ((System.Drawing.Image)(resources.GetObject("helpButton1.Image")));
            this.helpButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.helpButton1.Location = new System.Drawing.Point(0, 136);
            this.helpButton1.Margin = new System.Windows.Forms.Padding(0);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(24, 23);
            this.helpButton1.TabIndex = 3;
            this.helpButton1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.helpButton1.UseVisualStyleBackColor = false;
            // openFileDialog1
            this.openFileDialog1.FileName = "openFileDialog1";
            // ExportKostenstelleTextvorlagenView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(457, 189);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(473, 182);
            this.Name = "ExportKostenstelleTextvorlagenView";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.ShowIcon = false;
            this.Text = "Textvorlagen exportieren";
            this.Load += new System.EventHandler(this.ExportKostenstelleTextvorlagenViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportKostenstellenTextvorlagenControllerBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox1;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox extendedComboBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btExport;
        private Torderel.Framework.Windows.Controls.HelpButton helpButton1;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
        private System.Windows.Forms.BindingSource exportKostenstellenTextvorlagenControllerBindingSource;
    }
}
