// Stand-in for the Excel host: a cell comment (Excel's interface, moved here from Torderel.SolvaVel.ExcelAccess).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares only Shape and Text; Excel's Comment also offers Author, Visible, Delete, Next and
    /// Previous.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024427-0000-0000-C000-000000000046")]
    public interface Comment
    {
        [DispId(1582)]
        Microsoft.Office.Interop.Excel.Shape Shape { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1582)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(138)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Text([Optional, In, MarshalAs(UnmanagedType.Struct)] object Text, [MarshalAs(UnmanagedType.Struct), Optional, In] object Start, [In, MarshalAs(UnmanagedType.Struct), Optional] object Overwrite);
    }
}
