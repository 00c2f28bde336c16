/*
 * Hosts a framework application built around MainWorkItem inside another process, and reads its
 * configuration from a Configuration.xml file in the same directory as this assembly. The host
 * calls StartApplication, which runs Init. It then reaches the root work item's services through
 * Services, and ends the run with StopApplication, which runs Terminate.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server
{
    // The public members must only be used after StartApplication
    // has been called by the product application, not before.
    internal sealed class EmbeddedDFLApp : Application<MainWorkItem>, IDisposable    
    {
        public EmbeddedDFLApp()
        {
            // The path comes from the assembly's own location, not the working directory, so
            // C:\App\X.dll leads to C:\App\Configuration.xml.
            var assemblyFileName = Assembly.GetAssembly(typeof(EmbeddedDFLApp)).Location;            
            var configFile = new FileInfo(assemblyFileName);
            // When the file has no parent directory, no profile is assigned and the base class's
            // profile stays as it was.
            if (configFile.Directory != null)
            {
                base.ConfigurationProfile = new XmlConfigProfile(configFile.Directory.FullName + @"\Configuration.xml");              
            }           
        }

        public ServiceCollection Services
        {
            get
            {          
                return RootWorkItem.Services;                
            }
        }

        public void StartApplication()
        {
            this.Init();
        }

        public void StopApplication()
        {
            this.Terminate();        
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");
            // If ExceptionObject is not an Exception, the cast yields null and null is passed on.
            ExceptionInfo.ShowException("Kassen- und Warenerfassung", e.ExceptionObject as Exception);
        }
 
        public void Dispose()
        {
            // This is the standard dispose pattern: GC.SuppressFinalize keeps the runtime from
            // queuing this object for finalization once it has been disposed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing")]
        private void Dispose(bool disposing)
        {           
        }

        protected override void Start()
        {        
        }
    }
}
