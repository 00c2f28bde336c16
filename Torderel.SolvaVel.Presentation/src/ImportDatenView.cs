/*
 * A fixed-size dialog that collects import settings and hands them to an ImportDatenController,
 * which holds all shared state. On Load the controller is initialised and the controls are bound
 * to it. The source option set is then filled, and choosing a source shows either the file group
 * box or the Excel group box. The Excel box offers workbook, sheet, row and column. The browse
 * button and the path text box feed and check the controller's Filename. The Import button
 * validates the active source with Check and only then calls WriteBack and closes.
 */
namespace Torderel.SolvaVel.Presentation {
	using System;
	using System.Windows.Forms;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.ObjectBuilder;
	using Torderel.Framework.PresentationModel.SmartParts;
	using Torderel.SolvaVel.Interface;

	/// <summary />
	[SmartPart("ImportDatenView")]
	public sealed class ImportDatenView : Form {

		/// <summary>
		/// Owns the binding sources and the error provider created with it, so Dispose releases
		/// them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
		private Torderel.Framework.Windows.Controls.ExtendedOptionSet extendedOptionSet1;
		private Panel panel1;
		private Button btCancel;
		private Button btImport;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox ext1;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox ext0;
		private Button button4;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox txtFilepath;
		private TableLayoutPanel tabExcel;
		private Torderel.Framework.Windows.Controls.ExtendedComboBox cobSheets;
		private Torderel.Framework.Windows.Controls.ExtendedComboBox cobWorkbooks;
		private Label label1;
		private BindingSource importTextvorlagenKostenstelleControllerBindingSource;
		private BindingSource openWorkbooksBindingSource;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkOverwrite;
		private Torderel.Framework.Windows.Controls.HelpButton helpButton1;
		private OpenFileDialog openFileDialog1;
		private ErrorProvider errorProvider1;
		private Label labelNoOpenWorkbook;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox2;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox1;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox extendedCheckBox1;
		private BindingSource openWorkbooksBindingSource1;

		/// <summary />
		public ImportDatenView() {
			// Controller is not touched here; it is first used in the Load handler, so it must be
			// set before the form loads.
			InitializeComponent();
		}

		/// <summary />
		[CreateNew]
		[UsedImplicitly]
		public ImportDatenController Controller { get; set; }

		/// <summary />
		private void CobSheetsSelectedItemChanged(object sender, EventArgs e) {
			// The as cast yields null for anything that is not a WorkbookSheet, and the controller
			// then receives null as the sheet.
			var selectedSheet = cobSheets.SelectedItem as WorkbookSheet;
			Controller.SelectedSheet = selectedSheet;
		}

		/// <summary />
		private void CobWorkbooksSelectedItemChanged(object sender, EventArgs e) {
			var selectedWorkbook = cobWorkbooks.SelectedItem as WorkbooksExcelInstance;
			Controller.SelectedWorkbooksExcelInstance = selectedWorkbook;
			if (selectedWorkbook != null) {
				// A null selection leaves the previous sheet list in place.
				cobSheets.DataSource = selectedWorkbook.Sheets;
			}
		}

		/// <summary />
		private void ExtendedOptionSet1SelectedItemChanged(object sender, EventArgs e) {
			var type = (ImportSourceKostenstellenTextvorlagenTyp) extendedOptionSet1.SelectedValue;
			Controller.SelectedSource = type;
			// Both group boxes follow the controller's flags; if neither flag is set, neither box
			// is shown.
			ext0.Visible = Controller.FileImport;
			ext1.Visible = Controller.ExcelImport;
			// The tabExcel.Visible test makes the swap to the "no open workbook" label happen
			// once; later source changes leave it as it is.
			if (Controller.ExcelImport && Controller.OpenWorkbooks.Count == 0 && tabExcel.Visible) {
				tabExcel.Visible = false;
				labelNoOpenWorkbook.Visible = true;
			}
		}

