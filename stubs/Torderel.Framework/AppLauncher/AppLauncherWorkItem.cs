// Part of the replacement of the application framework Torderel.Framework: the work item that handles a start through
// the application launcher ("<program> -applauncher <caller>").
using System;
using System.Globalization;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.AppLauncher
{
    public interface IAppLauncherWorkItem
    {
        // The caller named after -applauncher on the command line, or null for a start without the launcher.
        string Caller { get; }
    }
}

namespace Torderel.Framework.AppLauncher.Utilities
{
    // Looked up by its type name in the type catalogue; run once when the shell starts.
    public class AppLauncherWorkItem : WorkItem, Torderel.Framework.AppLauncher.IAppLauncherWorkItem
    {
        public const string CallerStateKey = "AppLauncherCaller";

        public string Caller { get; private set; }

        protected override void OnRunStarted()
        {
            string[] arguments = System.Environment.GetCommandLineArgs();
            int index = Array.FindIndex(arguments, a => string.Equals(a, "-applauncher", StringComparison.OrdinalIgnoreCase));
            Caller = index >= 0 && index + 1 < arguments.Length ? arguments[index + 1] : null;
            RootWorkItem.State[CallerStateKey] = Caller;
            Tracer.Verbose("Framework", "Started {0}", Caller == null ? "directly" : string.Format(CultureInfo.InvariantCulture, "by the application launcher ({0})", Caller));
        }
    }
}
