// Part of the replacement of the application framework Torderel.Framework: the application hosts. ApplicationBase sets
// up the root work item, the framework services and the type catalogue; Application is the headless host (started and
// terminated on every call of an add-in), the UI assembly derives the shell host from ApplicationBase.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Torderel.ConfigDB;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Dataelements;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ApplicationModel
{
    public abstract class ApplicationBase<TWorkItem> where TWorkItem : WorkItem, new()
    {
        // The folder of the framework assembly: the application folder all parts are installed in.
        public static string ApplicationFolder => Path.GetDirectoryName(typeof(WorkItem).Assembly.Location);

        public TWorkItem RootWorkItem { get; private set; }

        // The profile names the application's component, the log file and the assemblies of the type catalogue.
        // Without one, the Configuration.xml of the application folder gives component and log file.
        public IConfigurationProfile ConfigurationProfile { get; set; }

        // Creates the root work item with the framework services and the type catalogue: the assemblies the profile
        // names, or else every Torderel.*.dll of the application folder (plug-ins included; LoadPlugIn finds them
        // there). Assemblies that are missing are skipped.
        protected void InitializeApplication()
        {
            EnsureSynchronizationContext();
            IConfigurationProfile profile = ConfigurationProfile;
            string defaultProfile = Path.Combine(ApplicationFolder, "Configuration.xml");
            if (profile == null && File.Exists(defaultProfile))
                profile = new XmlConfigProfile(defaultProfile);

            RootWorkItem = new TWorkItem();
            WorkItem root = RootWorkItem;
            IConfigDBManager configDb = null;
            new ConfigDBApplication().Run(manager => configDb = manager);
            var environment = new EnvironmentManager(configDb, profile?.ApplicationComponent);
            ConfigureTracing(profile, environment);

            var workItemManager = new WorkItemManager();
            var catalog = new TypeCatalog(root, workItemManager);
            root.Services.Add<ITypeCatalog>(catalog);
            root.Services.Add<IWorkItemManager>(workItemManager);
            root.Services.Add<IPlugInManager>(new PlugInManager(catalog, ApplicationFolder));
            root.Services.Add<IConfigDBManager>(configDb);
            root.Services.Add<IEnvironmentManager>(environment);
            root.Services.Add<IActionManager>(new ActionManager(root));
            root.Services.Add<IMessageManager>(new MessageManager(root, Path.Combine(ApplicationFolder, "Messages.xml")));
            root.Services.Add<IDataelementManager>(new DataelementManager());
            root.Services.Add<IResourceDataManager>(new ResourceDataManager(catalog));

            catalog.Add(typeof(WorkItem).Assembly);
            foreach (string name in CatalogAssemblyNames(ConfigurationProfile))
            {
                Assembly assembly = LoadAssembly(name);
                if (assembly == null)
                    Tracer.Error("Framework", "Assembly {0} of the type catalogue is not present; skipped.", name);
                else
                    catalog.Add(assembly);
            }
            AddServices();
            root.Initialize("RootWorkItem");
        }

        // Hook for the derived host to add its own services once the framework's and the catalogue's are registered.
        protected virtual void AddServices()
        {
        }

        // Creates the work item registered for IShellWorkItem as a child of the root and registers it as service.
        protected IShellWorkItem CreateShellWorkItem()
        {
            var shellWorkItem = RootWorkItem.Services.Get<IWorkItemManager>(true).GetWorkItem<IShellWorkItem>(RootWorkItem);
            if (shellWorkItem != null)
                RootWorkItem.Services.Add<IShellWorkItem>(shellWorkItem);
            return shellWorkItem;
        }

        // Terminates the root work item: every work item, item and service of the application.
        protected void TerminateApplication()
        {
            RootWorkItem?.Dispose();
        }

        private static IEnumerable<string> CatalogAssemblyNames(IConfigurationProfile profile)
        {
            if (profile != null && profile.Assemblies.Count > 0)
                return profile.Assemblies;
            var names = Directory.GetFiles(ApplicationFolder, "Torderel.*.dll").Select(Path.GetFileNameWithoutExtension).ToList();
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null && entry.GetName().Name.StartsWith("Torderel.", StringComparison.Ordinal))
                names.Add(entry.GetName().Name);
            return names.Where(n => n != typeof(WorkItem).Assembly.GetName().Name).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.Ordinal);
        }

        private static Assembly LoadAssembly(string name)
        {
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
                return loaded;
            string file = new[] { ".dll", ".exe" }.Select(e => Path.Combine(ApplicationFolder, name + e)).FirstOrDefault(File.Exists);
            try
            {
                return file == null ? null : Assembly.LoadFrom(file);
            }
            catch (Exception ex)
            {
                Tracer.Error("Framework", ex, "Assembly " + name + " could not be loaded.");
                return null;
            }
        }

        // The log file pattern of the profile, in the log folder of the application's component.
        private static void ConfigureTracing(IConfigurationProfile profile, IEnvironmentManager environment)
        {
            if (Tracer.TraceManager.LogFile != null || string.IsNullOrEmpty(profile?.LogFile))
                return;
            try
            {
                string logPath = environment.CurrentApplicationComponent?.LogPath ?? ApplicationFolder;
                string file = profile.LogFile.Replace("{LogPath}", logPath).Replace("{MachineName}", System.Environment.MachineName);
                if (Path.DirectorySeparatorChar != '\\')
                    file = file.Replace('\\', Path.DirectorySeparatorChar);
                Tracer.TraceManager.LogFile = Path.Combine(logPath, file);
            }
            catch (Exception ex)
            {
                Tracer.TraceManager.LogFile = null;
                Console.Error.WriteLine("Tracing not configured: " + ex.Message);
            }
        }

        // State handlers and background workers marshal to this thread through its synchronization context.
        private static void EnsureSynchronizationContext()
        {
            if (SynchronizationContext.Current != null)
                return;
            try
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            catch (Exception ex)
            {
                Tracer.Error("Framework", ex, "No Windows Forms synchronization context.");
            }
        }
    }

    // The headless host: Init sets the application up and calls Start, Terminate ends it.
    public abstract class Application<TWorkItem> : ApplicationBase<TWorkItem> where TWorkItem : WorkItem, new()
    {
        public void Init()
        {
            InitializeApplication();
            Start();
        }

        // Runs the root work item.
        protected virtual void Start()
        {
            RootWorkItem.Run();
        }

        public void Terminate()
        {
            TerminateApplication();
        }
    }
}
