// Stand-in for the Excel host: the borders of a range (Excel's interface, moved here from Torderel.SolvaVel.ExcelAccess).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Embedded type-equivalent declaration. The GUID must match the Excel type library, or casts
    /// from the live object fail.
    /// </summary>
    [ComImport, Guid("00020855-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Borders : IEnumerable
    {
        /// <summary>
        /// Indexed by an XlBordersIndex value. DispId 170 is the default indexer that Excel
        /// exposes.
        /// </summary>
        [DispId(170)]
        Border this[[In] XlBordersIndex Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)] get; }
    }
}
