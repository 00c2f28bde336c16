// Stand-in for the Office extension host ("Goal"): the Office context, application and document an extension sees,
// as plain classes a host creates; the document keeps its metadata in memory, the application hands out the native
// Office application (the Excel stand-in's Application) as NativeInstance.
using System;
using System.Collections.Generic;
using TORDEREL.Framework.Interop.Office.Goal.Common;

namespace TORDEREL.Framework.Interop.Office
{
    public interface IOfficeApplication
    {
    }
}

namespace TORDEREL.Framework.Interop.Office.Goal.Common
{
    public interface IMetaData
    {
        string this[string key] { get; set; }
        bool Exists(string key);
        void Add(string key, string value);
    }

    public interface IServicelayerApplicationProvider
    {
        IOfficeApplication OfficeApplication { get; }
    }

    public sealed class MetaData : Dictionary<string, string>, IMetaData
    {
        public bool Exists(string key) => ContainsKey(key);
    }
}

namespace TORDEREL.Framework.Interop.Office.Goal.MSOTypes
{
    public interface IDocument : IDisposable
    {
        IMetaData MetaData { get; }
        bool WasEverSaved { get; }
    }

    public interface IApplication
    {
        IDocument ActiveDocument { get; }
        void Disconnect();
    }

    public interface IApplication7 : IApplication
    {
    }

    public interface IOfficeContext
    {
        IApplication CalcApplication { get; }
        IApplication TextApplication { get; }
    }

    public interface IOfficeContext3 : IOfficeContext
    {
    }

    public sealed class OfficeDocument : IDocument
    {
        public IMetaData MetaData { get; } = new MetaData();
        public bool WasEverSaved { get; set; }

        // The extension disposes the document it was handed; the document itself lives on with the host.
        public void Dispose()
        {
        }
    }

    public sealed class ExcelApplication : IApplication7, IServicelayerApplicationProvider, IOfficeApplication
    {
        public ExcelApplication(object nativeInstance) { NativeInstance = nativeInstance; }

        // Read by name through reflection; it is not part of IOfficeApplication.
        public object NativeInstance { get; private set; }
        public IDocument ActiveDocument { get; set; }
        public IOfficeApplication OfficeApplication => this;

        public void Disconnect()
        {
            NativeInstance = null;
            ActiveDocument = null;
        }
    }

    public sealed class OfficeContext : IOfficeContext3
    {
        public IApplication CalcApplication { get; set; }
        public IApplication TextApplication { get; set; }
    }
}
