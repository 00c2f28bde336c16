using System;
using System.IO;
using Xunit;

// The tests share process-wide state (the settings store named by an environment variable, the registry, the
// Windows Forms thread), so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torderel.SolvaVel.Tests
{
    /// <summary>Points the configuration database (settings, data paths, outbox) at a fresh folder for one test.</summary>
    public sealed class TestStore : IDisposable
    {
        private readonly string previous = Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");

        public TestStore()
        {
            Folder = Path.Combine(Path.GetTempPath(), "kwe-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("TORDEREL_CONFIGDB", Folder);
        }

        public string Folder { get; }

        public void Dispose()
        {
            // The Excel instances a test started end with it, as its files do.
            foreach (var excel in Microsoft.Office.Interop.Excel.Application.Running.ToArray())
                excel.Quit();
            Environment.SetEnvironmentVariable("TORDEREL_CONFIGDB", previous);
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
