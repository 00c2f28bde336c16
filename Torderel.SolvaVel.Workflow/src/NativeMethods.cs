using System;
using System.Runtime.InteropServices;

namespace Torderel.SolvaVel.Workflow
{
    /// <summary>
    /// NativeMethods
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Finds a Windows Handle
        /// </summary>
        /// <param name="lpClassName">Name of the Class</param>
        /// <param name="lpWindowName">Name of the Window</param>
        /// <returns>Window Handle</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(
            string lpClassName,
            string lpWindowName);

        /// <summary>
        /// ShowWindow
        /// </summary>
        /// <param name="hWnd">Windowhandle</param>
        /// <param name="nCmdShow">Showstate</param>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool ShowWindow(
           IntPtr hWnd,
           int nCmdShow);

        /// <summary>
        /// SetForegroundWindow
        /// </summary>
        /// <param name="hWnd">Windowhandle</param>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SetForegroundWindow(
            IntPtr hWnd);
    }
}