		/// <summary />
		private void ImportKostenstellenTextvorlagenViewLoad(object sender, EventArgs e) {
			// Init runs before ListSources and OpenWorkbooks are read below, so those lists must
			// be ready once it returns.
			Controller.Init();
			BringToFront();

			// The binding source must point at the controller before the option set fires, since
			// the bound check boxes and text boxes read from it.
			importTextvorlagenKostenstelleControllerBindingSource.DataSource = Controller;
			openWorkbooksBindingSource.DataSource = Controller.OpenWorkbooks;
			
			// The handler is attached only after Controller.Init, so setting SelectedIndex below
			// already runs it once and shows the group box for the first source.
			extendedOptionSet1.SelectedItemChanged += ExtendedOptionSet1SelectedItemChanged;
			extendedOptionSet1.DataSource = Controller.ListSources;
			extendedOptionSet1.DisplayMember = "Text";
			// ValueMember makes SelectedValue return each entry's ImportTyp, which the option
			// handler casts to the source type.
			extendedOptionSet1.ValueMember = "ImportTyp";
			if (Controller.ListSources.Count > 0) {
				// With an empty source list no index is set here, so the handler is not run from
				// this point and both group boxes keep their hidden state.
				extendedOptionSet1.SelectedIndex = 0;
			}

			// The null-conditional makes a null OpenWorkbooks compare as false, so the sheet list
			// stays empty instead of throwing.
			if (Controller.OpenWorkbooks?.Count > 0) {
				cobSheets.DataSource = Controller.OpenWorkbooks[0].Sheets;
				// The sheet combo's DisplayMember is set only on this path, so sheets are listed
				// by their Name.
				cobSheets.DisplayMember = "Name";
			}

			// Runs the file check once on load; its result is not used here.
			Controller.CheckFileExport();
		}

		/// <summary />
		private void BtImportClick(object sender, EventArgs e) {
			if (!Check()) {
				// DialogResult.None keeps the form open: btImport carries DialogResult.OK, so
				// without this reset a failed check would still close the dialog with OK.
				DialogResult = DialogResult.None;
				return;
			}
			// WriteBack runs only after Check passes; the form then closes with the OK result
			// taken from btImport.
			Controller.WriteBack();
			Close();
		}

		/// <summary>
		/// Only the active source is checked. If neither FileImport nor ExcelImport is set, it
		/// returns true. Example: an Excel import with Zeile 3 and Spalte 0 shows KB10026 and
		/// returns false.
		/// </summary>
		private bool Check() {
			if (Controller.FileImport) {
				if (! Controller.CheckFileExport()) {
					Controller.MessageManager.Show(Controller.WorkItem,"KB10020", Controller.Filename);
					return false;
				}
			}
			else if(Controller.ExcelImport) {
				// Row and column are bound as numbers; zero means the user left a field empty or
				// entered 0, so the start cell is undefined.
				if (Controller.Spalte == 0 || Controller.Zeile == 0) {
					Controller.MessageManager.Show(Controller.WorkItem, "KB10026");
					return false;
				}

				// With no workbook chosen in the combo, the first open workbook counts as the
				// choice; the check fails only when none is selected and none is open.
				if ((Controller.SelectedWorkbooksExcelInstance ?? (Controller.OpenWorkbooks.Count > 0 ? Controller.OpenWorkbooks[0] : null)) == null) {
					Controller.MessageManager.Show(Controller.WorkItem, "KB10086");
					return false;
				}
			}
			return true;
		}

		/// <summary />
		private void BtBrowseClick(object sender, EventArgs e) {

			
			// The else branch handles a blank name, so a blank or whitespace name never reaches
			// the FileInfo constructor.
			if (!string.IsNullOrWhiteSpace(Controller.Filename)) {
				// Wenn ein Pfad hinterlegt ist, diesen verwenden
				var file = new System.IO.FileInfo(Controller.Filename);
				// The file name is preset only when FilenameWithoutPath names an existing
				// directory; otherwise it is cleared so the dialog does not show a stale name.
				if (System.IO.Directory.Exists(Controller.FilenameWithoutPath)) {
					openFileDialog1.FileName = Controller.FilenameWithoutPath;
				}
				else {
					openFileDialog1.FileName = "";
				}
				// The dialog starts in the folder of the stored path, whether or not a file name
				// was preset.
				openFileDialog1.InitialDirectory = file.DirectoryName;
			}
			else {
				openFileDialog1.FileName = "";
				openFileDialog1.InitialDirectory = Controller.StandardPath;
			}
			openFileDialog1.Filter = "Textdateien (*.csv; *.txt)|*.csv;*.txt";
			// With the filter and CheckFileExists, the dialog only returns .csv or .txt files that
			// exist.
			openFileDialog1.CheckFileExists = true;
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK) {
				// Filename changes only on OK; cancelling the dialog keeps the previous value.
				Controller.Filename = openFileDialog1.FileName;
			}
		}

