// Stand-in for the Excel host: characters of a text frame (Excel's interface, moved here from Torderel.SolvaVel.ExcelAccess).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only Font is declared on this interface. Calls go through IDispatch with DispId 0x92.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020878-0000-0000-C000-000000000046")]
    public interface Characters
    {
        [DispId(0x92)]
        Font Font { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)] get; }
    }
}
