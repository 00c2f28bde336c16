using System;
using System.Runtime.InteropServices;

namespace Torderel.SolvaVel.Verwaltung
{
    /// <summary>Die Fensterfunktionen von user32, mit denen Program die laufende Verwaltung nach vorne holt.</summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
