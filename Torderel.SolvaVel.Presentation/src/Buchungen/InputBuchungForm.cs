/*
 * Text boxes are bound to an InputBuchungController and the grid to the controller's
 * SplitBuchungen. UpdateView copies the controller's state into captions, labels and button states
 * on every PropertyChanged. The buttons pass their work to the controller: Übernehmen takes the
 * entered row into the list and may book at once, Split turns the current amount into the total
 * the parts must reach, and Edit and Delete follow the grid selection. OK and Cancel go on only
 * when the controller's CheckForDirty returns false; booking saves and then closes with
 * DialogResult.OK.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Buchungen
{
    /// <summary>
    /// Buchungsdialog: Buchungen erfassen (oder eine Buchung aufteilen), mit "Übernehmen" in die
    /// Liste stellen und mit "Buchen" gesammelt in die Erfassungsseite schreiben lassen.
    /// </summary>
    [SmartPart("InputBuchungForm")]
    public sealed partial class InputBuchungForm : Form
    {
        public InputBuchungForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load and every handler use it without a null check, so it has to be set before the form
        /// is shown.
        /// </summary>
        [CreateNew]
        [UsedImplicitly]
        public InputBuchungController Controller { get; set; }

        private void InputBuchungFormLoad(object sender, EventArgs e)
        {
            // The date binding is built by hand so that DatumParse can turn a bare day into a full
            // date; OnPropertyChanged passes each edit to the controller at once, and the true
            // argument turns formatting on.
            var datum = new Binding("Text", inputBuchungControllerBindingSource, "Datum", true, DataSourceUpdateMode.OnPropertyChanged);
            datum.Parse += DatumParse;
            txtDatum.DataBindings.Add(datum);
            inputBuchungControllerBindingSource.DataSource = Controller;
            splitBuchungenBindingSource.DataSource = Controller.SplitBuchungen;
            gridBuchungen.DataSource = splitBuchungenBindingSource;
            gridBuchungen.InnerGrid.Columns["Datum"].DefaultCellStyle.Format = "dd.MM.yyyy";
            // Under a German culture an Umsatz of 1234.5 shows as 1.234,50.
            gridBuchungen.InnerGrid.Columns["Umsatz"].DefaultCellStyle.Format = "N2";

            // Which columns the workbook has does not change while the dialog is open.
            txtGegenkonto.Enabled = btGegenkonto.Enabled = Controller.GegenkontoEnabled;
            txtBelegfeld1.Enabled = Controller.Beleg1Enabled;
            txtBelegfeld2.Enabled = Controller.Beleg2Enabled;
            txtKonto.Enabled = Controller.KontoEnabled;
            txtKonto.ReadOnly = Controller.KontoReadOnly;
            txtKost1.Enabled = btKost1.Enabled = Controller.Kost1Enabled;
            txtKost2.Enabled = Controller.Kost2Enabled;
            txtKostMenge.Enabled = Controller.KostMengeEnabled;
            txtSkonto.Enabled = Controller.SkontoEnabled;
            txtUst.Enabled = Controller.UstEnabled;
            txtWarenart.Visible = btWarenart.Visible = txtBezahlt.Visible = Controller.IsWare;
            txtBuchungstext.Caption = Controller.BuchungstextCaption;
            // Sachkonten have KontoLaenge digits, Personenkonten one more.
            txtKonto.MaxLength = Controller.KontoLaenge;
            // With a KontoLaenge of 4, Konto takes up to 4 characters and Gegenkonto up to 5.
            txtGegenkonto.MaxLength = Controller.KontoLaenge + 1;

            // Mono's box raises no TextChanged for the letter it showed before it was cleared, so its
            // binding misses that letter typed or chosen again: both hand the box's text on themselves.
            cbEinnahmeAusgabe.TextUpdate += (s, args) => Controller.EinnahmeAusgabe = cbEinnahmeAusgabe.Text;
            cbEinnahmeAusgabe.SelectedIndexChanged += (s, args) => Controller.EinnahmeAusgabe = cbEinnahmeAusgabe.Text;
            // Any change on the controller refreshes buttons and labels; the call below sets them
            // once for the preset row, before anything has changed.
            Controller.PropertyChanged += (s, args) => UpdateView();
            UpdateView();
            // Filling the fields from the preset row is no input of the user.
            Controller.SetDirtyFalse();
        }

        /// <summary>
        /// Reads controller state only, apart from clearing the E/A box; it runs on each
        /// PropertyChanged and after list changes through RefreshBuchungen.
        /// </summary>
        private void UpdateView()
        {
            Text = Controller.Split ? "Buchung aufteilen" : "Buchen";
            // A cleared E/A leaves the box empty with no item selected, so the same letter is taken again.
            if (Controller.EinnahmeAusgabe == null)
            {
                cbEinnahmeAusgabe.SelectedIndex = -1;
                cbEinnahmeAusgabe.Text = "";
            }
            btSplit.Enabled = Controller.SplitEnabled;
            btEdit.Enabled = Controller.EditEnabled;
            btDelete.Enabled = Controller.DeleteEnabled;
            btClear.Text = Controller.ClearText;
            txtDatum.TabStop = Controller.DatumTabStop;
            txtBelegfeld1.TabStop = Controller.BelegTabStop;
            // Amounts show with two decimals in the user's culture and are followed by the
            // controller's E/A value.
            lblGesamt.Text = string.Format(CultureInfo.CurrentCulture, "Gesamtbetrag: {0:N2} {1}", Controller.Gesamtbetrag, Controller.GesamtbetragEinnahmenAusgaben);
            lblRest.Text = string.Format(CultureInfo.CurrentCulture, "Restbetrag: {0:N2} {1}", Controller.Restbetrag, Controller.RestbetragEinnahmenAusgaben);
            lblRest.Visible = Controller.Split;
            // A split is booked only when its parts add up to the whole amount.
            btOk.Enabled = !Controller.Split || Controller.Restbetrag == 0 && Controller.SplitBuchungen.Count > 0;
        }

        /// <summary>
        /// A day alone ("15" or "15.") means that day of the month of the sheet.
        /// </summary>
        private void DatumParse(object sender, ConvertEventArgs e)
        {
            // Monat and Jahr are checked first because DaysInMonth and the DateTime constructor
            // throw for a month outside 1..12 or a year below 1. For February of a leap year,
            // "29." becomes the 29th, while "30" fails the DaysInMonth check and stays text for
            // the binding's usual conversion.
            int day;
            if (e.Value is string text && int.TryParse(text.Trim().TrimEnd('.'), out day)
                && Controller.Monat >= 1 && Controller.Monat <= 12 && Controller.Jahr >= 1
                && day >= 1 && day <= DateTime.DaysInMonth(Controller.Jahr, Controller.Monat))
            {
                e.Value = new DateTime(Controller.Jahr, Controller.Monat, day);
            }
        }

        /// <summary>
        /// Rereads the list into the grid and the controller's fields into the text boxes; false
        /// keeps the columns and rereads only the values.
        /// </summary>
        private void RefreshBuchungen()
        {
            splitBuchungenBindingSource.ResetBindings(false);
            inputBuchungControllerBindingSource.ResetBindings(false);
            UpdateView();
        }

        private void BtUmsatzClick(object sender, EventArgs e)
        {
            using (var form = new UmsatzForm { InputController = Controller })
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // Rounded to cents with Math.Round's default to-even rule, so 10.005 becomes 10.00
                // and 10.015 becomes 10.02; Ust is taken only when the workbook has that column.
                Controller.Umsatz = form.Umsatz.HasValue ? Math.Round(form.Umsatz.Value, 2) : (decimal?)null;
                if (Controller.UstEnabled)
                    Controller.Ust = form.Ust;
            }
        }

        private void BtGegenkontoClick(object sender, EventArgs e)
        {
            Controller.ShowTextvorlagen();
        }

        private void BtKost1Click(object sender, EventArgs e)
        {
            Controller.ShowKostenstellen();
        }

        private void BtBuchungstextClick(object sender, EventArgs e)
        {
            Controller.ShowTextvorlagen(Controller.IsWare ? "Text" : "Buchungstext");
        }

        private void BtWarenartClick(object sender, EventArgs e)
        {
            Controller.ShowTextvorlagen("Warenart");
        }

        private void BtUebernehmenClick(object sender, EventArgs e)
        {
            // When Uebernehmen returns false, the dialog books and closes at once instead of
            // waiting for more entries.
            bool weiter = Controller.Uebernehmen();
            RefreshBuchungen();
            if (!weiter)
                Buchen();
        }

        private void BtClearClick(object sender, EventArgs e)
        {
            Controller.Clear();
        }

        private void BtSplitClick(object sender, EventArgs e)
        {
            // The amount now entered becomes the total that the parts must add up to.
            Controller.GesamtUmsatzSplit = Controller.Umsatz;
            Controller.GesamtEinnahmenAusgabenSplit = Controller.EinnahmeAusgabe;
            // With an Umsatz of 100, Restbetrag starts at 100 and the parts bring it down to 0;
            // with no Umsatz it starts at 0.
            Controller.Restbetrag = Controller.Umsatz ?? 0;
            Controller.RestbetragEinnahmenAusgaben = Controller.EinnahmeAusgabe;
            // Split is set last, after the totals and the E/A values it depends on.
            Controller.Split = true;
        }

        private void GridBuchungenSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // OfType drops any bound object that isn't a RowContent, so only booking rows reach
            // the controller.
            Controller.SetSelectedItems(gridBuchungen.Selection.Rows.Select(row => row.BindedObject).OfType<RowContent>());
        }

        private void BtEditClick(object sender, EventArgs e)
        {
            Controller.Edit();
            // Only the field binding is reset here; the grid isn't reread.
            inputBuchungControllerBindingSource.ResetBindings(false);
        }

        private void BtDeleteClick(object sender, EventArgs e)
        {
            Controller.Delete();
            RefreshBuchungen();
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            // A true result from CheckForDirty stops OK here and Cancel below; with false, OK
            // books and Cancel closes.
            if (!Controller.CheckForDirty())
                Buchen();
        }

        private void BtCancelClick(object sender, EventArgs e)
        {
            if (Controller.CheckForDirty())
                return;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Buchen()
        {
            // Used by OK and by Übernehmen. Save runs before DialogResult is set, so if Save
            // throws, the dialog stays open.
            Controller.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
