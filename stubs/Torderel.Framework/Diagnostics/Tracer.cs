// Part of the replacement of the application framework Torderel.Framework: tracing into the application's log file.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Torderel.Framework.Diagnostics
{
    // Ordered from "nothing" to "everything": a level is written when it is not above TraceLevel.
    public enum Level
    {
        Off,
        Error,
        Warning,
        Information,
        Verbose,
        Debug,
        Data
    }

    public interface ITraceManager
    {
        Level TraceLevel { get; set; }

        // File the lines go to; null writes nothing.
        string LogFile { get; set; }

        bool ShouldTrace(Level level);
    }

    public interface IMethodTrace : IDisposable
    {
        object ReturnValue { get; set; }
    }

    public static class Tracer
    {
        private static readonly TraceManager Manager = new TraceManager();

        public static ITraceManager TraceManager => Manager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod() => Begin(null, null, null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(object instance) => Begin(null, instance, null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(object instance, params object[] args) => Begin(null, instance, args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMethodTrace TraceMethod(string category, object instance, params object[] args) => Begin(category, instance, args);

        public static void Write(Level level, string category, string format, params object[] args) => Manager.Write(level, category, format, args);

        public static void Error(Exception exception) => Manager.Write(Level.Error, null, Describe(exception), null);

        public static void Error(string category, Exception exception) => Manager.Write(Level.Error, category, Describe(exception), null);

        public static void Error(string category, Exception exception, string message) => Manager.Write(Level.Error, category, message + " " + Describe(exception), null);

        public static void Error(string category, string format, params object[] args) => Manager.Write(Level.Error, category, format, args);

        public static void ErrorException(string category, Exception exception) => Error(category, exception);

        public static void Information(string category, string format, params object[] args) => Manager.Write(Level.Information, category, format, args);

        public static void Verbose(string category, Exception exception) => Manager.Write(Level.Verbose, category, Describe(exception), null);

        public static void Verbose(string category, string format, params object[] args) => Manager.Write(Level.Verbose, category, format, args);

        private static string Describe(Exception exception) => exception == null ? "(null)" : exception.ToString();

        private static IMethodTrace Begin(string category, object instance, object[] args)
        {
            if (!Manager.ShouldTrace(Level.Debug))
                return MethodTrace.None;
            try
            {
                // Frame 0 is Begin, frame 1 TraceMethod, frame 2 the traced method.
                var method = new StackFrame(2, false).GetMethod();
                string name = (method?.DeclaringType?.Name ?? instance?.GetType().Name) + "." + method?.Name;
                string arguments = args == null ? "" : string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
                var trace = new MethodTrace(category, name);
                Manager.Write(Level.Debug, category, "-> " + name + "(" + arguments + ")", null);
                return trace;
            }
            catch (Exception)
            {
                return MethodTrace.None;
            }
        }

        private sealed class MethodTrace : IMethodTrace
        {
            public static readonly MethodTrace None = new MethodTrace(null, null);
            private readonly string category;
            private readonly string name;
            private readonly Stopwatch watch;

            public MethodTrace(string category, string name)
            {
                this.category = category;
                this.name = name;
                if (name != null)
                    watch = Stopwatch.StartNew();
            }

            public object ReturnValue { get; set; }

            public void Dispose()
            {
                if (name == null)
                    return;
                string result = ReturnValue == null ? "" : " = " + ReturnValue;
                Manager.Write(Level.Debug, category, "<- " + name + result + " (" + watch.ElapsedMilliseconds + " ms)", null);
            }
        }
    }

    internal sealed class TraceManager : ITraceManager
    {
        private readonly object sync = new object();
        private volatile Level level = Level.Off;

        public Level TraceLevel
        {
            get { return level; }
            set { level = value; }
        }

        public string LogFile { get; set; }

        public bool ShouldTrace(Level candidate) => candidate != Level.Off && candidate <= level && LogFile != null;

        public void Write(Level entryLevel, string category, string format, object[] args)
        {
            if (!ShouldTrace(entryLevel))
                return;
            try
            {
                string text = format ?? "";
                if (args != null && args.Length > 0)
                {
                    try
                    {
                        text = string.Format(CultureInfo.CurrentCulture, text, args);
                    }
                    catch (FormatException)
                    {
                        text += " " + string.Join(" ", args);
                    }
                }
                string line = string.Join(";", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture), entryLevel,
                    Thread.CurrentThread.ManagedThreadId, category ?? "", text);
                string file = LogFile;
                lock (sync)
                {
                    string folder = Path.GetDirectoryName(Path.GetFullPath(file));
                    if (!string.IsNullOrEmpty(folder))
                        Directory.CreateDirectory(folder);
                    File.AppendAllText(file, line + System.Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // Tracing must never disturb the caller.
            }
        }
    }
}
