namespace Torderel.SolvaVel.Presentation
{
  partial class ImportKostenstellenTextvorlagenView
  {
    private System.ComponentModel.IContainer components;

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportKostenstellenTextvorlagenView));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.chkWriteBack = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.importTextvorlagenKostenstelleControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.chkOverwrite = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
      this.ext2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.txtKontenplanBis = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtKontenplanVon = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.extendedOptionSet2 = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
      this.kontenBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ext1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.labelNoOpenWorkbook = new System.Windows.Forms.Label();
      this.tabExcel = new System.Windows.Forms.TableLayoutPanel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.txtRowStart = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtKost2 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtKost1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtWarenart = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtText = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtGegenkonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.txtSpalteKonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.cobSheets = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
      this.cobWorkbooks = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
      this.openWorkbooksBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.ext0 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.button4 = new System.Windows.Forms.Button();
      this.txtFilepath = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
      this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
      this.extendedOptionSet1 = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btCancel = new System.Windows.Forms.Button();
      this.btImport = new System.Windows.Forms.Button();
      this.helpButton1 = new Torderel.Framework.Windows.Controls.HelpButton();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.extendedGroupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importTextvorlagenKostenstelleControllerBindingSource)).BeginInit();
      this.ext2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.kontenBindingSource)).BeginInit();
      this.ext1.SuspendLayout();
      this.tabExcel.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.openWorkbooksBindingSource)).BeginInit();
      this.ext0.SuspendLayout();
      this.extendedGroupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 5;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 1);
      this.tableLayoutPanel1.Controls.Add(this.helpButton1, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(474, 596);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.AutoSize = true;
      this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.extendedGroupBox2, 0, 4);
      this.tableLayoutPanel2.Controls.Add(this.ext2, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.ext1, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.ext0, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.extendedGroupBox1, 0, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 6;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 68F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(474, 570);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // extendedGroupBox2
      // 
      this.extendedGroupBox2.Controls.Add(this.chkWriteBack);
      this.extendedGroupBox2.Controls.Add(this.chkOverwrite);
      this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedGroupBox2.Location = new System.Drawing.Point(3, 477);
      this.extendedGroupBox2.Name = "extendedGroupBox2";
      this.extendedGroupBox2.Size = new System.Drawing.Size(468, 62);
      this.extendedGroupBox2.TabIndex = 4;
      this.extendedGroupBox2.Text = "Einstellungen";
      // 
      // chkWriteBack
      // 
      this.chkWriteBack.AutoSize = true;
      this.chkWriteBack.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.importTextvorlagenKostenstelleControllerBindingSource, "WriteColumnsBack", true));
      this.chkWriteBack.Location = new System.Drawing.Point(0, 43);
      this.chkWriteBack.Name = "chkWriteBack";
      this.chkWriteBack.Size = new System.Drawing.Size(196, 17);
      this.chkWriteBack.TabIndex = 1;
      this.chkWriteBack.Text = "Spaltenzuordnung zurück schreiben";
      this.chkWriteBack.UseVisualStyleBackColor = true;
      // 
      // importTextvorlagenKostenstelleControllerBindingSource
      // 
      this.importTextvorlagenKostenstelleControllerBindingSource.DataSource = typeof(ImportTextvorlagenKostenstelleController);
      // 
      // chkOverwrite
      // 
      this.chkOverwrite.AutoSize = true;
      this.chkOverwrite.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.importTextvorlagenKostenstelleControllerBindingSource, "Overwrite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chkOverwrite.Location = new System.Drawing.Point(0, 19);
      this.chkOverwrite.Name = "chkOverwrite";
      this.chkOverwrite.Size = new System.Drawing.Size(288, 17);
      this.chkOverwrite.TabIndex = 0;
      this.chkOverwrite.Text = "Bereits vorhandene Daten im Zielbereich überschreiben";
      this.chkOverwrite.UseVisualStyleBackColor = true;
      // 
      // ext2
      // 
      this.ext2.Controls.Add(this.txtKontenplanBis);
      this.ext2.Controls.Add(this.txtKontenplanVon);
      this.ext2.Controls.Add(this.extendedOptionSet2);
      this.ext2.Location = new System.Drawing.Point(3, 343);
      this.ext2.Name = "ext2";
      this.ext2.Size = new System.Drawing.Size(468, 128);
      this.ext2.TabIndex = 3;
      this.ext2.Text = "Kontenbereich";
      this.ext2.Visible = false;
      // 
      // txtKontenplanBis
      // 
      this.txtKontenplanBis.Caption = "Konto bis:";
      this.txtKontenplanBis.CaptionWidth = 46;
      this.txtKontenplanBis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "KontenplanBis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtKontenplanBis.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Kontonummer;
      this.txtKontenplanBis.FormatString = "#####";
      this.txtKontenplanBis.InputMask = "#####";
      this.txtKontenplanBis.Location = new System.Drawing.Point(105, 87);
      this.txtKontenplanBis.Name = "txtKontenplanBis";
      this.txtKontenplanBis.Size = new System.Drawing.Size(92, 40);
      this.txtKontenplanBis.TabIndex = 1;
      this.txtKontenplanBis.Validating += new System.ComponentModel.CancelEventHandler(this.txtKontenplanBis_Validating);
      // 
      // txtKontenplanVon
      // 
      this.txtKontenplanVon.Caption = "Konto von:";
      this.txtKontenplanVon.CaptionWidth = 46;
      this.txtKontenplanVon.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "KontenplanVon", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtKontenplanVon.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Kontonummer;
      this.txtKontenplanVon.FormatString = "#####";
      this.txtKontenplanVon.InputMask = "#####";
      this.txtKontenplanVon.Location = new System.Drawing.Point(0, 87);
      this.txtKontenplanVon.Name = "txtKontenplanVon";
      this.txtKontenplanVon.Size = new System.Drawing.Size(92, 40);
      this.txtKontenplanVon.TabIndex = 0;
      this.txtKontenplanVon.Validating += new System.ComponentModel.CancelEventHandler(this.txtKontenplanVon_Validating);
      // 
      // extendedOptionSet2
      // 
      this.extendedOptionSet2.AutoSetCaption = false;
      this.extendedOptionSet2.DataSource = this.kontenBindingSource;
      this.extendedOptionSet2.DisplayMember = "Name";
      this.extendedOptionSet2.Location = new System.Drawing.Point(0, 15);
      this.extendedOptionSet2.Name = "extendedOptionSet2";
      this.extendedOptionSet2.Size = new System.Drawing.Size(167, 65);
      this.extendedOptionSet2.TabIndex = 0;
      this.extendedOptionSet2.ValueMember = "Typ";
      // 
      // kontenBindingSource
      // 
      this.kontenBindingSource.DataMember = "Konten";
      this.kontenBindingSource.DataSource = this.importTextvorlagenKostenstelleControllerBindingSource;
      // 
      // ext1
      // 
      this.ext1.Controls.Add(this.labelNoOpenWorkbook);
      this.ext1.Controls.Add(this.tabExcel);
      this.ext1.Location = new System.Drawing.Point(3, 155);
      this.ext1.Name = "ext1";
      this.ext1.Size = new System.Drawing.Size(468, 182);
      this.ext1.TabIndex = 2;
      this.ext1.Text = "Excel-Arbeitsmappe";
      this.ext1.Visible = false;
      // 
      // labelNoOpenWorkbook
      // 
      this.labelNoOpenWorkbook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.labelNoOpenWorkbook.AutoSize = true;
      this.labelNoOpenWorkbook.Location = new System.Drawing.Point(0, 13);
      this.labelNoOpenWorkbook.Margin = new System.Windows.Forms.Padding(3, 50, 3, 0);
      this.labelNoOpenWorkbook.Name = "labelNoOpenWorkbook";
      this.labelNoOpenWorkbook.Size = new System.Drawing.Size(331, 26);
      this.labelNoOpenWorkbook.TabIndex = 1;
      this.labelNoOpenWorkbook.Text = "Es sind keine Arbeitsmappen für einen Import geöffnet. \r\nÖffnen Sie eine Arbeitsmappe und führen den Vorgang erneut durch.";
      this.labelNoOpenWorkbook.Visible = false;
      // 
      // tabExcel
      // 
      this.tabExcel.AutoSize = true;
      this.tabExcel.ColumnCount = 6;
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tabExcel.Controls.Add(this.panel2, 0, 3);
      this.tabExcel.Controls.Add(this.txtKost2, 5, 2);
      this.tabExcel.Controls.Add(this.txtKost1, 4, 2);
      this.tabExcel.Controls.Add(this.txtWarenart, 3, 2);
      this.tabExcel.Controls.Add(this.txtText, 2, 2);
      this.tabExcel.Controls.Add(this.txtGegenkonto, 1, 2);
      this.tabExcel.Controls.Add(this.txtSpalteKonto, 0, 2);
      this.tabExcel.Controls.Add(this.cobSheets, 1, 0);
      this.tabExcel.Controls.Add(this.cobWorkbooks, 0, 0);
      this.tabExcel.Controls.Add(this.label1, 0, 1);
      this.tabExcel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabExcel.Location = new System.Drawing.Point(0, 13);
      this.tabExcel.Name = "tabExcel";
      this.tabExcel.RowCount = 5;
      this.tabExcel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tabExcel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tabExcel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tabExcel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tabExcel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tabExcel.Size = new System.Drawing.Size(468, 169);
      this.tabExcel.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.AutoSize = true;
      this.tabExcel.SetColumnSpan(this.panel2, 6);
      this.panel2.Controls.Add(this.label2);
      this.panel2.Controls.Add(this.txtRowStart);
      this.panel2.Location = new System.Drawing.Point(0, 109);
      this.panel2.Margin = new System.Windows.Forms.Padding(0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(125, 49);
      this.panel2.TabIndex = 8;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 10);
      this.label2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 5);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(125, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Import beginnt ab Spalte:";
      // 
      // txtRowStart
      // 
      this.txtRowStart.AutoSetCaption = false;
      this.txtRowStart.Caption = "";
      this.txtRowStart.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
      this.txtRowStart.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "ImportFirstRow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtRowStart.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtRowStart.FormatString = "####0";
      this.txtRowStart.InputMask = "######";
      this.txtRowStart.Location = new System.Drawing.Point(2, 27);
      this.txtRowStart.Margin = new System.Windows.Forms.Padding(0, 10, 5, 0);
      this.txtRowStart.Name = "txtRowStart";
      this.txtRowStart.Size = new System.Drawing.Size(72, 22);
      this.txtRowStart.TabIndex = 0;
      this.txtRowStart.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRowStartValidating);
      // 
      // txtKost2
      // 
      this.txtKost2.AutoSetCaption = false;
      this.txtKost2.Caption = "Kost2:";
      this.txtKost2.CaptionWidth = 46;
      this.txtKost2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKost2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtKost2.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKost2Enabled", true));
      this.txtKost2.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtKost2.FormatString = "####0";
      this.txtKost2.InputMask = "######";
      this.txtKost2.Location = new System.Drawing.Point(385, 69);
      this.txtKost2.Margin = new System.Windows.Forms.Padding(0);
      this.txtKost2.Name = "txtKost2";
      this.txtKost2.Size = new System.Drawing.Size(72, 40);
      this.txtKost2.TabIndex = 7;
      this.txtKost2.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // txtKost1
      // 
      this.txtKost1.AutoSetCaption = false;
      this.txtKost1.Caption = "Kost1:";
      this.txtKost1.CaptionWidth = 46;
      this.txtKost1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKost1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtKost1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKost1Enabled", true));
      this.txtKost1.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtKost1.FormatString = "####0";
      this.txtKost1.InputMask = "######";
      this.txtKost1.Location = new System.Drawing.Point(308, 69);
      this.txtKost1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.txtKost1.Name = "txtKost1";
      this.txtKost1.Size = new System.Drawing.Size(72, 40);
      this.txtKost1.TabIndex = 6;
      this.txtKost1.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // txtWarenart
      // 
      this.txtWarenart.AutoSetCaption = false;
      this.txtWarenart.Caption = "Warenart:";
      this.txtWarenart.CaptionWidth = 46;
      this.txtWarenart.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteWarenart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtWarenart.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteWarenartEnabled", true));
      this.txtWarenart.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtWarenart.FormatString = "####0";
      this.txtWarenart.InputMask = "######";
      this.txtWarenart.Location = new System.Drawing.Point(231, 69);
      this.txtWarenart.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.txtWarenart.Name = "txtWarenart";
      this.txtWarenart.Size = new System.Drawing.Size(72, 40);
      this.txtWarenart.TabIndex = 5;
      this.txtWarenart.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // txtText
      // 
      this.txtText.AutoSetCaption = false;
      this.txtText.Caption = "Bezeichnung:";
      this.txtText.CaptionWidth = 46;
      this.txtText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtText.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteTextEnabled", true));
      this.txtText.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtText.FormatString = "####0";
      this.txtText.InputMask = "######";
      this.txtText.Location = new System.Drawing.Point(154, 69);
      this.txtText.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.txtText.Name = "txtText";
      this.txtText.Size = new System.Drawing.Size(72, 40);
      this.txtText.TabIndex = 4;
      this.txtText.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // txtGegenkonto
      // 
      this.txtGegenkonto.AutoSetCaption = false;
      this.txtGegenkonto.Caption = "Gegenkonto:";
      this.txtGegenkonto.CaptionWidth = 46;
      this.txtGegenkonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteGegenkonto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtGegenkonto.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteGegenkontoEnabled", true));
      this.txtGegenkonto.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtGegenkonto.FormatString = "####0";
      this.txtGegenkonto.InputMask = "######";
      this.txtGegenkonto.Location = new System.Drawing.Point(77, 69);
      this.txtGegenkonto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.txtGegenkonto.Name = "txtGegenkonto";
      this.txtGegenkonto.Size = new System.Drawing.Size(72, 40);
      this.txtGegenkonto.TabIndex = 3;
      this.txtGegenkonto.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // txtSpalteKonto
      // 
      this.txtSpalteKonto.AutoSetCaption = false;
      this.txtSpalteKonto.Caption = "Konto:";
      this.txtSpalteKonto.CaptionWidth = 38;
      this.txtSpalteKonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKonto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtSpalteKonto.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.importTextvorlagenKostenstelleControllerBindingSource, "SpalteKontoEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtSpalteKonto.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Standard;
      this.txtSpalteKonto.FormatString = "####0";
      this.txtSpalteKonto.InputMask = "######";
      this.txtSpalteKonto.Location = new System.Drawing.Point(0, 69);
      this.txtSpalteKonto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.txtSpalteKonto.Name = "txtSpalteKonto";
      this.txtSpalteKonto.Size = new System.Drawing.Size(72, 40);
      this.txtSpalteKonto.TabIndex = 2;
      this.txtSpalteKonto.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSpalteKontoValidating);
      // 
      // cobSheets
      // 
      this.cobSheets.Caption = "Tabellenblatt:";
      this.cobSheets.CaptionWidth = 46;
      this.tabExcel.SetColumnSpan(this.cobSheets, 3);
      this.cobSheets.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cobSheets.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this.cobSheets.Location = new System.Drawing.Point(231, 5);
      this.cobSheets.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.cobSheets.Name = "cobSheets";
      this.cobSheets.Size = new System.Drawing.Size(237, 41);
      this.cobSheets.TabIndex = 1;
      this.cobSheets.SelectedItemChanged += new System.EventHandler(this.CobSheetsSelectedItemChanged);
      // 
      // cobWorkbooks
      // 
      this.cobWorkbooks.AttachConversionHandlers = false;
      this.cobWorkbooks.AutoSetCaption = false;
      this.cobWorkbooks.AutoSetDEEnumData = false;
      this.cobWorkbooks.AutoSetFormatString = false;
      this.cobWorkbooks.Caption = "Arbeitsmappe:";
      this.cobWorkbooks.CaptionWidth = 46;
      this.tabExcel.SetColumnSpan(this.cobWorkbooks, 3);
      this.cobWorkbooks.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.importTextvorlagenKostenstelleControllerBindingSource, "SelectedWorkbooksExcelInstance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.cobWorkbooks.DataSource = this.openWorkbooksBindingSource;
      this.cobWorkbooks.DisplayMember = "Name";
      this.cobWorkbooks.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cobWorkbooks.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this.cobWorkbooks.Location = new System.Drawing.Point(0, 5);
      this.cobWorkbooks.Margin = new System.Windows.Forms.Padding(0, 5, 5, 0);
      this.cobWorkbooks.Name = "cobWorkbooks";
      this.cobWorkbooks.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.NullValueText;
      this.cobWorkbooks.NullValueText = "<Keine Arbeitsmappen>";
      this.cobWorkbooks.Size = new System.Drawing.Size(226, 41);
      this.cobWorkbooks.TabIndex = 0;
      this.cobWorkbooks.SelectedItemChanged += new System.EventHandler(this.CobWorkbooksSelectedItemChanged);
      // 
      // openWorkbooksBindingSource
      // 
      this.openWorkbooksBindingSource.DataMember = "OpenWorkbooks";
      this.openWorkbooksBindingSource.DataSource = this.importTextvorlagenKostenstelleControllerBindingSource;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.tabExcel.SetColumnSpan(this.label1, 6);
      this.label1.Location = new System.Drawing.Point(0, 51);
      this.label1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(96, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Spaltenzuordnung:";
      // 
      // ext0
      // 
      this.ext0.Controls.Add(this.button4);
      this.ext0.Controls.Add(this.txtFilepath);
      this.ext0.Location = new System.Drawing.Point(3, 90);
      this.ext0.Name = "ext0";
      this.ext0.Size = new System.Drawing.Size(468, 59);
      this.ext0.TabIndex = 1;
      this.ext0.Text = "Importdatei";
      this.ext0.Visible = false;
      // 
      // button4
      // 
      this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
      this.button4.Location = new System.Drawing.Point(439, 26);
      this.button4.Margin = new System.Windows.Forms.Padding(0);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(24, 23);
      this.button4.TabIndex = 1;
      this.button4.UseVisualStyleBackColor = true;
      this.button4.Click += new System.EventHandler(this.BtBrowseClick);
      // 
      // txtFilepath
      // 
      this.txtFilepath.AutoSetCaption = false;
      this.txtFilepath.Caption = "Exportdatei:";
      this.txtFilepath.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
      this.txtFilepath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importTextvorlagenKostenstelleControllerBindingSource, "Filename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtFilepath.Location = new System.Drawing.Point(0, 26);
      this.txtFilepath.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
      this.txtFilepath.Name = "txtFilepath";
      this.txtFilepath.Size = new System.Drawing.Size(424, 22);
      this.txtFilepath.TabIndex = 0;
      this.txtFilepath.Validating += new System.ComponentModel.CancelEventHandler(this.TxtFilepathValidating);
      this.txtFilepath.Validated += new System.EventHandler(this.TxtFilepathValidated);
      // 
      // extendedGroupBox1
      // 
      this.extendedGroupBox1.AutoSize = true;
      this.extendedGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.extendedGroupBox1.Controls.Add(this.extendedOptionSet1);
      this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedGroupBox1.Location = new System.Drawing.Point(3, 3);
      this.extendedGroupBox1.Name = "extendedGroupBox1";
      this.extendedGroupBox1.Size = new System.Drawing.Size(468, 81);
      this.extendedGroupBox1.TabIndex = 0;
      this.extendedGroupBox1.Text = "Importquelle";
      // 
      // extendedOptionSet1
      // 
      this.extendedOptionSet1.AutoSetCaption = false;
      this.extendedOptionSet1.Caption = "Wählen Sie die Importquelle aus:";
      this.extendedOptionSet1.Location = new System.Drawing.Point(0, 16);
      this.extendedOptionSet1.Name = "extendedOptionSet1";
      this.extendedOptionSet1.Size = new System.Drawing.Size(468, 62);
      this.extendedOptionSet1.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.panel1.AutoSize = true;
      this.panel1.Controls.Add(this.btCancel);
      this.panel1.Controls.Add(this.btImport);
      this.panel1.Location = new System.Drawing.Point(306, 570);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(168, 26);
      this.panel1.TabIndex = 2;
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(85, 0);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(80, 23);
      this.btCancel.TabIndex = 1;
      this.btCancel.Text = "Abbrechen";
      this.btCancel.UseVisualStyleBackColor = true;
      this.btCancel.Click += new System.EventHandler(this.BtCancelClick);
      // 
      // btImport
      // 
      this.btImport.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btImport.Location = new System.Drawing.Point(0, 0);
      this.btImport.Name = "btImport";
      this.btImport.Size = new System.Drawing.Size(80, 23);
      this.btImport.TabIndex = 0;
      this.btImport.Text = "Importieren";
      this.btImport.UseVisualStyleBackColor = true;
      this.btImport.Click += new System.EventHandler(this.BtImportClick);
      // 
      // helpButton1
      // 
      this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.helpButton1.BackColor = System.Drawing.Color.Transparent;
      this.helpButton1.HelpManager = null;
      this.helpButton1.Image = ((System.Drawing.Image)(resources.GetObject("helpButton1.Image")));
      this.helpButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.helpButton1.Location = new System.Drawing.Point(0, 573);
      this.helpButton1.Margin = new System.Windows.Forms.Padding(0);
      this.helpButton1.Name = "helpButton1";
      this.helpButton1.Size = new System.Drawing.Size(24, 23);
      this.helpButton1.TabIndex = 1;
      this.helpButton1.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.helpButton1.UseVisualStyleBackColor = false;
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // errorProvider1
      // 
      this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProvider1.ContainerControl = this;
      this.errorProvider1.RightToLeft = true;
      // 
      // ImportKostenstellenTextvorlagenView
      // 
      this.AcceptButton = this.btImport;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.FromArgb(243, 242, 239);
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(504, 626);
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportKostenstellenTextvorlagenView";
      this.Padding = new System.Windows.Forms.Padding(15);
      this.ShowIcon = false;
      this.Text = "Import Textvorlagen";
      this.Load += new System.EventHandler(this.ImportKostenstellenTextvorlagenViewLoad);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.extendedGroupBox2.ResumeLayout(false);
      this.extendedGroupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.importTextvorlagenKostenstelleControllerBindingSource)).EndInit();
      this.ext2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.kontenBindingSource)).EndInit();
      this.ext1.ResumeLayout(false);
      this.ext1.PerformLayout();
      this.tabExcel.ResumeLayout(false);
      this.tabExcel.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.openWorkbooksBindingSource)).EndInit();
      this.ext0.ResumeLayout(false);
      this.extendedGroupBox1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
    private Torderel.Framework.Windows.Controls.ExtendedOptionSet extendedOptionSet1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btImport;
    private Torderel.Framework.Windows.Controls.ExtendedGroupBox ext2;
    private Torderel.Framework.Windows.Controls.ExtendedGroupBox ext1;
    private Torderel.Framework.Windows.Controls.ExtendedGroupBox ext0;
    private System.Windows.Forms.Button button4;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtFilepath;
    private System.Windows.Forms.TableLayoutPanel tabExcel;
    private Torderel.Framework.Windows.Controls.ExtendedComboBox cobSheets;
    private Torderel.Framework.Windows.Controls.ExtendedComboBox cobWorkbooks;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKost2;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKost1;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtWarenart;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtText;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtGegenkonto;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSpalteKonto;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label label2;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtRowStart;
    private System.Windows.Forms.BindingSource importTextvorlagenKostenstelleControllerBindingSource;
    private System.Windows.Forms.BindingSource openWorkbooksBindingSource;
    private Torderel.Framework.Windows.Controls.ExtendedOptionSet extendedOptionSet2;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKontenplanBis;
    private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKontenplanVon;
    private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
    private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkWriteBack;
    private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkOverwrite;
    private Torderel.Framework.Windows.Controls.HelpButton helpButton1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.BindingSource kontenBindingSource;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.Label labelNoOpenWorkbook;
  }
}
