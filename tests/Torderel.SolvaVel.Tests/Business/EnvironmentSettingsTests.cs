/*
 * Checks the settings and environment services against the configuration store that a TestStore
 * sets up, reached through a ServiceHost. Each test nests the host inside the store's using, so
 * the host is disposed first. The first test covers the settings round trip and the defaults that
 * are written back. The second covers the one-day logging window. The third covers the list of
 * data paths and which one is active.
 */
using System;
using System.Globalization;
using System.Linq;
using Torderel.ConfigDB;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Xunit;

namespace Torderel.SolvaVel.Tests.Business
{
    public class EnvironmentSettingsTests
    {
        [Fact]
        public void SettingsRoundTripThroughTheConfigDbWithDefaultsForMissingKeys()
        {
            using (new TestStore())
            using (var host = new ServiceHost())
            {
                var service = host.Get<ISettingsService>();
                var environment = host.Get<IEnvironmentService>();
                // A fresh store has nothing stored, so ReadSettings must give false and 0, and it
                // must have stored NeuesExcelVerwenden. GetSetting reads that value back as an
                // unsigned 0, hence 0u.
                var read = service.ReadSettings();
                Assert.False(read.NeuesExcelVerwenden);
                Assert.Equal(0, read.OpenExcelMode);
                Assert.Equal(0u, environment.GetSetting("NeuesExcelVerwenden"));

                read.NeuesExcelVerwenden = true;
                read.OpenExcelMode = 2;
                read.NeuerungenLetzteVersion = "3.1";
                // The test replaces read with a new ReadSettings result, so the following
                // assertions prove the values came back from the store and not from the object
                // just written.
                service.WriteSettings(read);
                read = service.ReadSettings();
                Assert.True(read.NeuesExcelVerwenden);
                Assert.Equal(2, read.OpenExcelMode);
                Assert.Equal("3.1", read.NeuerungenLetzteVersion);

                // One key missing: all settings fall back to their defaults, which are written back.
                host.Get<IConfigDBManager>().ConfigDB.GetComponent("T0000180").GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).RemoveEntry("OpenExcelMode");
                // NeuesExcelVerwenden was stored as true two steps earlier. Its false here is what
                // shows that the whole set fell back, not only the removed OpenExcelMode.
                read = service.ReadSettings();
                Assert.False(read.NeuesExcelVerwenden);
                Assert.Equal(0u, environment.GetSetting("OpenExcelMode"));

                // Without stored e-mail templates the program's default is the one, active template.
                var mails = service.ReadEmailSettings();
                // Count 1 together with AktivEMail means the default list holds a single template,
                // and that template is also the active one. Its subject still carries its %…%
                // placeholders at this point.
                Assert.Equal(1, mails.Count);
                Assert.Equal("%SolvaVelTyp% - Exportdaten vom %AktDatum%", mails.AktivEMail.Betreff);
                mails.AktivEMail.Empfaenger = "kanzlei@example.org";
                service.WriteEmailSettings(mails);
                // ReadEmails reads the templates back from the store. Single checks that writing
                // kept exactly one template, and the recipient check shows that the change was
                // saved.
                Assert.Equal("kanzlei@example.org", service.ReadEmails().Single().Empfaenger);
            }
        }

        [Fact]
        public void LoggingIsActiveForOneDayAfterItWasSwitchedOn()
        {
            using (new TestStore())
            using (var host = new ServiceHost())
            {
                var environment = host.Get<IEnvironmentService>();
                // Logging set to 1 is not enough on its own: while LogDatum is missing,
                // IsLoggingActive reports false.
                environment.SetSetting("Logging", 1);
                Assert.False(environment.IsLoggingActive());
                // LogDatum is written in the current culture, which the host has set to German. 23
                // hours back lies inside the one-day window, so logging counts as active.
                environment.SetSetting("LogDatum", DateTime.Now.AddHours(-23).ToString(CultureInfo.CurrentCulture));
                Assert.True(environment.IsLoggingActive());
                // Setting Logging back to 0 ends logging even though the date is still inside the
                // window.
                environment.SetSetting("Logging", 0);
                Assert.False(environment.IsLoggingActive());

                environment.SetSetting("Logging", 1);
                // 25 hours back is past the window. The check reports false and also resets the
                // stored date to an empty string and Logging to 0, as the next two assertions read
                // back.
                environment.SetSetting("LogDatum", DateTime.Now.AddHours(-25).ToString(CultureInfo.CurrentCulture));
                Assert.False(environment.IsLoggingActive());
                Assert.Equal("", environment.GetSetting("LogDatum"));
                Assert.Equal(0u, environment.GetSetting("Logging"));
            }
        }

        [Fact]
        public void DataPathsAreAddedActivatedAndDeleted()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            {
                var environment = host.Get<IEnvironmentService>();
                // With no paths added, the active path is the old data path. daten keeps that
                // value for the reactivation at the end.
                var daten = environment.GetActiveDataPath();
                Assert.Equal(environment.GetOldDatapath(), daten);

                environment.AddDatenpfad(store.Folder + "/Eins");
                // Only this path is given with a closing backslash. ReadPfade lists every path
                // with exactly one closing backslash, so a backslash is added only where it is
                // missing.
                environment.AddDatenpfad(store.Folder + "/Zwei\\");
                environment.AddDatenpfad(store.Folder + "/Drei");
                var pfade = environment.ReadPfade();
                // Skip(1) passes over entry 0, the Daten folder, which stays first. The added
                // paths follow in the order they were added.
                Assert.Equal(new[] { "/Eins\\", "/Zwei\\", "/Drei\\" }.Select(p => store.Folder + p), pfade.Skip(1).Select(p => p.Name));

                // Activating and deleting take the Pfad as listed; the paths behind the deleted one move up.
                environment.SetActiveDatenpfad(pfade[1]);
                // pfade is the list read before these changes, so pfade[1] is Eins and pfade[2] is
                // Zwei.
                environment.DeleteDatenpfad(pfade[2]);
                Assert.Equal(new[] { "/Eins\\", "/Drei\\" }.Select(p => store.Folder + p), environment.ReadPfade().Skip(1).Select(p => p.Name));
                // Once Zwei is deleted, Drei moves up into the key of the second added path.
                Assert.Equal(store.Folder + "/Drei\\", environment.GetSetting("KWEDatenpfad_2"));
                Assert.Equal(store.Folder + "/Eins\\", environment.GetActiveDataPath());
                // Exactly one entry in the list is flagged active.
                Assert.Equal(new[] { store.Folder + "/Eins\\" }, environment.ReadPfade().Where(p => p.Aktiv).Select(p => p.Name));

                // An unknown path is not activated; the Daten folder is (index 0).
                environment.SetActiveDatenpfad(new Pfad { Name = store.Folder + "/Vier" });
                Assert.Equal(store.Folder + "/Eins\\", environment.GetActiveDataPath());
                // A new Pfad carrying only the Daten folder's name is enough to activate it, so
                // matching goes by name.
                environment.SetActiveDatenpfad(new Pfad { Name = daten });
                Assert.Equal(daten, environment.GetActiveDataPath());
            }
        }
    }
}
