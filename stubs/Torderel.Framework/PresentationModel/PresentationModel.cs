// Part of the replacement of the application framework Torderel.Framework: the work item and controller bases of the
// presentation layer and the contracts the UI assembly implements.
using System;
using System.Drawing;
using Torderel.Framework.ActionModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.PresentationModel
{
    public class UIWorkItem : WorkItem
    {
        // Workspaces found in the smart parts built in this work item, by control name.
        public WorkspaceCollection Workspaces { get; } = new WorkspaceCollection();
    }

    // Base of the controllers of views; the builder attaches it to the work item the view is built in.
    public class Controller
    {
        public UIWorkItem WorkItem { get; internal set; }

        public State State => WorkItem?.State;
    }

    public interface IWindow
    {
        object PlatformObject { get; }
    }

    public interface IShellWorkspace : IWorkspace
    {
        string Title { get; set; }

        IActionSourceHost ActionSourceHost { get; }
    }

    // The work item the shell application runs; registered with [WorkItem(typeof(IShellWorkItem))].
    public interface IShellWorkItem
    {
        IShellWorkspace Shell { get; }

        void Run(IShellWorkspace shell);

        void Activate();
    }

    public interface IWorkItemManager
    {
        // A new, not yet run, child of parent of the class registered for the interface; null when none is.
        T GetWorkItem<T>(WorkItem parent);

        object GetWorkItem(WorkItem parent, Type workItemInterface);
    }

    // The texts and images shown for an action (menus, buttons).
    public interface IPresentation
    {
        string Key { get; }

        string Text { get; set; }

        Image Image { get; set; }
    }

    public interface IPresentationManager
    {
        IPresentation GetPresentation(string key, WorkItem workItem);

        IPresentation AddNewPresentation(string key, WorkItem workItem);

        void UpdatePresentations();

        void CloseShell(IShellWorkspace shell);
    }
}

namespace Torderel.Framework.PresentationModel.CommandBars
{
    public enum CommandBarControlTemplateStyle
    {
        ShowText,
        ShowImage,
        ShowImageAndText
    }
}

namespace Torderel.Framework.PresentationModel.Skinning
{
    public interface ISkin
    {
        string Name { get; }
    }

    public interface ISkinBuilder
    {
    }

    public interface ISkinningManager
    {
        System.Collections.Generic.ICollection<ISkin> Skins { get; }

        ISkin ActiveSkin { get; set; }

        bool Enabled { get; set; }

        ISkin AddNewSkin(string name, Uri folder);

        void AddNewSkinBuilder(Type skinBuilderType);

        ISkin GetSkin(string name);
    }
}

namespace Torderel.Framework.PresentationModel.Help
{
    // Named help variants (e.g. "Output"), switched through their state.
    public class HelpState
    {
        public HelpState(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public State State { get; } = new State();
    }

    public interface IHelpManager
    {
        // Connects F1 and the help buttons of the view to its help topic.
        void AttachHelp(System.Windows.Forms.Control view);

        int GetHelpObjectId(object smartPart);

        HelpState GetHelpState(string name);
    }
}
