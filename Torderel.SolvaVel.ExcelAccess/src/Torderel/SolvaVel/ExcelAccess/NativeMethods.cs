/*
 * Win32 calls that find an Excel main window, bring it to the front and reach its running Excel
 * Application through the accessibility API.
 */
using System;
using System.Runtime.InteropServices;

namespace Torderel.SolvaVel.ExcelAccess
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Passed to AccessibleObjectFromWindow together with iidIDispatch to ask for the window's
        /// native object model as IDispatch.
        /// </summary>
        private const uint ObjidNativeom = 0xFFFFFFF0;
        /// <summary>
        /// Static and not readonly, because it is passed by ref.
        /// </summary>
        private static Guid iidIDispatch = new Guid("00020400-0000-0000-C000-000000000046");

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("oleacc.dll")]
        private static extern int AccessibleObjectFromWindow(IntPtr hwnd, uint dwObjectId, ref Guid riid,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);

        /// <summary>
        /// The Excel application behind a main window: its workbook window (XLDESK/EXCEL7) gives the native
        /// object model, a Window, whose Application is returned; null when the window has none.
        /// </summary>
        internal static Microsoft.Office.Interop.Excel.Application GetApplication(int hwnd)
        {
            // The workbook window is searched in two levels: XLDESK under the main window, then
            // the first EXCEL7 under that.
            var desk = FindWindowEx(new IntPtr(hwnd), IntPtr.Zero, "XLDESK", null);
            var child = FindWindowEx(desk, IntPtr.Zero, "EXCEL7", null);
            object window;
            // No EXCEL7 window, or a nonzero HRESULT from AccessibleObjectFromWindow, means no
            // object model, so null is returned.
            if (child == IntPtr.Zero || AccessibleObjectFromWindow(child, ObjidNativeom, ref iidIDispatch, out window) != 0)
            {
                return null;
            }

            // The returned object is late bound, so Application is read through dynamic.
            return ((dynamic)window).Application;
        }
    }
}
