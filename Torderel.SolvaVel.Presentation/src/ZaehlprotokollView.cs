/*
 * Shows the controller's count records in a date list and, for the selected day, fifteen rows of
 * value, count and sum, plus total, daily balance and deviation. Each count box is bound to the
 * controller property Anzahl0 to Anzahl14. Any property change of the controller redraws every
 * label through RefreshValues, which reads Wert and Summe by name. New entry picks a date between
 * the controller's MinDate and MaxDate. OK hands the data over through Uebernahme before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Erfassung des Zählprotokolls: je Tag die Anzahl der gezählten Münzen und Scheine. OK
    /// übergibt die Auswahl; das Workitem schreibt die geänderten Tage in das Blatt.
    /// </summary>
    [SmartPart("ZaehlprotokollView")]
    public sealed partial class ZaehlprotokollView : Form
    {
        /// <summary>
        /// Fixes the arrays, the layout and the property names Wert0..Wert14, Summe0..Summe14 and
        /// Anzahl0..Anzahl14. A missing property gives a null descriptor, and GetValue on it then
        /// throws.
        /// </summary>
        private const int RowCount = 15;
        private readonly Label[] lblWert = new Label[RowCount];
        private readonly ExtendedTextBox[] txtAnzahl = new ExtendedTextBox[RowCount];
        private readonly Label[] lblSumme = new Label[RowCount];

        public ZaehlprotokollView()
        {
            InitializeComponent();
            // One row per coin and note value, 0,01 € to 500 €.
            for (int i = 0; i < RowCount; i++)
            {
                // Rows start below the headers at 85 and are 24 pixels apart. Row 14 lands at 108
                // + 14 * 24 = 444, which is above the totals at 475.
                int y = 108 + i * 24;
                lblWert[i] = new Label { Name = "lblWert" + i, Location = new Point(15, y + 3), Size = new Size(80, 18), TextAlign = ContentAlignment.TopRight };
                // TabIndex 10 + i places the counts after the name box (2) and before the buttons
                // (30, 31).
                txtAnzahl[i] = new ExtendedTextBox { Name = "txtAnzahl" + i, Location = new Point(105, y), Size = new Size(60, 21), AutoSetCaption = false, InputMask = "#####", TabIndex = 10 + i };
                lblSumme[i] = new Label { Name = "lblSumme" + i, Location = new Point(175, y + 3), Size = new Size(110, 18), TextAlign = ContentAlignment.TopRight };
                Controls.Add(lblWert[i]);
                Controls.Add(txtAnzahl[i]);
                Controls.Add(lblSumme[i]);
            }
        }

        [CreateNew]
        [UsedImplicitly]
        public ZaehlprotokollController Controller { get; set; }

        private void ZaehlprotokollViewLoad(object sender, EventArgs e)
        {
            // With OnPropertyChanged, each keystroke is written to the controller, not only when
            // focus leaves the box.
            for (int i = 0; i < RowCount; i++)
                txtAnzahl[i].DataBindings.Add("Text", Controller, "Anzahl" + i, true, DataSourceUpdateMode.OnPropertyChanged);

            // The selection is read before the list is assigned. Assigning the list selects its
            // first item and raises SelectedIndexChanged, which would overwrite the controller's
            // choice.
            Zaehlprotokoll selected = Controller.SelectedZaehlprotokoll;
            cbDatum.DataSource = Controller.ListeZaehlprotokolle;
            cbDatum.SelectedItem = selected;
            Controller.PropertyChanged += (s, args) => RefreshValues();
            RefreshValues();
        }

        private void RefreshValues()
        {
            // With no day selected, the amounts are blank, but the boxes are still enabled or
            // disabled by the controller's flags.
            bool selected = Controller.SelectedZaehlprotokoll != null;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Controller);
            for (int i = 0; i < RowCount; i++)
            {
                lblWert[i].Text = selected ? Betrag(properties["Wert" + i].GetValue(Controller)) : "";
                lblSumme[i].Text = selected ? Betrag(properties["Summe" + i].GetValue(Controller)) : "";
                txtAnzahl[i].Enabled = Controller.WerteEnabled;
            }
            txtName.Enabled = Controller.NameEnabled;
            // Only a differing name is written back. Each keystroke comes back here through the
            // controller, and rewriting the text would disturb typing.
            if (selected && txtName.Text != (Controller.Name ?? ""))
                txtName.Text = Controller.Name ?? "";
            lblGesamtsumme.Text = selected ? Betrag(Controller.Gesamtsumme) : "";
            lblTagessaldo.Text = selected ? Betrag(Controller.Tagessaldo) : "";
            lblAbweichung.Text = selected ? Betrag(Controller.Abweichung) : "";
        }

        private static string Betrag(object value)
        {
            // For example, 1234.5 under a German culture gives "1.234,50 €".
            return string.Format(CultureInfo.CurrentCulture, "{0:N2} €", value);
        }

        private void CbDatumSelectedIndexChanged(object sender, EventArgs e)
        {
            // The type test skips the null selection that appears while the list is replaced.
            if (cbDatum.SelectedItem is Zaehlprotokoll zaehlprotokoll)
                Controller.SelectedZaehlprotokoll = zaehlprotokoll;
        }

        private void TxtNameTextChanged(object sender, EventArgs e)
        {
            // Text typed while no day is selected is not stored.
            if (Controller.SelectedZaehlprotokoll != null && Controller.Name != txtName.Text)
                Controller.Name = txtName.Text;
        }

        private void BtNewClick(object sender, EventArgs e)
        {
            using (var picker = new ZaehlprotokollDateTimePicker())
            {
                // Only days of the workbook's year can be counted.
                var calendar = (MonthCalendar)picker.Controls["monthCalendar1"];
                calendar.MinDate = Controller.MinDate;
                calendar.MaxDate = Controller.MaxDate;
                if (picker.ShowDialog(this) != DialogResult.OK)
                    return;
                // A day that is already listed is selected instead of being added twice.
                Zaehlprotokoll entry = Controller.ListeZaehlprotokolle.Find(item => item.DatumKey == picker.SelectedDate)
                    ?? Controller.AddNewEntry(picker.SelectedDate);
                // Clearing first makes the combo reread the list, so a new entry shows up.
                // Clearing also resets DisplayMember, which is set again.
                cbDatum.DataSource = null;
                cbDatum.DataSource = Controller.ListeZaehlprotokolle;
                cbDatum.DisplayMember = "DatumKey";
                cbDatum.SelectedItem = entry;
            }
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            // If Uebernahme throws, the form stays open without a result.
            Controller.Uebernahme();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtCancelClick(object sender, EventArgs e)
        {
            // CancelButton also routes Escape here. Nothing is handed to the controller.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