		/// <summary />
		private void BtCancelClick(object sender, EventArgs e) {
			// btCancel is also the form's CancelButton, so Escape reaches this handler too, and
			// the form closes with Cancel.
			Close();
		}

		private void TxtFilepathValidating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Shows the error beside the text box only; focus may still leave, because e.Cancel is
			// never set.
			errorProvider1.SetError(txtFilepath, Controller.CheckFileExport() ? "" : "Datei existiert nicht.");
		}

		/// <summary />
		protected override void Dispose(bool disposing) {
			// Releases the components container and what it owns before the base form disposes its
			// controls.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the controller binding source's DataSource to the controller type, so bindings
		/// resolve property names before Load assigns the real instance. The workbook combo reads
		/// OpenWorkbooks through openWorkbooksBindingSource1. Every event handler is attached here
		/// except the option set's, which Load attaches.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDatenView));
			tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel2 = new TableLayoutPanel();
			extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			extendedCheckBox1 = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			importTextvorlagenKostenstelleControllerBindingSource = new BindingSource(components);
			chkOverwrite = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			ext1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			labelNoOpenWorkbook = new Label();
			tabExcel = new TableLayoutPanel();
			extendedTextBox2 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			extendedTextBox1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			cobSheets = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
			cobWorkbooks = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
			openWorkbooksBindingSource = new BindingSource(components);
			label1 = new Label();
			ext0 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			button4 = new Button();
			txtFilepath = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			extendedOptionSet1 = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
			panel1 = new Panel();
			btCancel = new Button();
			btImport = new Button();
			helpButton1 = new Torderel.Framework.Windows.Controls.HelpButton();
			openFileDialog1 = new OpenFileDialog();
			errorProvider1 = new ErrorProvider(components);
			openWorkbooksBindingSource1 = new BindingSource(components);
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			extendedGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) importTextvorlagenKostenstelleControllerBindingSource).BeginInit();
			ext1.SuspendLayout();
			tabExcel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) openWorkbooksBindingSource).BeginInit();
			ext0.SuspendLayout();
			extendedGroupBox1.SuspendLayout();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) errorProvider1).BeginInit();
			((System.ComponentModel.ISupportInitialize) openWorkbooksBindingSource1).BeginInit();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.AutoSize = true;
			tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanel1.ColumnCount = 5;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
			tableLayoutPanel1.Controls.Add(panel1, 2, 1);
			tableLayoutPanel1.Controls.Add(helpButton1, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
			tableLayoutPanel1.Margin = new Padding(0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.Size = new System.Drawing.Size(474, 446);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.AutoSize = true;
			tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanel2.ColumnCount = 1;
			tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 3);
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Controls.Add(extendedGroupBox2, 0, 4);
			tableLayoutPanel2.Controls.Add(ext1, 0, 2);
			tableLayoutPanel2.Controls.Add(ext0, 0, 1);
			tableLayoutPanel2.Controls.Add(extendedGroupBox1, 0, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel2.Margin = new Padding(0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 6;
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
			tableLayoutPanel2.Size = new System.Drawing.Size(474, 420);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// extendedGroupBox2
			// 
			extendedGroupBox2.Controls.Add(extendedCheckBox1);
			extendedGroupBox2.Controls.Add(chkOverwrite);
			extendedGroupBox2.Dock = DockStyle.Fill;
			extendedGroupBox2.Location = new System.Drawing.Point(3, 306);
			extendedGroupBox2.Name = "extendedGroupBox2";
			extendedGroupBox2.Size = new System.Drawing.Size(468, 62);
			extendedGroupBox2.TabIndex = 4;
			extendedGroupBox2.Text = "Einstellungen";
			// 
			// extendedCheckBox1
			// 
			extendedCheckBox1.AutoSize = true;
			extendedCheckBox1.DataBindings.Add(new Binding("Checked", importTextvorlagenKostenstelleControllerBindingSource, "OnlySheet", true));
			extendedCheckBox1.Location = new System.Drawing.Point(0, 42);
			extendedCheckBox1.Name = "extendedCheckBox1";
			extendedCheckBox1.Size = new System.Drawing.Size(380, 17);
			extendedCheckBox1.TabIndex = 1;
			extendedCheckBox1.Text = "Nur für die gewählte Eingabeseite datierte Buchungsvorschläge importieren";
			extendedCheckBox1.UseVisualStyleBackColor = true;
			// 
			// importTextvorlagenKostenstelleControllerBindingSource
			// 
			importTextvorlagenKostenstelleControllerBindingSource.DataSource = typeof(ImportDatenController);
			// 
			// chkOverwrite
			// 
			chkOverwrite.AutoSize = true;
			chkOverwrite.DataBindings.Add(new Binding("Checked", importTextvorlagenKostenstelleControllerBindingSource, "Overwrite", true, DataSourceUpdateMode.OnPropertyChanged));
			chkOverwrite.Location = new System.Drawing.Point(0, 19);
			chkOverwrite.Name = "chkOverwrite";
			chkOverwrite.Size = new System.Drawing.Size(288, 17);
			chkOverwrite.TabIndex = 0;
			chkOverwrite.Text = "Bereits vorhandene Daten im Zielbereich überschreiben";
			chkOverwrite.UseVisualStyleBackColor = true;
			// 
			// ext1
			// 
			ext1.Controls.Add(labelNoOpenWorkbook);
			ext1.Controls.Add(tabExcel);
			ext1.Location = new System.Drawing.Point(3, 155);
			ext1.Name = "ext1";
			ext1.Size = new System.Drawing.Size(468, 145);
			ext1.TabIndex = 2;
			ext1.Text = "Excel-Arbeitsmappe";
			ext1.Visible = false;
			// 
			// labelNoOpenWorkbook
			// 
			labelNoOpenWorkbook.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labelNoOpenWorkbook.AutoSize = true;
			labelNoOpenWorkbook.Location = new System.Drawing.Point(0, 20);
			labelNoOpenWorkbook.Margin = new Padding(3, 50, 3, 0);
			labelNoOpenWorkbook.Name = "labelNoOpenWorkbook";
			labelNoOpenWorkbook.Size = new System.Drawing.Size(331, 26);
			labelNoOpenWorkbook.TabIndex = 1;
			labelNoOpenWorkbook.Text = "Es sind keine Arbeitsmappen für einen Import geöffnet. \r\nÖffnen Sie eine Arbeitsmappe und führen den Vorgang erneut durch.";
			labelNoOpenWorkbook.Visible = false;
			// 
			// tabExcel
			// 
			tabExcel.AutoSize = true;
			tabExcel.ColumnCount = 3;
			tabExcel.ColumnStyles.Add(new ColumnStyle());
			tabExcel.ColumnStyles.Add(new ColumnStyle());
			tabExcel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tabExcel.Controls.Add(extendedTextBox2, 1, 3);
			tabExcel.Controls.Add(extendedTextBox1, 0, 3);
			tabExcel.Controls.Add(cobSheets, 2, 0);
			tabExcel.Controls.Add(cobWorkbooks, 0, 0);
			tabExcel.Controls.Add(label1, 0, 1);
			tabExcel.Dock = DockStyle.Fill;
			tabExcel.Location = new System.Drawing.Point(0, 13);
			tabExcel.Name = "tabExcel";
			tabExcel.RowCount = 5;
			tabExcel.RowStyles.Add(new RowStyle());
			tabExcel.RowStyles.Add(new RowStyle());
			tabExcel.RowStyles.Add(new RowStyle());
			tabExcel.RowStyles.Add(new RowStyle());
			tabExcel.RowStyles.Add(new RowStyle());
			tabExcel.Size = new System.Drawing.Size(468, 132);
			tabExcel.TabIndex = 0;
			// 
			// extendedTextBox2
			// 
			extendedTextBox2.AutoSetCaption = false;
			extendedTextBox2.Caption = "Spalte:";
			extendedTextBox2.CaptionWidth = 46;
			extendedTextBox2.DataBindings.Add(new Binding("Text", importTextvorlagenKostenstelleControllerBindingSource, "Spalte", true, DataSourceUpdateMode.OnPropertyChanged));
			extendedTextBox2.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			extendedTextBox2.FormatString = "####0";
			extendedTextBox2.InputMask = "######";
			extendedTextBox2.Location = new System.Drawing.Point(78, 72);
			extendedTextBox2.Margin = new Padding(5, 3, 3, 3);
			extendedTextBox2.Name = "extendedTextBox2";
			extendedTextBox2.Size = new System.Drawing.Size(77, 40);
			extendedTextBox2.TabIndex = 4;
			// 
			// extendedTextBox1
			// 
			extendedTextBox1.AutoSetCaption = false;
			extendedTextBox1.Caption = "Zeile:";
			extendedTextBox1.CaptionWidth = 33;
			extendedTextBox1.DataBindings.Add(new Binding("Text", importTextvorlagenKostenstelleControllerBindingSource, "Zeile", true, DataSourceUpdateMode.OnPropertyChanged));
			extendedTextBox1.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			extendedTextBox1.FormatString = "####0";
			extendedTextBox1.InputMask = "######";
			extendedTextBox1.Location = new System.Drawing.Point(3, 72);
			extendedTextBox1.Name = "extendedTextBox1";
			extendedTextBox1.Size = new System.Drawing.Size(67, 40);
			extendedTextBox1.TabIndex = 3;
			// 
			// cobSheets
			// 
			cobSheets.Caption = "Tabellenblatt:";
			cobSheets.CaptionWidth = 46;
			cobSheets.Dock = DockStyle.Fill;
			cobSheets.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
			cobSheets.Location = new System.Drawing.Point(231, 5);
			cobSheets.Margin = new Padding(0, 5, 0, 0);
			cobSheets.Name = "cobSheets";
			cobSheets.Size = new System.Drawing.Size(237, 41);
			cobSheets.TabIndex = 1;
			cobSheets.SelectedItemChanged += CobSheetsSelectedItemChanged;
			// 
			// cobWorkbooks
			// 
			cobWorkbooks.AttachConversionHandlers = false;
			cobWorkbooks.AutoSetCaption = false;
			cobWorkbooks.AutoSetDEEnumData = false;
			cobWorkbooks.AutoSetFormatString = false;
			cobWorkbooks.Caption = "Arbeitsmappe:";
			cobWorkbooks.CaptionWidth = 46;
			tabExcel.SetColumnSpan(cobWorkbooks, 2);
			cobWorkbooks.DataBindings.Add(new Binding("SelectedItem", importTextvorlagenKostenstelleControllerBindingSource, "SelectedWorkbooksExcelInstance", true, DataSourceUpdateMode.OnPropertyChanged));
			cobWorkbooks.DataSource = openWorkbooksBindingSource1;
			cobWorkbooks.DisplayMember = "Name";
			cobWorkbooks.Dock = DockStyle.Fill;
			cobWorkbooks.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
			cobWorkbooks.Location = new System.Drawing.Point(0, 5);
			cobWorkbooks.Margin = new Padding(0, 5, 5, 0);
			cobWorkbooks.Name = "cobWorkbooks";
			cobWorkbooks.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.NullValueText;
			cobWorkbooks.NullValueText = "<Keine Arbeitsmappen>";
			cobWorkbooks.Size = new System.Drawing.Size(226, 41);
			cobWorkbooks.TabIndex = 0;
			cobWorkbooks.SelectedItemChanged += CobWorkbooksSelectedItemChanged;
			// 
			// openWorkbooksBindingSource
			// 
			openWorkbooksBindingSource.DataSource = importTextvorlagenKostenstelleControllerBindingSource;
			// 
			// label1
			// 
			label1.AutoSize = true;
			tabExcel.SetColumnSpan(label1, 3);
			label1.Location = new System.Drawing.Point(0, 51);
			label1.Margin = new Padding(0, 5, 0, 5);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(96, 13);
			label1.TabIndex = 2;
			label1.Text = "Spaltenzuordnung:";
			// 
			// ext0
			// 
			ext0.Controls.Add(button4);
			ext0.Controls.Add(txtFilepath);
			ext0.Location = new System.Drawing.Point(3, 90);
			ext0.Name = "ext0";
			ext0.Size = new System.Drawing.Size(468, 59);
			ext0.TabIndex = 1;
			ext0.Text = "Importdatei";
			ext0.Visible = false;
			// 
			// button4
			// 
			button4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			button4.Image = (System.Drawing.Image) resources.GetObject("button4.Image");
			button4.Location = new System.Drawing.Point(439, 26);
			button4.Margin = new Padding(0);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(24, 23);
			button4.TabIndex = 1;
			button4.UseVisualStyleBackColor = true;
			button4.Click += BtBrowseClick;
			// 
			// txtFilepath
			// 
			txtFilepath.AutoSetCaption = false;
			txtFilepath.Caption = "Exportdatei:";
			txtFilepath.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			txtFilepath.DataBindings.Add(new Binding("Text", importTextvorlagenKostenstelleControllerBindingSource, "Filename", true, DataSourceUpdateMode.OnPropertyChanged));
			txtFilepath.Location = new System.Drawing.Point(0, 26);
			txtFilepath.Margin = new Padding(0, 0, 23, 0);
			txtFilepath.Name = "txtFilepath";
			txtFilepath.Size = new System.Drawing.Size(424, 22);
			txtFilepath.TabIndex = 0;
			txtFilepath.Validating += TxtFilepathValidating;
			// 
			// extendedGroupBox1
			// 
			extendedGroupBox1.AutoSize = true;
			extendedGroupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			extendedGroupBox1.Controls.Add(extendedOptionSet1);
			extendedGroupBox1.Dock = DockStyle.Fill;
			extendedGroupBox1.Location = new System.Drawing.Point(3, 3);
			extendedGroupBox1.Name = "extendedGroupBox1";
			extendedGroupBox1.Size = new System.Drawing.Size(468, 81);
			extendedGroupBox1.TabIndex = 0;
			extendedGroupBox1.Text = "Importquelle";
			// 
			// extendedOptionSet1
			// 
			extendedOptionSet1.AutoSetCaption = false;
			extendedOptionSet1.Caption = "Wählen Sie die Importquelle aus:";
			extendedOptionSet1.Location = new System.Drawing.Point(0, 16);
			extendedOptionSet1.Name = "extendedOptionSet1";
			extendedOptionSet1.Size = new System.Drawing.Size(468, 62);
			extendedOptionSet1.TabIndex = 0;
			// 
			// panel1
			// 
			panel1.Anchor = AnchorStyles.Right;
			panel1.AutoSize = true;
			panel1.Controls.Add(btCancel);
			panel1.Controls.Add(btImport);
			panel1.Location = new System.Drawing.Point(306, 420);
			panel1.Margin = new Padding(0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(168, 26);
			panel1.TabIndex = 2;
			// 
			// btCancel
			// 
			btCancel.DialogResult = DialogResult.Cancel;
			btCancel.Location = new System.Drawing.Point(85, 0);
			btCancel.Name = "btCancel";
			btCancel.Size = new System.Drawing.Size(80, 23);
			btCancel.TabIndex = 1;
			btCancel.Text = "Abbrechen";
			btCancel.UseVisualStyleBackColor = true;
			btCancel.Click += BtCancelClick;
			// 
			// btImport
			// 
			btImport.DialogResult = DialogResult.OK;
			btImport.Location = new System.Drawing.Point(0, 0);
			btImport.Name = "btImport";
			btImport.Size = new System.Drawing.Size(80, 23);
			btImport.TabIndex = 0;
			btImport.Text = "Importieren";
			btImport.UseVisualStyleBackColor = true;
			btImport.Click += BtImportClick;
			// 
			// helpButton1
			// 
			helpButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			helpButton1.BackColor = System.Drawing.Color.Transparent;
			helpButton1.HelpManager = null;
			helpButton1.Image = (System.Drawing.Image) resources.GetObject("helpButton1.Image");
			helpButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			helpButton1.Location = new System.Drawing.Point(0, 423);
			helpButton1.Margin = new Padding(0);
			helpButton1.Name = "helpButton1";
			helpButton1.Size = new System.Drawing.Size(24, 23);
			helpButton1.TabIndex = 1;
			helpButton1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			helpButton1.UseVisualStyleBackColor = false;
			// 
			// openFileDialog1
			// 
			openFileDialog1.FileName = "openFileDialog1";
			// 
			// errorProvider1
			// 
			errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorProvider1.ContainerControl = this;
			// 
			// openWorkbooksBindingSource1
			// 
			openWorkbooksBindingSource1.DataMember = "OpenWorkbooks";
			openWorkbooksBindingSource1.DataSource = importTextvorlagenKostenstelleControllerBindingSource;
			// 
			// ImportDatenView
			// 
			AcceptButton = btImport;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BackColor = System.Drawing.Color.FromArgb(243, 242, 239);
			CancelButton = btCancel;
			ClientSize = new System.Drawing.Size(504, 476);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ImportDatenView";
			Padding = new Padding(15);
			ShowIcon = false;
			Text = "Import Daten";
			Load += ImportKostenstellenTextvorlagenViewLoad;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			extendedGroupBox2.ResumeLayout(false);
			extendedGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize) importTextvorlagenKostenstelleControllerBindingSource).EndInit();
			ext1.ResumeLayout(false);
			ext1.PerformLayout();
			tabExcel.ResumeLayout(false);
			tabExcel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) openWorkbooksBindingSource).EndInit();
			ext0.ResumeLayout(false);
			extendedGroupBox1.ResumeLayout(false);
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) errorProvider1).EndInit();
			((System.ComponentModel.ISupportInitialize) openWorkbooksBindingSource1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
