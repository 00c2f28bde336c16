// Stand-in for the Excel host: a border of a range (Excel's interface, moved here from Torderel.SolvaVel.ExcelAccess).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only LineStyle is declared. Add members with their exact DispIds, because calls are
    /// dispatched by ID, not by name.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020854-0000-0000-C000-000000000046")]
    public interface Border
    {
        /// <summary>
        /// Typed as object because Excel passes a VARIANT here (UnmanagedType.Struct). Pass a value
        /// Excel accepts for a line style.
        /// </summary>
        [DispId(0x77)]
        object LineStyle { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)] set; }
    }
}
