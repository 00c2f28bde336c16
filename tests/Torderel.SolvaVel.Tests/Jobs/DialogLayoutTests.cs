using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.SolvaVel.Server;
using Torderel.SolvaVel.Tests.Jobs.Programs;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// The dialogs of the jobs open at their designed size: every visible control lies inside its container's client
    /// area, and every input has room for a character.
    /// </summary>
    public class DialogLayoutTests
    {
        [Fact]
        public void DialogsShowEveryControlInsideTheirWindowAtAUsableSize()
        {
            var cut = new List<string>();
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet month = Books.Sheet(book, "01.2025");
                Show(cut, () => new KWEDokument { XlWorkbook = book }.Stammdaten(), "StammdatenView", "Abbrechen");
                Show(cut, () => new Manager().ImportTexte3(Books.Sheet(book, "Textvorlagen")), "ImportKostenstellenTextvorlagenView", "btCancel",
                    "Import aus Textdatei", "Import aus geöffneter Excel-Arbeitsmappe", "Import aus dem Rechnungswesen");
                Show(cut, () => new Manager().ExportTexte3(Books.Sheet(book, "Kostenstellen")), "ExportKostenstelleTextvorlagenView", "Abbrechen");
                Show(cut, () => new Manager().ImportDaten(month), "ImportDatenView", "btCancel", "Import aus ASCII-Datei", "Import aus geöffneter Excel-Arbeitsmappe");
                Show(cut, () => new KweBericht().Zaehlprotokoll(false, Books.Sheet(book, "Zählprotokoll").Range["B6"]), "ZaehlprotokollView", "btCancel", (user, form) =>
                {
                    user.Press(form, "btNew");
                    Form picker = user.Wait("ZaehlprotokollDateTimePicker");
                    cut.AddRange(Cut(user, picker));
                    user.On(picker, () => { picker.Close(); return 0; });
                });
                Show(cut, () => new KWEOptionen().Einstellungen(month), "Einstellungen Servicetool", "Abbrechen", (user, form) =>
                {
                    user.On(form, () =>
                    {
                        TreeView pages = User.All(form).OfType<TreeView>().Single();
                        return pages.SelectedNode = pages.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Eingabe");
                    });
                    cut.AddRange(Cut(user, form));
                });
                // The export wizard's target page (the wizard starts on a month with bookings).
                Excel.Worksheet booked = Export.ExportTests.January(Interface.AnlageTyp.Kasse, out _);
                Show(cut, () => new KWEExport().ExportDaten(booked), "Exportieren", "Abbrechen");
            }
            using (new TestStore())
                Programs.Programs.Run(Programs.Programs.Launcher, WizardSteps);
            Assert.True(cut.Count == 0, string.Join("\n", cut));
        }

        // The Neuanlage wizard's master-data page of a cash book, in the launcher's domain.
        private static void WizardSteps()
        {
            Programs.Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btNeuanlage");
                Form wizard = user.Wait("Neuanlage");
                user.Click(wizard, "Kasse erfassen");
                user.Click(wizard, "Weiter >");
                List<string> cut = Cut(user, wizard);
                user.On(wizard, () => { ((Button)wizard.CancelButton).PerformClick(); return 0; }); // Abbrechen
                user.Menu(user.Activate(shell), "File.Exit");
                Assert.True(cut.Count == 0, string.Join("\n", cut));
            });
        }

        // The dialog once shown and after each choice (an option that shows other fields).
        private static void Show(List<string> cut, Action job, string name, string close, params string[] choices) =>
            Show(cut, job, name, close, (user, form) =>
            {
                foreach (string choice in choices)
                {
                    user.Click(form, choice);
                    cut.AddRange(Cut(user, form));
                }
            });

        // Runs the job until its dialog is shown, records what is cut in it, goes through the steps and closes it.
        private static void Show(List<string> cut, Action job, string name, string close, Action<User, Form> steps) => Ui.Run(job, user =>
        {
            Form form = user.Wait(name);
            cut.AddRange(Cut(user, form));
            steps(user, form);
            user.Click(form, close);
        });

        /// <summary>
        /// The visible controls that reach out of their container's client area (by more than the two pixels of a
        /// check box's own margin) and the inputs without room for a character of their font.
        /// </summary>
        private static List<string> Cut(User user, Form form) => user.On(form, () => User.All(form)
            .Where(c => c.Visible && !Folded(c))
            .Where(c => !Rectangle.Inflate(c.Parent.ClientRectangle, 2, 2).Contains(c.Bounds)
                || (c is TextBoxBase || c is ButtonBase || c is ListControl) && (c.Width < c.Font.Height || c.Height < c.Font.Height))
            .Select(c => $"{form.Text}: {c.Name} ({c.GetType().Name} '{c.Text}') {c.Bounds} in {c.Parent.Name} {c.Parent.ClientSize}").ToList());

        // Content a collapsed panel (IsExpanded false) folds away.
        private static bool Folded(Control c) => c.Parent != null && (c.Parent.GetType().GetProperty("IsExpanded")?.GetValue(c.Parent) is false || Folded(c.Parent));
    }
}
