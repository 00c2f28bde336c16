/*
 * Lets callers read and write the six header and footer texts of the PageSetup object taken from a
 * sheet. Getters read through dynamic binding. Setters go through Set, which does a reflection
 * property put with a fixed en-US culture. Dispose releases the held COM reference.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.ExcelAccess
{
    internal sealed class PageSetupWrapper : IPageSetupWrapper
    {
        private readonly dynamic pageSetup;

        public PageSetupWrapper(dynamic sheet)
        {
            // Only the PageSetup object is held; this class neither keeps nor releases the sheet
            // itself.
            this.pageSetup = sheet.PageSetup;
        }

        public string CenterFooter
        {
            get { return pageSetup.CenterFooter; }
            set { Set("CenterFooter", value); }
        }

        public string CenterHeader
        {
            get { return pageSetup.CenterHeader; }
            set { Set("CenterHeader", value); }
        }

        public string LeftFooter
        {
            get { return pageSetup.LeftFooter; }
            set { Set("LeftFooter", value); }
        }

        public string LeftHeader
        {
            get { return pageSetup.LeftHeader; }
            set { Set("LeftHeader", value); }
        }

        public string RightFooter
        {
            get { return pageSetup.RightFooter; }
            set { Set("RightFooter", value); }
        }

        public string RightHeader
        {
            get { return pageSetup.RightHeader; }
            set { Set("RightHeader", value); }
        }

        public void Dispose()
        {
            ReleaseUnmanagedResources();
            GC.SuppressFinalize(this);
        }

        private void ReleaseUnmanagedResources()
        {
            try
            {
                // ReleaseComObject throws ArgumentException for an object that is not a COM
                // object, and catching it keeps Dispose from failing.
                Marshal.ReleaseComObject(pageSetup);
            }
            catch (ArgumentException)
            {
            }
        }

        private void Set(string property, string value)
        {
            Type type = pageSetup.GetType();
            // Passing en-US makes the property put independent of the current thread culture.
            type.InvokeMember(property, BindingFlags.SetProperty, null, pageSetup, new object[] { value },
                new CultureInfo("en-US"));
        }
    }
}
