// Part of the replacement of the application framework Torderel.Framework: resources (texts, images) looked up by key
// in the compiled resources of the type catalogue's assemblies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Torderel.Framework.Collections;

namespace Torderel.Framework.ResourceDataModel
{
    public interface IResourceDataManager
    {
        // The resource stored under the key (e.g. "Info.Error_Image"), or default(T).
        T Get<T>(string key);
    }

    internal sealed class ResourceDataManager : IResourceDataManager
    {
        private readonly ITypeCatalog catalog;
        private readonly Dictionary<Assembly, ResourceManager[]> managers = new Dictionary<Assembly, ResourceManager[]>();

        public ResourceDataManager(ITypeCatalog catalog)
        {
            this.catalog = catalog;
        }

        public T Get<T>(string key)
        {
            foreach (Assembly assembly in catalog.Assemblies)
                foreach (ResourceManager manager in Managers(assembly))
                {
                    object value;
                    try
                    {
                        value = manager.GetObject(key, CultureInfo.CurrentUICulture);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (value is T found)
                        return found;
                }
            return default(T);
        }

        private IEnumerable<ResourceManager> Managers(Assembly assembly)
        {
            lock (managers)
            {
                ResourceManager[] found;
                if (!managers.TryGetValue(assembly, out found))
                {
                    string[] names = assembly.IsDynamic ? new string[0] : assembly.GetManifestResourceNames();
                    managers[assembly] = found = names.Where(n => n.EndsWith(".resources", StringComparison.Ordinal))
                        .Select(n => new ResourceManager(n.Substring(0, n.Length - ".resources".Length), assembly)).ToArray();
                }
                return found;
            }
        }
    }
}
