// Part of the replacement of the application framework Torderel.Framework: the workspace, presentation, help, idle and skinning services of the UI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.EventModel;
using Torderel.Framework.Events.PresentationModel.ApplicationIdleTimer;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Windows
{
    /// <summary>Creates workspaces (an SDI workspace is a modal window of its own) and finds the named ones of a work item.</summary>
    [Service(typeof(IWorkspaceManager))]
    internal sealed class WorkspaceManager : IWorkspaceManager
    {
        public object AddNewWorkspace(string name, Type workspaceType, UIWorkItem owner)
        {
            IWorkspace workspace = workspaceType.IsInterface || workspaceType.IsAbstract
                ? new WindowWorkspace { Modal = true }
                : (IWorkspace)Activator.CreateInstance(workspaceType);
            if (!workspaceType.IsInstanceOfType(workspace))
                throw new ArgumentException("No workspace of type " + workspaceType.FullName + " can be created.", nameof(workspaceType));
            if (name != null)
                owner?.Workspaces.Add(name, workspace);
            return workspace;
        }

        public IWorkspace GetWorkspace(string name, UIWorkItem workItem) => workItem?.Workspaces[name];
    }

    /// <summary>
    /// The presentations (text and image) of action and presentation keys. A presentation starts out with
    /// the resource entries of its key ("&lt;key&gt;_Text", "&lt;key&gt;_Image"); the shell shows them in its menus.
    /// </summary>
    [Service(typeof(IPresentationManager))]
    internal sealed class PresentationManager : IPresentationManager
    {
        private readonly WorkItem root;
        private readonly Dictionary<string, IPresentation> presentations = new Dictionary<string, IPresentation>();

        [InjectionConstructor]
        public PresentationManager([ServiceDependency] WorkItem workItem)
        {
            root = workItem.RootWorkItem;
        }

        /// <summary>Raised by UpdatePresentations; shells refresh their menus.</summary>
        public event EventHandler PresentationsChanged;

        public IPresentation GetPresentation(string key, WorkItem workItem)
        {
            lock (presentations)
                return presentations.TryGetValue(key, out var presentation) ? presentation : null;
        }

        public IPresentation AddNewPresentation(string key, WorkItem workItem)
        {
            var presentation = new Presentation(key)
            {
                Text = Resource<string>(key + "_Text"),
                Image = Resource<Image>(key + "_Image"),
            };
            lock (presentations)
                presentations[key] = presentation;
            return presentation;
        }

        public void UpdatePresentations() => PresentationsChanged?.Invoke(this, EventArgs.Empty);

        public void CloseShell(IShellWorkspace shell) => (shell as ShellForm)?.RequestClose();

        private T Resource<T>(string name) where T : class => root.Services.Get<ResourceDataModel.IResourceDataManager>()?.Get<T>(name);

        private sealed class Presentation : IPresentation
        {
            public Presentation(string key) => Key = key;

            public string Key { get; }

            public string Text { get; set; }

            public Image Image { get; set; }
        }
    }

    /// <summary>
    /// Help for views: F1 on a control of an attached view, or its help buttons, open the application's
    /// help file (the first *.chm of the application folder) at the view's topic (its type name as keyword).
    /// </summary>
    [Service(typeof(IHelpManager))]
    internal sealed class HelpManager : IHelpManager
    {
        public void AttachHelp(Control view)
        {
            if (view != null)
                Attach(view, view);
        }

        private void Attach(Control view, Control control)
        {
            control.HelpRequested += (s, e) =>
            {
                e.Handled = true;
                ShowHelp(view);
            };
            if (control is Controls.HelpButton button && button.HelpManager == null)
                button.HelpManager = this;
            foreach (Control child in control.Controls)
                Attach(view, child);
        }

        private static void ShowHelp(Control view)
        {
            string file = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.chm").FirstOrDefault();
            if (file != null)
                Help.ShowHelp(view, file, HelpNavigator.KeywordIndex, view.GetType().Name);
        }

        public int GetHelpObjectId(object smartPart) => 0;

        /// <summary>No help variants are defined, so there is no state to switch.</summary>
        public HelpState GetHelpState(string name) => null;
    }

    /// <summary>A heartbeat on the UI thread every IdleInterval milliseconds while enabled, delivered to the [OnHeartbeat] subscribers.</summary>
    [Service(typeof(IApplicationIdleService))]
    internal sealed class ApplicationIdleService : IApplicationIdleService, IDisposable
    {
        private readonly WorkItem root;
        private readonly Timer timer = new Timer { Interval = 250 };

        [InjectionConstructor]
        public ApplicationIdleService([ServiceDependency] WorkItem workItem)
        {
            root = workItem.RootWorkItem;
            timer.Tick += (s, e) => root.EventTopics[OnHeartbeatAttribute.Topic].Fire(this, new IdleTimerEventArgs(), root, PublicationScope.Global);
        }

        public bool Enabled
        {
            get => timer.Enabled;
            set => timer.Enabled = value;
        }

        public int IdleInterval
        {
            get => timer.Interval;
            set => timer.Interval = Math.Max(1, value);
        }

        public void Dispose() => timer.Dispose();
    }

    /// <summary>Keeps the skins (name and folder), the skin builder types and the active skin.</summary>
    [Service(typeof(ISkinningManager))]
    internal sealed class SkinningManager : ISkinningManager
    {
        private readonly List<ISkin> skins = new List<ISkin>();
        private readonly List<Type> builders = new List<Type>();

        public ICollection<ISkin> Skins => skins;

        public ISkin ActiveSkin { get; set; }

        public bool Enabled { get; set; }

        public ISkin AddNewSkin(string name, Uri folder)
        {
            var skin = new Skin(name, folder);
            skins.RemoveAll(s => s.Name == name);
            skins.Add(skin);
            return skin;
        }

        public void AddNewSkinBuilder(Type skinBuilderType)
        {
            if (!builders.Contains(skinBuilderType))
                builders.Add(skinBuilderType);
        }

        public ISkin GetSkin(string name) => skins.FirstOrDefault(s => s.Name == name);

        private sealed class Skin : ISkin
        {
            public Skin(string name, Uri folder)
            {
                Name = name;
                Folder = folder;
            }

            public string Name { get; }

            public Uri Folder { get; }
        }
    }
}
