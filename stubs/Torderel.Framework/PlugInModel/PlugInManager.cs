// Part of the replacement of the application framework Torderel.Framework: services by attribute and plug-in assemblies
// loaded on demand from the application folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;

namespace Torderel.Framework.PlugInModel
{
    // Registers the class as the service of the given type; it is created on first use.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }

    public class PlugInException : Exception
    {
        public PlugInException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    public interface IPlugInManager
    {
        PlugInCollection PlugIns { get; }

        // Loads <name>.dll from the application folder (an assembly already in the type catalogue counts as loaded).
        void LoadPlugIn(string name);

        // Adds the loaded plug-ins to the type catalogue, so their services and work items can be resolved.
        void ActivatePlugIns();

        bool IsPlugInLoaded(string name);
    }

    public class PlugInCollection : IEnumerable<string>
    {
        private readonly List<string> names = new List<string>();

        public int Count => names.Count;

        public bool Contains(string name) => names.Contains(name, StringComparer.OrdinalIgnoreCase);

        internal void Add(string name)
        {
            if (!Contains(name))
                names.Add(name);
        }

        public IEnumerator<string> GetEnumerator() => names.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class PlugInManager : IPlugInManager
    {
        private readonly TypeCatalog catalog;
        private readonly string folder;
        private readonly List<Assembly> pending = new List<Assembly>();

        public PlugInManager(TypeCatalog catalog, string folder)
        {
            this.catalog = catalog;
            this.folder = folder;
        }

        public PlugInCollection PlugIns { get; } = new PlugInCollection();

        public void LoadPlugIn(string name)
        {
            if (IsPlugInLoaded(name))
                return;
            Assembly assembly = catalog.Assemblies.Concat(AppDomain.CurrentDomain.GetAssemblies())
                .FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
            if (assembly == null)
            {
                string file = Path.Combine(folder, name + ".dll");
                if (!File.Exists(file))
                    throw new PlugInException("The plug-in " + name + " was not found (" + file + ").");
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (Exception ex)
                {
                    throw new PlugInException("The plug-in " + name + " could not be loaded.", ex);
                }
            }
            if (!catalog.Contains(assembly))
                pending.Add(assembly);
            PlugIns.Add(name);
            Tracer.Verbose("Framework", "Plug-in loaded: {0}", name);
        }

        public void ActivatePlugIns()
        {
            foreach (Assembly assembly in pending.ToArray())
            {
                pending.Remove(assembly);
                catalog.Add(assembly);
            }
        }

        public bool IsPlugInLoaded(string name) => PlugIns.Contains(name);
    }
}
