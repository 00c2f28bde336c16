// Stand-in for the virtual PDF printer Torderel.PDFIntegration.DflService: its profiles hand out one printer device
// that creates, names and deletes printers; a created printer is entered with its port under HKCU
// Software\Microsoft\Windows NT\CurrentVersion\Devices, as Windows lists printers there. It prints nothing.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Torderel.Framework.PlugInModel;

namespace Torderel.PDFIntegration.DflService.Interface
{
    public enum OwnerType { Global }
    public enum PDFTool { VersionDependent }
    public enum ExtendedType { None }
    public enum SortOrder { Undefined }

    public interface IPDFProfileManager
    {
        void InitAllReload(string componentId, string profileFolder);
        IPDFProfileCollection CreateProfileCollection(OwnerType owner, PDFTool tool, ExtendedType extended, SortOrder sortOrder);
    }

    public interface IPDFProfileCollection
    {
        IPDFProfile GetProfileFromID(int id);
    }

    public interface IPDFProfile
    {
        IPDFPrinter PDFPrinter { get; }
    }

    public interface IPDFPrinter
    {
        void MakeUniquePrinterName(out string printerName);
        void CreatePDFPrinter(string printerName);
        void DeletePDFPrinter(string printerName);
    }

    [Service(typeof(IPDFProfileManager))]
    public sealed class PDFProfileManager : IPDFProfileManager, IPDFProfileCollection
    {
        // The stand-in has no stored profiles to load: every profile id gives the one printer device.
        public void InitAllReload(string componentId, string profileFolder)
        {
        }

        public IPDFProfileCollection CreateProfileCollection(OwnerType owner, PDFTool tool, ExtendedType extended, SortOrder sortOrder) => this;

        public IPDFProfile GetProfileFromID(int id) => new PDFProfile();

        private sealed class PDFProfile : IPDFProfile
        {
            public IPDFPrinter PDFPrinter { get; } = new PDFPrinterDevice();
        }
    }

    internal sealed class PDFPrinterDevice : IPDFPrinter
    {
        private const string Devices = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Devices";

        // The printers this device has created and not yet deleted.
        internal static readonly List<string> Created = new List<string>();

        // A name no printer starts with yet; the caller may append to it.
        public void MakeUniquePrinterName(out string printerName)
        {
            string[] printers = Printers();
            int number = 1;
            while (printers.Any(p => p.StartsWith($"PDF-Drucker {number}-", System.StringComparison.OrdinalIgnoreCase)))
            {
                number++;
            }
            printerName = $"PDF-Drucker {number}-";
        }

        // The port is the first free "NeNN:" port, as Windows names network printer ports.
        public void CreatePDFPrinter(string printerName)
        {
            using (RegistryKey devices = Registry.CurrentUser.CreateSubKey(Devices))
            {
                string[] ports = devices.GetValueNames().Select(n => devices.GetValue(n) as string ?? "").ToArray();
                int port = 0;
                while (ports.Any(p => p.EndsWith($",Ne{port:00}:")))
                {
                    port++;
                }
                devices.SetValue(printerName, $"winspool,Ne{port:00}:");
            }
            lock (Created)
            {
                Created.Add(printerName);
            }
        }

        public void DeletePDFPrinter(string printerName)
        {
            using (RegistryKey devices = Registry.CurrentUser.CreateSubKey(Devices))
            {
                devices.DeleteValue(printerName, false);
            }
            lock (Created)
            {
                Created.Remove(printerName);
            }
        }

        private static string[] Printers()
        {
            using (RegistryKey devices = Registry.CurrentUser.OpenSubKey(Devices))
            {
                return devices?.GetValueNames() ?? new string[0];
            }
        }
    }
}
