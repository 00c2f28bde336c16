// Stand-in for the Office version lookup tool Torderel.Bop.Tools.OfficeVersionLookup: "/platform" exits with the
// platform of the installed Excel: 0 when none is registered (no HKCR\Excel.Application\CurVer), else 32, for the
// Excel stand-in is a 32-bit Office.
using System;
using Microsoft.Win32;

namespace Torderel.Bop.Tools.OfficeVersionLookup
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1 || !string.Equals(args[0], "/platform", StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("Aufruf: Torderel.Bop.Tools.OfficeVersionLookup.exe /platform");
                return 0;
            }
            using (RegistryKey curVer = Registry.ClassesRoot.OpenSubKey("Excel.Application\\CurVer"))
            {
                return curVer?.GetValue("") == null ? 0 : 32;
            }
        }
    }
}
