// Stand-in for the Excel host: a defined name (Excel's interface, moved here from Torderel.SolvaVel.ExcelAccess).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares only _Default, Name and RefersToLocal; Excel's Name also offers RefersTo, Value,
    /// Visible and Delete.
    /// </summary>
    [ComImport, DefaultMember("_Default"), Guid("000208B9-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Name
    {
        [DispId(0)]
        string _Default { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(110)]
        string Name { [DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] set; }

        [DispId(0x3ab)]
        object RefersToLocal { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ab)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ab)] set; }
    }
}
