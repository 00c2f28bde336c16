/*
 * Lets the user pick a text template from the shared work item state and hands the choice back
 * through that same state. Load reads the templates, finds the property named by SortColumn, sorts
 * by it and restores the mode and options. Shown then preselects the template matching
 * SelectedTextvorlage. The OK button, a double click and Enter all end in Accept, which writes the
 * row, mode, single value and options back before closing with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Auswahl einer Textvorlage, sortiert nach der Spalte, aus der der Dialog aufgerufen wurde.
    /// Übernommen wird die ganze Vorlage (Modus 1) oder nur der Wert dieser Spalte (Modus 2).
    /// </summary>
    [SmartPart("SelectorTextvorlagenView")]
    public sealed partial class SelectorTextvorlagenView : Form
    {
        private readonly State state;
        /// <summary>
        /// Load sets this from the first template's type, and Shown and Accept use it. It stays
        /// null when the list is empty or no property has the SortColumn name; then there is no
        /// sorting, no preselection and no single value.
        /// </summary>
        private PropertyDescriptor sortProperty;

        [InjectionConstructor]
        public SelectorTextvorlagenView([ServiceDependency] UIWorkItem workItem)
        {
            state = workItem.State;
            InitializeComponent();
        }

        private void SelectorTextvorlagenViewLoad(object sender, EventArgs e)
        {
            var textvorlagen = ((IEnumerable)state["Textvorlagen"]).Cast<object>().ToList();
            sortProperty = textvorlagen.Count == 0 ? null : TypeDescriptor.GetProperties(textvorlagen[0]).Find((string)state["SortColumn"] ?? "", false);
            if (sortProperty != null)
            {
                // The sort uses the text form of each value and ignores case, so "b", "A", "c"
                // become "A", "b", "c". Numbers sort as text as well, so "10" comes before "9".
                textvorlagen = textvorlagen.OrderBy(item => Convert.ToString(sortProperty.GetValue(item)), StringComparer.CurrentCultureIgnoreCase).ToList();
                rbWert.Text = "Nur " + sortProperty.DisplayName + " übernehmen";
            }
            // An empty list keeps its item type, so the grid still shows the columns.
            gridTextvorlagen.DataSource = textvorlagen.Count == 0 ? state["Textvorlagen"] : textvorlagen;

            // Only the value 2 selects the single-value mode. A null, a missing key or any other
            // value falls back to taking the whole template.
            if ((state["SelectionModus"] as int?) == 2)
                rbWert.Checked = true;
            else
                rbZeile.Checked = true;
            // These keys must hold bools, because the unboxing casts throw on null or on other
            // types.
            chkNopOnLocked.Checked = (bool)state["NopOnLocked"];
            chkNoOverwriteWithEmpty.Checked = (bool)state["NoOverwriteWithEmpty"];
            chkOverwriteFields.Checked = (bool)state["OverwriteFields"];
        }

        private void SelectorTextvorlagenViewShown(object sender, EventArgs e)
        {
            // The template whose sort column holds the value of the cell is preselected.
            if (sortProperty == null)
                return;
            var selectedText = Convert.ToString(state["SelectedTextvorlage"]);
            foreach (DataGridViewRow row in gridTextvorlagen.InnerGrid.Rows)
            {
                // Matching is an exact, case-sensitive comparison, unlike the case-insensitive
                // sort.
                if (Convert.ToString(sortProperty.GetValue(row.DataBoundItem)) == selectedText)
                {
                    gridTextvorlagen.InnerGrid.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        private void Accept()
        {
            object row = gridTextvorlagen.Selection.Rows.FirstOrDefault()?.BindedObject;
            state["TextSelection"] = rbWert.Checked ? 2 : 1;
            // This is written even when no row is selected, so the caller can receive OK together
            // with a null row.
            state["SelectedTextRow"] = row;
            // Filled only in mode 2 with a selected row and a known sort column; otherwise it is
            // null.
            state["SingleValue"] = rbWert.Checked && row != null && sortProperty != null ? Convert.ToString(sortProperty.GetValue(row)) : null;
            state["NopOnLocked"] = chkNopOnLocked.Checked;
            state["NoOverwriteWithEmpty"] = chkNoOverwriteWithEmpty.Checked;
            state["OverwriteFields"] = chkOverwriteFields.Checked;
            DialogResult = DialogResult.OK;
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            Accept();
        }

        private void GridTextvorlagenMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Accept();
        }

        private void GridTextvorlagenKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            Accept();
        }
    }
}
