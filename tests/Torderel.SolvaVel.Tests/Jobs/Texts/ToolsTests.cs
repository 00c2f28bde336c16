/*
 * Calls the small COM helpers of the workbooks' macros the way the macros do and checks what they
 * return. Most tests run inside a TestStore, so settings, paths and logs go to a fresh folder. The
 * help and logging calls go through Ui.Run, so they run on the shared UI thread. Global trace
 * settings and registry keys that a test changes are put back in finally blocks, so later tests
 * see the previous state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server;
using Torderel.SolvaVel.Tests.Business;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Texts
{
    /// <summary>The small COM classes the workbooks' macros use (J31–J36), called as the macros call them.</summary>
    public class ToolsTests
    {
        [Fact]
        public void HelpMapsTheMacrosTopicNamesAndOpensTheHelpFile()
        {
            using (new TestStore())
            using (var help = new Help())
            {
                // GetID is used as a converter from each macro topic name to its number. The
                // unrecognised name HLPID_X gives 1000.
                Assert.Equal(new[] { 2600, 1440, 1090, 1200, 1400, 1120, 1000 }, Array.ConvertAll(
                    new[] { "HLPID_ZAEHLPROTOKOLL", "HLPID_FRMFEHLER", "HLPID_GOB", "HLPID_VORLAGEN", "HLPID_ERFASSUNG", "HLPID_PRINTSETUP", "HLPID_X" }, help.GetID));
                // No DvSolvaVel.chm ships and Mono has no help viewer: the call returns without showing anything.
                Assert.True(Ui.Run(() => help.HoleHilfe(2600)));
            }
        }

        [Fact]
        public void RegistryReadsTheCurrentUsersKey()
        {
            const string key = @"Software\Torderel\KweTexteTest";
            using (new TestStore())
            {
                // This writes to the real HKEY_CURRENT_USER hive, not to the test store, so the
                // key is removed in the finally below.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key).SetValue("Pfad", "C:\\Daten");
                try
                {
                    var registry = new Registry();
                    Assert.True(registry.RegistryPfadExistiert(registry.HKEY_CURRENT_USER, key));
                    Assert.True(registry.RegistryWertLesen(registry.HKEY_CURRENT_USER, key, "Pfad", out string value));
                    Assert.Equal("C:\\Daten", value);
                    // A missing value makes the read return false and sets the out value to null,
                    // not to an empty string.
                    Assert.False(registry.RegistryWertLesen(registry.HKEY_CURRENT_USER, key, "Fehlt", out value));
                    Assert.Null(value);
                }
                finally
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(key);
                }
            }
        }

        [Fact]
        public void KonfigDBAnswersForInstalledComponentsOnly()
        {
            using (new TestStore())
            {
                var konfig = new KonfigDB();
                Assert.True(konfig.ComponentExists("IRW02230"));
                Assert.False(konfig.ComponentExists("A0000100")); // known, but its program is not installed
                // An installed component gives its version, and an unknown one gives an empty
                // string.
                Assert.Equal("1.0", konfig.GetKompVersion("T0000180", ""));
                Assert.Equal("", konfig.GetKompVersion("X0000000", ""));
            }
        }

        [Fact]
        public void LoggingWritesTheMacrosLinesWhileDiagnosticLoggingIsOn()
        {
            using (var store = new TestStore())
            {
                // Tracer settings are process-wide, and logging changes them, so they are saved
                // here and restored in finally.
                string previousFile = Tracer.TraceManager.LogFile;
                Level previousLevel = Tracer.TraceManager.TraceLevel;
                try
                {
                    using (var host = new ServiceHost())
                    {
                        // Switched on as the launcher's settings do: for one day from now.
                        host.Get<IEnvironmentService>().SetSetting("Logging", 1);
                        // The date is written in de-DE format, the culture the UI thread runs in.
                        host.Get<IEnvironmentService>().SetSetting("LogDatum", DateTime.Now.ToString(new CultureInfo("de-DE")));
                    }
                    Tracer.TraceManager.LogFile = null; // the host names the log file of this store
                    // Ui.Run returns only after the Logging object has been used and disposed on
                    // the UI thread. The log file is read only after that.
                    Ui.Run(() =>
                    {
                        using (var logging = new Logging { Module = "Kasse", ThreadID = 7 })
                        {
                            logging.DoLog("Buchen gestartet");
                            logging.DoLogPerm("Export fehlgeschlagen");
                        }
                    });
                    // The log is found by the store folder, the Log subfolder, the component
                    // folder and the machine name.
                    string[] log = File.ReadAllLines(Path.Combine(store.Folder, "Log", "T0000180", "KB_" + Environment.MachineName + ".log"));
                    // DoLog writes at Verbose level and DoLogPerm at Error level. Each line ends
                    // with module, thread id and text, separated by semicolons.
                    Assert.Contains(log, line => line.Contains(";Verbose;") && line.EndsWith(";Kasse;7;Buchen gestartet"));
                    Assert.Contains(log, line => line.Contains(";Error;") && line.EndsWith(";Kasse;7;Export fehlgeschlagen"));
                }
                finally
                {
                    Tracer.TraceManager.LogFile = previousFile;
                    Tracer.TraceManager.TraceLevel = previousLevel;
                }
            }
        }

        [Fact]
        public void PfadeGivesTheProgramFolder()
        {
            using (new TestStore())
            {
                string folder = Path.GetDirectoryName(typeof(Manager).Assembly.Location);
                // The returned path is made absolute and its trailing separator is removed, so it
                // compares exactly with the assembly's folder.
                Assert.Equal(folder, Path.GetFullPath(new Pfade().GetProgrammPfad()).TrimEnd(Path.DirectorySeparatorChar));
            }
        }

        [Fact]
        public void ManagerAndVorlagenEncodeBase64AsUtf8AndReportTheDllVersion()
        {
            var manager = new Manager();
            var vorlagen = new KWEVorlagen();
            // In UTF-8, ä is the two bytes C3 A4, which Base64 writes as w6Q=.
            Assert.Equal("w6Q=", manager.EncodeBase64("ä"));
            Assert.Equal("w6Q=", vorlagen.EncodeBase64("ä"));
            // The round trip crosses the two classes, so their encodings must agree.
            Assert.Equal("Bürobedarf 19 %", manager.DecodeBase64(vorlagen.EncodeBase64("Bürobedarf 19 %")));
            Assert.Equal("Bürobedarf 19 %", vorlagen.DecodeBase64(manager.EncodeBase64("Bürobedarf 19 %")));
            // Input that is not Base64 throws instead of returning a value.
            Assert.Throws<FormatException>(() => manager.DecodeBase64("kein Base64"));
            Assert.Equal(typeof(Manager).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, manager.DllVersion());
        }
    }
}
