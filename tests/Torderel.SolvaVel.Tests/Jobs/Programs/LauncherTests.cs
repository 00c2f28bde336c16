/*
 * Plays a user through the launcher's jobs and checks what they leave behind. Every test opens a
 * TestStore. Most tests hand a static steps method to Programs.Run, which runs it in the program's
 * own application domain. There, Programs.Start starts the program and gives a User that waits for
 * windows, answers messages, types, clicks and picks menu entries. After the program ends, the
 * steps check the results outside it: workbooks in the running Excel instances, files under the
 * store named by TORDEREL_CONFIGDB, registry keys, processes and settings read back through a
 * ServiceHost. Two tests skip the windows and call the business services directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Programs
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>The launcher's jobs, run from its start screen and menu as a user does.</summary>
    public class LauncherTests
    {
        /// <summary>
        /// Excel's list of disabled add-ins under HKLM. StartSteps writes to it to bring the
        /// launcher's warning and removes it afterwards.
        /// </summary>
        private const string DisabledItems = @"Software\Microsoft\Office\16.0\Excel\Resiliency\DisabledItems";

        /// <summary>
        /// This is read anew on each use. If the variable is unset it is null, and the Path.Combine
        /// calls that use it throw.
        /// </summary>
        private static string Store => Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");

        [Fact]
        public void StartsWithItsScreenAndMenu()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, StartSteps);
        }

        // J1, J8-J11: the environment check (Excel found, not 64-bit: no message), the start screen and the menu with
        // readable captions, Service and Service-TAN hidden while their plug-in reports not installed; the release
        // notes' question on the first start only; Schliessen and Beenden end the program. Excel's record of the
        // disabled add-in brings its warning.
        private static void StartSteps()
        {
            // This is the first start, so the release notes' question comes right after the shell.
            // It must be answered before the shell is activated, because Activate waits until no
            // dialog covers the shell.
            Programs.Start(user =>
            {
                Form shell = user.Wait("ShellForm");
                Assert.Contains("Neuerungen", user.Answer("No"));
                user.Activate(shell);
                // The lambda runs its asserts inside On, where the shell's controls are read; the
                // 0 it returns is not used.
                user.On(shell, () =>
                {
                    foreach (string button in new[] { "btNeuanlage", "btVerwaltung", "btRwDaten", "btProtokoll", "btSchliessen" })
                        Assert.True(User.Find(shell, button).Visible, button);
                    var menu = shell.MainMenuStrip.Items.Cast<ToolStripMenuItem>().ToList();
                    Assert.Equal(new[] { "Datei", "Extras", "Hilfe" }, menu.Select(m => m.Text));
                    // Separators drop out through OfType, and Available leaves out the hidden
                    // entries, so the Service items must not appear here.
                    var entries = menu.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Where(i => i.Available).Select(i => i.Text);
                    Assert.Equal(new[] { "Neuanlagen", "Verwaltung", "Beenden", "Einstellungen", "Protokoll", "Info" }, entries);
                    return 0;
                });
                // Schliessen ends this first run; Start returns only once the program has ended.
                user.Click(shell, "btSchliessen");
            });
            // Excel's record of the add-in it disabled, removed afterwards down to the first key that was not there.
            string created = DisabledItems;
            // This walks the path's prefixes at each backslash: "Software", then
            // "Software\Microsoft", and so on. The first missing prefix, e.g.
            // "Software\Microsoft\Office", is the top of what CreateSubKey will add. IndexOf
            // returns -1 after the last backslash, which ends the loop.
            for (int i = DisabledItems.IndexOf('\\'); i > 0; i = DisabledItems.IndexOf('\\', i + 1))
                if (Registry.LocalMachine.OpenSubKey(DisabledItems.Substring(0, i)) == null)
                {
                    created = DisabledItems.Substring(0, i);
                    break;
                }
            // CreateSubKey also makes every missing key above DisabledItems. The launcher's next
            // start finds the add-in's value there.
            Registry.LocalMachine.CreateSubKey(DisabledItems).SetValue("HookCairo.Connect", new byte[] { 1 });
            try
            {
                // This is the second start: the release notes are not asked again, so the first
                // message is the disabled add-in's warning, and it comes before the shell. The
                // one-second sleep gives any further message time to show before the check that
                // none is open.
                Programs.Start(user =>
                {
                    Assert.Contains("deaktiviert", user.Answer());
                    Form shell = user.Activate(user.Wait("ShellForm"));
                    System.Threading.Thread.Sleep(1000);
                    Assert.DoesNotContain("MessageForm", User.Describe());
                    user.Menu(shell, "File.Exit");
                });
            }
            finally
            {
                // DeleteSubKeyTree removes the whole subtree that was created. Passing false means
                // a missing key raises no error, and the finally block restores the registry even
                // when the steps fail.
                Registry.LocalMachine.DeleteSubKeyTree(created, false);
            }
        }

        [Fact]
        public void NeuanlageMakesTheBookOfTheFiscalYear()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, NeuanlageSteps);
        }

        // J2: Kasse for a short fiscal year (01.01.–20.06.2025). The new workbook stays open in Excel, where the user
        // saves it with its own Speichern into the active data path.
        private static void NeuanlageSteps()
        {
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btNeuanlage");
                Form wizard = user.Wait("Neuanlage");
                user.Click(wizard, "Kasse erfassen");
                user.Click(wizard, "Weiter >");
                // The Kasse page is looked up only after Weiter, once the wizard shows it.
                Control page = user.On(wizard, () => User.Find(wizard, "MandantKasseView"));
                user.Type(page, "txtName", "Muster GmbH");
                user.Type(page, "txtBeginn", "01.01.2025");
                user.Type(page, "txtEnde", "20.06.2025");
                user.Type(page, "txtKonto", "1000");
                user.Click(wizard, "Weiter >");
                user.Press(wizard, "Fertig stellen");
                Assert.Contains("'Kasse erfassen' wurde erfolgreich angelegt", user.Answer());
            });
            // The wizard leaves its book open, and Single fails unless exactly one workbook is
            // open across all running Excel instances.
            Excel.Workbook book = Excel.Application.Running.SelectMany(e => e.Workbooks.Cast<Excel.Workbook>()).Single();
            // The save runs on the UI thread through the server's document. The second lambda
            // plays the user and answers Speichern's question with Yes.
            string file = Ui.Run(() =>
            {
                var dokument = new Server.KWEDokument { XlWorkbook = book };
                Assert.Equal(dokument.FILESAVE_OK, dokument.Speichern(false));
                return book.FullName;
            }, user => user.Answer("Yes")); // the store lies outside 'Dokumente'
            // The book is saved into the store's Daten folder, under the T0000180 subfolder.
            Assert.Equal(Path.Combine(Store, "Daten", "T0000180"), Path.GetDirectoryName(file));

            // The saved file is read in a fresh Excel instance, so the check sees what reached the
            // disk. Programs.Steps quits that instance after the steps.
            Excel.Workbook saved = new Excel.Application().Workbooks.Open(file);
            // A year from 01.01 to 20.06 gives six month sheets. The filter keeps only the month
            // names, not sheets such as Eintragungen.
            Assert.Equal(new[] { "01.2025", "02.2025", "03.2025", "04.2025", "05.2025", "06.2025" },
                Books.SheetNames(saved).Where(n => n.EndsWith(".2025")));
            // The short year's end cuts the last month: 06.2025 runs from the 1st to the 20th.
            Assert.Equal((new DateTime(2025, 6, 1), new DateTime(2025, 6, 20)), Dates(Books.Sheet(saved, "06.2025")));
            Assert.NotNull(Books.Sheet(saved, "Eintragungen").UsedRange.Find("Muster GmbH"));
        }

        // Start and end date of a month sheet.
        private static (DateTime, DateTime) Dates(Excel.Worksheet sheet)
        {
            // For a Kasse book, SheetConstants gives the rows and the column of a month sheet's
            // start and end date.
            var cells = new SheetConstants(new Stammdaten { Typ = AnlageTyp.Kasse });
            // Value2 holds an OLE Automation date as a double; FromOADate turns it into a
            // DateTime.
            DateTime Date(int row) => DateTime.FromOADate(Convert.ToDouble(((Excel.Range)sheet.Cells[row, cells.COL_DAT_CURRENT]).Value2));
            return (Date(cells.ROW_DAT_START), Date(cells.ROW_DAT_END));
        }

        [Fact]
        public void WizardChecksTheMasterData()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, WizardSteps);
        }

        // The wizard goes on only with a variant chosen, a name, the start of the fiscal year and a valid account
        // (Kasse: below 100000000; Ware: account length 4 to 8).
        private static void WizardSteps()
        {
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btNeuanlage");
                Form wizard = user.Wait("Neuanlage");
                // Weiter with no variant chosen keeps the first page, and this hint on it is
                // asserted.
                user.Click(wizard, "Weiter >");
                Assert.NotNull(user.On(wizard, () => User.Find(wizard, "Wählen Sie eine der nachfolgenden Erfassungsvarianten aus.")));
                user.Click(wizard, "Kasse erfassen");
                user.Click(wizard, "Weiter >");
                user.Press(wizard, "Weiter >");
                // StartsWith is used because further lines may follow the missing name and the
                // missing start.
                Assert.StartsWith("Die Angaben sind noch nicht vollständig:\n- Hinterlegen Sie einen Namen\n- Hinterlegen Sie den Wirtschaftsjahresbeginn\n",
                    user.Answer());
                Control page = user.On(wizard, () => User.Find(wizard, "MandantKasseView"));
                user.Type(page, "txtName", "Muster GmbH");
                user.Type(page, "txtBeginn", "01.01.2025");
                // 100000000 is the first value outside the rule "below 100000000", so this account
                // must be rejected.
                user.Type(page, "txtKonto", "100000000");
                user.Press(wizard, "Weiter >");
                Assert.EndsWith("- Hinterlegen Sie ein gültiges Konto\n", user.Answer());

                user.Click(wizard, "< Zurück");
                user.Click(wizard, "Warenein-/ausgang erfassen");
                user.Click(wizard, "Weiter >");
                page = user.On(wizard, () => User.Find(wizard, "MandantView"));
                user.Type(page, "txtName", "Waren KG");
                user.Type(page, "txtBeginn", "01.07.2025");
                // 3 and 9 lie just outside the allowed lengths 4 to 8; each must bring the
                // message.
                foreach (string length in new[] { "3", "9" })
                {
                    user.Type(page, "txtKontenlaenge", length);
                    user.Press(wizard, "Weiter >");
                    Assert.EndsWith(":\n- Hinterlegen Sie eine gültige Kontenlänge\n", user.Answer());
                }
                // 8 is the top of the range. SpinUntil returns false when no message appears
                // within 2 seconds, and the tree from Describe is shown if one does.
                user.Type(page, "txtKontenlaenge", "8");
                user.Press(wizard, "Weiter >");
                Assert.False(System.Threading.SpinWait.SpinUntil(() => User.Describe().Contains("MessageForm"), 2000), User.Describe());
                // The summary page repeats the name and the account length that were entered.
                Assert.Equal(("Waren KG", "8"), user.On(wizard, () => (User.Find(wizard, "lblName").Text, User.Find(wizard, "lblKtoLaenge").Text)));
                // Cancelling the wizard through its CancelButton ends it without a new book, so
                // the shell becomes active again for File.Exit.
                user.On(wizard, () => { ((Button)wizard.CancelButton).PerformClick(); return 0; }); // Abbrechen
                user.Menu(user.Activate(shell), "File.Exit");
            });
        }

        [Fact]
        public void AYearFromMidMonthGetsThirteenMonthSheets()
        {
            using (new TestStore())
            {
                // A year from the 15th touches 13 months: the first sheet starts on the 15th, the last ends on the
                // fiscal year's end.
                Stammdaten stammdaten = Books.Kasse();
                // From 15.01.2025 to 14.01.2026 the months are 01.2025 (15th to 31st), 02.2025 to
                // 12.2025 (11 sheets) and 01.2026 (1st to 14th): 13 in all.
                stammdaten.WjBeginn = new DateTime(2025, 1, 15);
                stammdaten.WjEnde = new DateTime(2026, 1, 14);
                Excel.Workbook book = Ui.Run(() =>
                {
                    // The Neuanlage work item is taken from the work item manager by its interface
                    // and run directly, with no wizard. The host is disposed before Ui.Run
                    // returns, but the workbook stays open.
                    using (var host = new Business.ServiceHost())
                    {
                        var neuanlage = (INeuanlage)host.Get<Torderel.Framework.PresentationModel.IWorkItemManager>().GetWorkItem(host.Root, typeof(INeuanlage));
                        neuanlage.NeuanlageStammdaten = stammdaten;
                        ((Torderel.Framework.WorkItemModel.WorkItem)neuanlage).Run();
                        Assert.True(neuanlage.Success, neuanlage.Error);
                        return (Excel.Workbook)neuanlage.ContextTarget.Workbook;
                    }
                });
                try
                {
                    // The month sheets are the names shaped "MM.YYYY": seven characters with a dot
                    // at index 2.
                    string[] months = Books.SheetNames(book).Where(n => n.Length == 7 && n[2] == '.').ToArray();
                    Assert.Equal(13, months.Length);
                    Assert.Equal(("01.2025", "01.2026"), (months.First(), months.Last()));
                    Assert.Equal((new DateTime(2025, 1, 15), new DateTime(2025, 1, 31)), Dates(Books.Sheet(book, "01.2025")));
                    Assert.Equal((new DateTime(2025, 12, 1), new DateTime(2025, 12, 31)), Dates(Books.Sheet(book, "12.2025")));
                    Assert.Equal((new DateTime(2026, 1, 1), new DateTime(2026, 1, 14)), Dates(Books.Sheet(book, "01.2026")));
                }
                finally
                {
                    // This test does not run through Programs.Run, whose cleanup quits Excel, so
                    // it quits the book's Excel itself, even when an assert fails.
                    book.Application.Quit();
                }
            }
        }

        [Fact]
        public void RwDatenFillsTheMasterDataOfTheChosenClient()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, RwSteps);
        }

        // J3: the clients of the accounting data; the chosen one's data in the master data view, whose own button
        // browses again, once.
        private static void RwSteps()
        {
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btRwDaten");
                // btRwDaten opens the client list, and Choose picks the named row in it.
                Choose(user, "Café am Markt, Inh. Petra Vogel");
                Control view = user.On(shell, () => User.Find(shell, "MandantView"));
                // The view is filled once the chosen client's data are read.
                System.Threading.SpinWait.SpinUntil(() => user.On(view, () => User.Find(view, "txtName").Text) != "", 5000);
                Assert.Equal(("Café am Markt, Inh. Petra Vogel", "29098", "10002"),
                    user.On(view, () => (User.Find(view, "txtName").Text, User.Find(view, "txtBerater").Text, User.Find(view, "txtMandant").Text)));
                // The view's own button opens the same client list once more.
                user.Press(view, "btAuswahl");
                Choose(user, "Blumenhaus Lindner KG");
                Assert.True(System.Threading.SpinWait.SpinUntil(() => user.On(view, () => User.Find(view, "txtName").Text) == "Blumenhaus Lindner KG", 5000));
                // After the second choice no client list may be open again.
                Assert.DoesNotContain("Mandant auswählen", User.Describe());
                user.Menu(user.Activate(shell), "File.Exit");
            });
        }

        // In the client list: the row with that name, then OK.
        private static void Choose(User user, string name)
        {
            // First throws if no row holds a cell equal to the name. The static Equals also
            // handles cells whose value is null.
            Form browse = user.Wait("Mandant auswählen");
            Assert.True(user.On(browse, () =>
            {
                var grid = All(browse).OfType<DataGridView>().Single();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, name)));
                grid.CurrentCell = row.Cells[0];
                // Setting CurrentCell selects the row that OK takes over. The result asserts that
                // the list showed at least three rows.
                return grid.Rows.Count >= 3;
            }));
            user.Click(browse, "OK");
            // This waits up to 5 seconds for the list to close; the result is not checked.
            System.Threading.SpinWait.SpinUntil(() => !User.Describe().Contains("Mandant auswählen"), 5000);
        }

        /// <summary>
        /// This lists all controls below root, depth first, each control before its children. It is
        /// used to find controls by type rather than by name.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        [Fact]
        public void VerwaltungStartsTheVerwaltung()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, VerwaltungSteps);
        }

        // J4: the Verwaltung program started, the launcher closed.
        private static void VerwaltungSteps()
        {
            // Only a process started after this moment, less one second, counts as the one the
            // launcher starts.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // The launcher closes as it starts the Verwaltung, so Start returns without an exit
            // from the menu.
            Programs.Start(user => user.Click(user.Shell(), "btVerwaltung"));
            Process verwaltung = null;
            // The assignment inside the predicate keeps the process that was found. The test's own
            // process is excluded, and the search stops after 10 seconds with verwaltung left
            // null.
            System.Threading.SpinWait.SpinUntil(() => (verwaltung = Process.GetProcesses().Where(p => p.Id != Process.GetCurrentProcess().Id)
                .FirstOrDefault(p => CommandLine(p).Contains("Torderel.SolvaVel.Verwaltung.exe") && p.StartTime >= start)) != null, TimeSpan.FromSeconds(10));
            Assert.NotNull(verwaltung);
            // The Verwaltung is killed so it does not outlive the test.
            verwaltung.Kill();
        }

        private static string CommandLine(Process process)
        {
            try
            {
                // This reads Linux's /proc entry, whose arguments are separated by NUL characters,
                // so Contains still finds the exe name.
                return File.ReadAllText("/proc/" + process.Id + "/cmdline");
            }
            catch (Exception)
            {
                // Any failure, such as a process that has ended or a missing /proc, counts as no
                // match.
                return "";
            }
        }

        [Fact]
        public void ProtokollOpensTheLogFile()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, ProtokollSteps);
        }

        // J5: the log file, made if missing, opened in its program (Mono opens a document through xdg-open; without
        // it the start fails and the program shows the error).
        private static void ProtokollSteps()
        {
            // The log is deleted first, so the later check proves that btProtokoll creates it.
            string log = Path.Combine(Store, "Log", "T0000180", "KB_" + Environment.MachineName + ".log");
            if (File.Exists(log))
                File.Delete(log);
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Press(shell, "btProtokoll");
                // A message shows only if opening the log failed; it is answered if it appears
                // within 3 seconds.
                if (System.Threading.SpinWait.SpinUntil(() => User.Describe().Contains("MessageForm"), 3000))
                    user.Answer();
                // The file must exist whether or not the log could be opened.
                Assert.True(File.Exists(log));
                user.Menu(user.Activate(shell), "File.Exit");
            });
        }

        [Fact]
        public void SettingsAreSavedToTheConfigDb()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, SettingsSteps);
        }

        // J6: the three pages; OK stores what was changed.
        private static void SettingsSteps()
        {
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Menu(shell, "Others.Settings");
                Form dialog = user.Wait("Einstellungen Servicetool");
                // The dialog's single ListBox switches between its three pages.
                var pages = user.On(dialog, () => All(dialog).OfType<ListBox>().Single());
                Assert.Equal(new[] { "Allgemein", "Microsoft Excel", "System" }, user.On(dialog, () => pages.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
                // Index 1 is Microsoft Excel and index 2 is System, in the order asserted above.
                user.On(dialog, () => pages.SelectedIndex = 1);
                user.Click(dialog, "Immer neue Excel-Anwendung verwenden");
                user.On(dialog, () => pages.SelectedIndex = 2);
                user.Click(dialog, "Protokollierung");
                user.Click(dialog, "Anzeige");
                user.Click(dialog, "OK");
                user.Menu(user.Activate(shell), "File.Exit");
            });
            using (var host = new Business.ServiceHost())
            {
                var environment = host.Get<IEnvironmentService>();
                // These values are read back through a new ServiceHost after the program has
                // ended: the three checkboxes clicked on the Excel and System pages, stored on OK.
                Assert.Equal((1u, 1u, "0"), (environment.GetSetting("NeuesExcelVerwenden"), environment.GetSetting("Logging"), environment.GetSetting("ShowProgress")));
                // Turning logging on also stores a LogDatum.
                Assert.NotEqual("", environment.GetSetting("LogDatum"));
            }
        }

        [Fact]
        public void ExpiredLoggingIsSwitchedOffWhenTheSettingsAreRead()
        {
            using (new TestStore())
            using (var host = new Business.ServiceHost())
            {
                var environment = host.Get<IEnvironmentService>();
                Settings settings = host.Get<ISettingsService>().ReadSettings();
                settings.Protokollierung = true;
                // Logging is switched on and stored before its date is set back.
                host.Get<ISettingsService>().WriteSettings(settings);
                // The date is written in the current culture's format, 25 hours in the past.
                environment.SetSetting("LogDatum", DateTime.Now.AddHours(-25).ToString(System.Globalization.CultureInfo.CurrentCulture));
                // Reading the settings alone must switch the expired logging off and store Logging
                // 0 with an empty LogDatum.
                Assert.False(host.Get<ISettingsService>().ReadSettings().Protokollierung);
                Assert.Equal((0u, ""), (environment.GetSetting("Logging"), environment.GetSetting("LogDatum")));
            }
        }

        [Fact]
        public void InfoShowsTheComponents()
        {
            using (new TestStore())
                Programs.Run(Programs.Launcher, InfoSteps);
        }

        // J7
        private static void InfoSteps()
        {
            Programs.Start(user =>
            {
                Form shell = user.Shell();
                user.Menu(shell, "Help.Info");
                Form info = user.Wait("Info");
                user.On(info, () =>
                {
                    // Find is given the label's text here, not a control name.
                    Assert.NotNull(User.Find(info, "Kassen- und Warenerfassung für Excel 1.0"));
                    var components = All(info).OfType<ListView>().Single();
                    Assert.Equal(new[] { "Produktname", "Produktversion", "MainVersion", "Build", "Installationsdatum" }, components.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                    // Each item's Text is the first column, Produktname.
                    Assert.Contains("Kassen- und Warenerfassung für Excel", components.Items.Cast<ListViewItem>().Select(i => i.Text));
                    return 0;
                });
                user.Click(info, "OK");
                user.Menu(user.Activate(shell), "File.Exit");
            });
        }
    }
}
