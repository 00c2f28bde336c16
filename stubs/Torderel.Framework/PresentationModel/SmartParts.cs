// Part of the replacement of the application framework Torderel.Framework: the contracts of smart parts (views) and
// workspaces, implemented by the UI assembly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.EventModel;

namespace Torderel.Framework.PresentationModel.SmartParts
{
    // Registers the view under the key that ISmartPartManager.AddNewSmartPart asks for.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
        public SmartPartAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    public interface ISmartPart : IWindow
    {
        bool IsAdapter { get; }

        string Key { get; }

        ISmartPartManager SmartPartManager { get; }
    }

    public interface ISmartPartManager
    {
        ISmartPart AddNewSmartPart(string id, string smartPartKey, UIWorkItem workItem);

        T AddNewSmartPart<T>(string smartPartKey, UIWorkItem workItem);
    }

    public interface ISmartPartInfo
    {
    }

    public interface ISmartPartInfoProvider
    {
        event EventHandler RefreshSmartPartInfo;

        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public enum ListBrowserViewStyle
    {
        Standard,
        Grouped
    }

    public enum GridSearchDataSourceChangedBehaviour
    {
        ResetFilters,
        SetFilters
    }

    // The row the user confirmed in a list browser.
    public class ListBrowserResult
    {
        public ListBrowserResult(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public interface IListBrowserSmartPart : ISmartPart
    {
        object DataSource { get; set; }

        GridSearchDataSourceChangedBehaviour DataSourceChangedBehaviour { get; set; }

        string FormattedSearchPrompt { get; set; }

        object PlatformGrid { get; }

        ListBrowserViewStyle ViewStyle { get; set; }

        event EventHandler<DataEventArgs<ListBrowserResult>> NewListBrowserResult;

        void SetSearchColumnKeys(params string[] columnKeys);
    }
}

namespace Torderel.Framework.PresentationModel.Workspaces
{
    public interface IWorkspace
    {
        void Show(object smartPart);
    }

    public interface ISdiWorkspace : IWorkspace
    {
    }

    public interface IWorkspaceManager
    {
        object AddNewWorkspace(string name, Type workspaceType, UIWorkItem owner);

        // The workspace registered in the work item under the name, or null.
        IWorkspace GetWorkspace(string name, UIWorkItem workItem);
    }

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; }
    }

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; }
    }

    public class WorkspaceCollection : IEnumerable<KeyValuePair<string, IWorkspace>>
    {
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        public IWorkspace this[string name]
        {
            get
            {
                IWorkspace workspace;
                return workspaces.TryGetValue(name, out workspace) ? workspace : null;
            }
        }

        public int Count => workspaces.Count;

        public void Add(string name, IWorkspace workspace) => workspaces[name] = workspace;

        public bool Contains(string name) => workspaces.ContainsKey(name);

        public void Remove(string name) => workspaces.Remove(name);

        public IEnumerator<KeyValuePair<string, IWorkspace>> GetEnumerator() => workspaces.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
