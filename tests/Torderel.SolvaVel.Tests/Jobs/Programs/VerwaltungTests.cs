using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Programs
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>The Verwaltung's jobs on a cash book in the active data path, run from its buttons as a user does.</summary>
    public class VerwaltungTests
    {
        private static string Store => Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");

        // A cash book for 2025, saved in the active data path and closed again.
        private static string Book()
        {
            Excel.Workbook book = Books.Create(Books.Kasse());
            string file = book.FullName;
            book.Application.Quit();
            return file;
        }

        private static Excel.Workbook[] OpenBooks() => Excel.Application.Running.SelectMany(e => e.Workbooks.Cast<Excel.Workbook>()).ToArray();

        private static string[] Items(Form form) => ((ListView)User.Find(form, "listPfade")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        [Fact]
        public void StartsWithItsPathsAndOpensTheChosenBook()
        {
            using (new TestStore())
                Programs.Run(Programs.Verwaltung, OpenSteps);
        }

        // J1 (Verwaltung), J12: the data paths, the active one chosen with its books; Öffnen opens the chosen book in
        // Excel and ends the Verwaltung.
        private static void OpenSteps()
        {
            string file = Book();
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                Assert.Equal("Kassen- und Warenerfassung - Verwaltung", shell.Text);
                user.On(shell, () =>
                {
                    Assert.Equal(new[] { "<bereits geöffnete Erfassungen>", Path.GetDirectoryName(file) + "\\" }, Items(shell));
                    Assert.True(((ListView)User.Find(shell, "listPfade")).Items[1].Selected);
                    var books = (DataGridView)User.Find(shell, "gridDateien");
                    Assert.Equal(new object[] { Path.GetFileName(file) }, books.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
                    return 0;
                });
                user.Click(shell, "btOeffnen");
            });
            Assert.Equal(file, OpenBooks().Single().FullName);
        }

        [Fact]
        public void DeleteRemovesTheChosenBook()
        {
            using (new TestStore())
                Programs.Run(Programs.Verwaltung, DeleteSteps);
        }

        // J13: after the user's yes the book is gone (Mono's Microsoft.VisualBasic has no recycle bin: it deletes).
        private static void DeleteSteps()
        {
            string file = Book();
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btLoeschen");
                Assert.Equal("Ausgewählte Datei in den Papierkorb verschieben?", user.Answer("Yes"));
                // The list shows the path's books as they are now: without the deleted one.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => user.On(shell, () => ((DataGridView)User.Find(shell, "gridDateien")).Rows.Count) == 0, 5000));
                user.Menu(user.Activate(shell), "File.Exit");
            });
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void DataPathsAreManagedWithTheUnsafePathWarning()
        {
            using (new TestStore())
                Programs.Run(Programs.Verwaltung, PfadeSteps);
        }

        // J14: a folder outside 'Dokumente' is added or made active only after the user's yes, a folder inside it
        // without asking; the warning turned off is not shown again; the Verwaltung shows the paths afterwards.
        private static void PfadeSteps()
        {
            string neu = Path.Combine(Store, "Neu");
            string eigene = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "kwe-" + Guid.NewGuid().ToString("N"));
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btVerwalten");
                Form dialog = user.Wait("Datenpfade verwalten");
                user.Type(dialog, "txtPfad", neu);
                user.Press(dialog, "btHinzufuegen");
                Assert.EndsWith("Soll der Datenpfad trotzdem hinzugefügt werden?", user.Answer("No"));
                Assert.Empty(user.On(dialog, () => Items(dialog)));
                user.Press(dialog, "btHinzufuegen");
                user.Answer("Yes");
                user.Type(dialog, "txtPfad", eigene);
                user.Click(dialog, "btHinzufuegen");
                Assert.Equal(new[] { neu + "\\", eigene + "\\" }, user.On(dialog, () => Items(dialog)));

                Choose(user, user.Activate(dialog), neu + "\\");
                user.Press(dialog, "btAktivieren");
                Form message = user.Wait("MessageForm");
                Assert.EndsWith("Soll der Datenpfad trotzdem aktiviert werden?", user.On(message, () => User.Find(message, "text").Text));
                user.Click(message, "turnOff");
                user.Click(message, "buttonYes");
                Choose(user, user.Activate(dialog), eigene + "\\");
                user.Click(dialog, "btAktivieren");
                Choose(user, dialog, neu + "\\");
                user.Click(dialog, "btAktivieren");
                Choose(user, dialog, eigene + "\\");
                user.Click(dialog, "btLoeschen");
                Assert.DoesNotContain("MessageForm", User.Describe());
                user.Click(dialog, "btSchliessen");

                System.Threading.SpinWait.SpinUntil(() => user.On(shell, () => Items(shell)).Length == 2, 5000); // shown anew after the dialog
                Assert.Equal(new[] { "<bereits geöffnete Erfassungen>", neu + "\\" }, user.On(shell, () => Items(shell)));
                Assert.True(user.On(shell, () => ((ListView)User.Find(shell, "listPfade")).Items[1].Selected));
                user.Menu(user.Activate(shell), "File.Exit");
            });
        }

        private static void Choose(User user, Form form, string pfad) => user.On(form, () =>
        {
            var list = (ListView)User.Find(form, "listPfade");
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == pfad;
            return 0;
        });

        [Fact]
        public void UebernahmeMakesTheNextYearsBook()
        {
            using (new TestStore())
                Programs.Run(Programs.Verwaltung, UebernahmeSteps);
        }

        // J15 from the Verwaltung: the Jahresübernahme of the chosen book, a new book for 2026 open in Excel.
        private static void UebernahmeSteps()
        {
            string file = Book();
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btUebernahme");
                Form dialog = user.Wait("Jahres- und Datenübernahme");
                user.Click(dialog, "rbJahresuebernahme");
                user.Press(dialog, "btOk");
                Assert.StartsWith("Die Übernahme wurde erfolgreich abgeschlossen.", user.Answer());
            });
            NextYear(OpenBooks().Single(), file);
        }

        // The new book: not the old file, the months of 2026, the master data taken over.
        private static void NextYear(Excel.Workbook book, string old)
        {
            Assert.NotEqual(old, book.FullName);
            string[] months = Books.SheetNames(book).Where(n => n.Length == 7 && n[2] == '.').ToArray();
            Assert.Equal(new[] { "01.2026", "12.2026" }, new[] { months.First(), months.Last() });
            Assert.Equal(12, months.Length);
            Assert.NotNull(Books.Sheet(book, "Eintragungen").UsedRange.Find("Muster GmbH"));
        }

        [Fact]
        public void JahresUebernahmeFromTheWorkbook()
        {
            using (new TestStore())
            {
                // J15 from Excel, as the workbook's macro calls it: only the Jahresübernahme is offered.
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Workbook[] before = OpenBooks();
                try
                {
                    Assert.True(Ui.Run(() => new Server.KWENeuanlage { XlWorkbook = book }.JahresUebernahme(), user =>
                    {
                        Form dialog = user.Wait("Jahres- und Datenübernahme");
                        Assert.False(user.On(dialog, () => User.Find(dialog, "grpArt").Visible));
                        user.Click(dialog, "btOk");
                    }));
                    Excel.Workbook next = OpenBooks().Except(before).Single();
                    NextYear(next, book.FullName);
                    string sortColumn = Books.Cells(Books.Sheet(next, "01.2026"), 7, 31)[0];

                    // Once more, with the books it made closed.
                    bool Again()
                    {
                        foreach (Excel.Workbook open in OpenBooks().Except(before))
                            open.Close(false);
                        return Ui.Run(() => new Server.KWENeuanlage { XlWorkbook = book }.JahresUebernahme(), user => user.Click(user.Wait("Jahres- und Datenübernahme"), "btOk"));
                    }

                    // A sort column that has no sort setting is no fault: the new book keeps its own.
                    Books.Setting(book, "SKey1").Value2 = 99;
                    Assert.True(Again());
                    Assert.Equal(sortColumn, Books.Cells(Books.Sheet(OpenBooks().Except(before).Single(), "01.2026"), 7, 31)[0]);
                    // A step that fails (no sheet Textvorlagen to copy, as the user renamed it) fails the Jahresübernahme.
                    Books.Sheet(book, "Textvorlagen").Name = "Texte";
                    Assert.False(Again());
                }
                finally
                {
                    foreach (Excel.Workbook open in OpenBooks().Except(before).Concat(new[] { book }))
                        open.Close(false);
                }
            }
        }
    }
}
