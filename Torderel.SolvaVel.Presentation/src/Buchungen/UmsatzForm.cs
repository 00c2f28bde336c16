/*
 * Converts an amount between net and gross using a VAT percentage. InputController must be set
 * before the form loads, because the Load handler builds an UmsatzController from it and binds
 * both. While focused, the rate combo box shows its value as a whole number; when focus leaves, it
 * is formatted back to two decimals. Both conversion buttons validate the input through
 * CheckUmsatz, store the rate and the result in Ust and Umsatz, and close the dialog with OK, so
 * callers read those two properties afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.Windows.Controls;

namespace Torderel.SolvaVel.Presentation.Buchungen
{
    /// <summary>
    ///   Auslagerungsformular
    /// </summary>
    public class UmsatzForm : Form
    {
        #region Felder

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private HelpButton helpButton2;
        private Button btNettoBrutto;
        private Button btBruttoNetto;
        private Button button3;
        private ExtendedTextBox extendedTextBox1;
        private BindingSource inputBuchungControllerBindingSource;
        private BindingSource umsatzControllerBindingSource;
        private BindingSource uStsBindingSource;
        private ComboBox comboBox1;
        private Label label1;

        #endregion

        #region Konstruktoren

        /// <summary>
        ///   Initialisiert eine neue Instanz der <see cref="UmsatzForm" />
        /// Klasse.
        /// </summary>
        public UmsatzForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        ///   Gets or sets InputController
        /// </summary>
        public InputBuchungController InputController { get; set; }

        /// <summary>
        ///   Gets or sets Controller
        /// </summary>
        public UmsatzController Controller { get; set; }

        /// <summary>
        ///   Gets or sets Ust
        /// </summary>
        public decimal? Ust { get; set; }

        /// <summary>
        ///   Gets or sets Umsatz
        /// </summary>
        public decimal? Umsatz { get; set; }

        #endregion

        #region EventHandler

        private void UmsatzFormLoad(object sender, EventArgs e)
        {
            Controller = new UmsatzController(InputController);
            umsatzControllerBindingSource.DataSource = Controller;
            inputBuchungControllerBindingSource.DataSource = InputController;

            // An amount already present on the input controller cannot be edited here, and the box
            // is skipped by Tab. Focus then starts on the rate instead.
            extendedTextBox1.ReadOnly = InputController.Umsatz.HasValue;
            extendedTextBox1.TabStop = !InputController.Umsatz.HasValue;
            comboBox1.DataSource = Controller.USts;
            // The text is set after the list is assigned, so the controller's rate is what the box
            // shows.
            comboBox1.Text = Controller.Ust;

            if (extendedTextBox1.ReadOnly)
            {
                ActiveControl = comboBox1;
            }
        }

        private void ComboBox1Enter(object sender, EventArgs e)
        {
            comboBox1.SelectAll();
            decimal ust;
            // Parsed with the current culture. For example, "19,00" parses to 19 and is shown as
            // "1900" while the box has focus.
            if (decimal.TryParse(comboBox1.Text, out ust))
            {
                comboBox1.Text = (ust * 100M).ToString("####");
            }
        }

        private void ComboBox1Leave(object sender, EventArgs e)
        {
            decimal ust;
            if (!decimal.TryParse(comboBox1.Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out ust))
            {
                return;
            }

            // Text that contains the culture's decimal separator is only reformatted. Text without
            // it is taken as the whole-number form from ComboBox1Enter and divided by 100, so
            // "1900" becomes 19 and shows as "19,00".
            if (comboBox1.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                comboBox1.Text = ust.ToString("N2");
            }
            else
            {
                comboBox1.Text = (ust / 100).ToString("N2");
            }
        }

        private void BtNettoBruttoClick(object sender, EventArgs e)
        {
            const int Percent = 100;
            var ust = CheckUmsatz();
            if (ust == null)
            {
                return;
            }

            Ust = ust;
            // Net to gross. An amount of 100 at a rate of 19 gives 100 * 119 / 100 = 119.
            // CheckUmsatz has already rejected a null amount.
            Umsatz = (Controller.Umsatz ?? 0) * (Percent + Ust) / Percent;
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        private decimal? CheckUmsatz()
        {
            decimal ust;
            // Only a decimal point is allowed, so a sign or thousands separators make parsing fail
            // and the message is shown.
            if (!decimal.TryParse(comboBox1.Text.Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out ust))
            {
                MessageBox.Show("Hinterlegen Sie eine gültige Umsatzsteuer");
                return null;
            }

            if (Controller.Umsatz == null)
            {
                MessageBox.Show("Hinterlegen Sie einen Umsatz");
                return null;
            }

            return ust;
        }

        private void BtBruttoNettoClick(object sender, EventArgs e)
        {
            const int Percent = 100;
            var ust = CheckUmsatz();
            if (ust == null)
            {
                return;
            }

            Ust = ust;
            // Gross to net, the inverse of the other button. An amount of 119 at a rate of 19
            // gives 119 * 100 / 119 = 100.
            Umsatz = (Controller.Umsatz ?? 0) * Percent / (Percent + Ust);
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Methoden

        /// <summary>
        ///   Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        ///   true, wenn verwaltete Ressourcen freigegeben werden sollen.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Die Methode InitializeComponent darf nicht im Code-Editor geändert werden.
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(UmsatzForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            extendedTextBox1 = new ExtendedTextBox();
            umsatzControllerBindingSource = new BindingSource(components);
            helpButton2 = new HelpButton();
            btNettoBrutto = new Button();
            btBruttoNetto = new Button();
            button3 = new Button();
            label1 = new Label();
            comboBox1 = new ComboBox();
            uStsBindingSource = new BindingSource(components);
            inputBuchungControllerBindingSource = new BindingSource(components);
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)umsatzControllerBindingSource).BeginInit();
            ((ISupportInitialize)uStsBindingSource).BeginInit();
            ((ISupportInitialize)inputBuchungControllerBindingSource).BeginInit();
            SuspendLayout();

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(extendedTextBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(helpButton2, 0, 1);
            tableLayoutPanel1.Controls.Add(btNettoBrutto, 1, 1);
            tableLayoutPanel1.Controls.Add(btBruttoNetto, 2, 1);
            tableLayoutPanel1.Controls.Add(button3, 4, 1);
            tableLayoutPanel1.Controls.Add(label1, 2, 0);
            tableLayoutPanel1.Controls.Add(comboBox1, 4, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(15, 15);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(336, 63);
            tableLayoutPanel1.TabIndex = 0;

            // extendedTextBox1
            extendedTextBox1.Caption = "Umsatz:";
            extendedTextBox1.CaptionAlign = CaptionAlignment.Left;
            extendedTextBox1.CaptionWidth = 45;
            tableLayoutPanel1.SetColumnSpan(extendedTextBox1, 2);
            extendedTextBox1.DataBindings.Add(new Binding("Text", umsatzControllerBindingSource, "Umsatz", true, DataSourceUpdateMode.OnPropertyChanged));
            extendedTextBox1.TorderelFormatType = FormatType.Numeric;
            extendedTextBox1.FormatString = "###,###,###,##0.00";
            extendedTextBox1.InputMask = "###,###,###,###.##";
            extendedTextBox1.Location = new Point(3, 3);
            extendedTextBox1.Margin = new Padding(3, 3, 3, 15);
            extendedTextBox1.Name = "extendedTextBox1";
            extendedTextBox1.Size = new Size(161, 22);
            extendedTextBox1.TabIndex = 0;

            // umsatzControllerBindingSource
            umsatzControllerBindingSource.DataSource = typeof(UmsatzController);

            // helpButton2
            helpButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            helpButton2.BackColor = Color.Transparent;
            helpButton2.HelpManager = null;
            helpButton2.Image = (Image)resources.GetObject("helpButton2.Image");
            helpButton2.ImageAlign = ContentAlignment.MiddleRight;
            helpButton2.Location = new Point(0, 40);
            helpButton2.Margin = new Padding(0);
            helpButton2.Name = "helpButton2";
            helpButton2.Size = new Size(24, 23);
            helpButton2.TabIndex = 5;
            helpButton2.TextAlign = ContentAlignment.MiddleLeft;
            helpButton2.UseVisualStyleBackColor = false;

            // btNettoBrutto
            btNettoBrutto.AutoSize = true;
            btNettoBrutto.Location = new Point(76, 40);
            btNettoBrutto.Margin = new Padding(0, 0, 5, 0);
            btNettoBrutto.Name = "btNettoBrutto";
            btNettoBrutto.Size = new Size(86, 23);
            btNettoBrutto.TabIndex = 2;
            btNettoBrutto.Text = "Netto -> Brutto";
            btNettoBrutto.UseVisualStyleBackColor = true;
            btNettoBrutto.Click += BtNettoBruttoClick;

            // btBruttoNetto
            btBruttoNetto.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(btBruttoNetto, 2);
            btBruttoNetto.Location = new Point(167, 40);
            btBruttoNetto.Margin = new Padding(0, 0, 5, 0);
            btBruttoNetto.Name = "btBruttoNetto";
            btBruttoNetto.Size = new Size(86, 23);
            btBruttoNetto.TabIndex = 3;
            btBruttoNetto.Text = "Brutto -> Netto";
            btBruttoNetto.UseVisualStyleBackColor = true;
            btBruttoNetto.Click += BtBruttoNettoClick;

            // button3
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(258, 40);
            button3.Margin = new Padding(0);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 4;
            button3.Text = "Abbrechen";
            button3.UseVisualStyleBackColor = true;

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(177, 3);
            label1.Margin = new Padding(10, 3, 0, 0);
            label1.Name = "label1";
            label1.Size = new Size(50, 13);
            label1.TabIndex = 6;
            label1.Text = "USt in %:";

            // comboBox1
            comboBox1.DataBindings.Add(new Binding("Text", umsatzControllerBindingSource, "Ust", true));
            comboBox1.Location = new Point(261, 3);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(72, 21);
            comboBox1.TabIndex = 1;
            comboBox1.Enter += ComboBox1Enter;
            comboBox1.Leave += ComboBox1Leave;

            // uStsBindingSource
            uStsBindingSource.DataMember = "USts";
            uStsBindingSource.DataSource = umsatzControllerBindingSource;

            // inputBuchungControllerBindingSource
            inputBuchungControllerBindingSource.DataSource = typeof(InputBuchungController);

            // UmsatzForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = button3;
            ClientSize = new Size(366, 93);
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UmsatzForm";
            Padding = new Padding(15);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Brutto-/Netto-Berechnung";
            Load += UmsatzFormLoad;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)umsatzControllerBindingSource).EndInit();
            ((ISupportInitialize)uStsBindingSource).EndInit();
            ((ISupportInitialize)inputBuchungControllerBindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
