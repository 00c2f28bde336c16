// Part of the replacement of the application framework Torderel.Framework: the smart part manager (views by their registered name, built with injection).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.Collections;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Windows
{
    /// <summary>
    /// Finds the view class of a key among the types of the catalogue (the [SmartPart] key, else the full
    /// type name, else the simple type name), builds it as an item of the work item (constructor and
    /// property injection, controller, state, events, actions) and returns it as a smart part: the view
    /// itself when it is one, else an adapter around it. The view is not shown.
    /// </summary>
    [Service(typeof(ISmartPartManager))]
    internal sealed class SmartPartManager : ISmartPartManager
    {
        private readonly ITypeCatalog catalog;
        private Dictionary<string, Type> byKey;
        private int scannedAssemblies = -1;

        [InjectionConstructor]
        public SmartPartManager([ServiceDependency] ITypeCatalog catalog)
        {
            this.catalog = catalog;
        }

        public ISmartPart AddNewSmartPart(string id, string smartPartKey, UIWorkItem workItem)
        {
            Type type = Resolve(smartPartKey) ?? throw new ArgumentException("No smart part is registered under the name \"" + smartPartKey + "\".", nameof(smartPartKey));
            object view = workItem.Items.AddNew(type, id);
            return view as ISmartPart ?? new SmartPartAdapter(view, id, this);
        }

        public T AddNewSmartPart<T>(string smartPartKey, UIWorkItem workItem) => (T)AddNewSmartPart(smartPartKey, smartPartKey, workItem);

        private Type Resolve(string key)
        {
            lock (this)
            {
                int count = catalog.Assemblies.Count();
                if (byKey == null || count != scannedAssemblies)
                {
                    scannedAssemblies = count;
                    byKey = new Dictionary<string, Type>();
                    var candidates = catalog.FindAll((name, type) => type.IsClass && !type.IsAbstract
                        && (typeof(Control).IsAssignableFrom(type) || typeof(ISmartPart).IsAssignableFrom(type)));
                    foreach (Type type in candidates)
                        foreach (SmartPartAttribute attribute in type.GetCustomAttributes(typeof(SmartPartAttribute), false))
                            byKey[attribute.Key] = type;
                    foreach (Type type in candidates)
                    {
                        if (!byKey.ContainsKey(type.FullName))
                            byKey[type.FullName] = type;
                    }
                    foreach (Type type in candidates.Where(t => t.IsDefined(typeof(SmartPartAttribute), false)))
                    {
                        if (!byKey.ContainsKey(type.Name))
                            byKey[type.Name] = type;
                    }
                }
                return byKey.TryGetValue(key, out Type found) ? found : null;
            }
        }
    }

    /// <summary>Stands for a view that is not itself a smart part.</summary>
    internal sealed class SmartPartAdapter : ISmartPart
    {
        public SmartPartAdapter(object view, string key, ISmartPartManager manager)
        {
            PlatformObject = view;
            Key = key;
            SmartPartManager = manager;
        }

        public object PlatformObject { get; }

        public bool IsAdapter => true;

        public string Key { get; }

        public ISmartPartManager SmartPartManager { get; }
    }

    /// <summary>
    /// A build step for every object built in the application: a control (a view) has the workspaces inside
    /// it registered in the work item under their names, and its bindings follow INotifyPropertyChanged.
    /// </summary>
    public sealed class ViewBuilderStrategy : IBuilderStrategy
    {
        public void BuildUp(WorkItem workItem, object item, string id)
        {
            if (!(item is Control control))
                return;
            BindingRefresh.AttachTree(control);
            if (workItem is UIWorkItem owner)
            {
                foreach (var workspace in Workspaces(control))
                {
                    owner.Workspaces.Add(((Control)workspace).Name, workspace);
                    if (workspace is Forms.DeckWorkspace deck && deck.WorkItem == null)
                        deck.WorkItem = owner;
                }
            }
        }

        public void TearDown(WorkItem workItem, object item)
        {
            if (item is Control control && workItem is UIWorkItem owner)
            {
                foreach (var workspace in Workspaces(control))
                {
                    string name = ((Control)workspace).Name;
                    if (owner.Workspaces[name] == workspace)
                        owner.Workspaces.Remove(name);
                }
            }
        }

        private static IEnumerable<IWorkspace> Workspaces(Control root)
        {
            foreach (Control child in root.Controls)
            {
                if (child is IWorkspace workspace && !string.IsNullOrEmpty(child.Name))
                    yield return workspace;
                foreach (var inner in Workspaces(child))
                    yield return inner;
            }
        }
    }
}
