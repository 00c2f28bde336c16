/*
 * Reads one value from an INI file through the Win32 profile API.
 */
namespace Torderel.SolvaVel.Business
{
    using System.Runtime.InteropServices;
    using System.Text;

    public static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, SetLastError=true)]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);
        public static string GetWindowsPrivateProfileString(string section, string key, string iniFilePath)
        {
            // The buffer holds 255 characters and the default is empty. A missing section, key or
            // file gives an empty string, and longer values come back truncated.
            StringBuilder lpReturnedString = new StringBuilder(0xff);
            GetPrivateProfileString(section, key, "", lpReturnedString, 0xffu, iniFilePath);
            return lpReturnedString.ToString();
        }
    }
}
