// Part of the replacement of the application framework Torderel.Framework: the deck workspace (a panel showing one smart part at a time).
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.Framework.Windows.Forms
{
    /// <summary>
    /// Shows each smart part docked over the whole area and in front of the ones shown before, which
    /// stay alive behind it. Registered in its work item's Workspaces under its Name when the view
    /// containing it is built.
    /// </summary>
    public class DeckWorkspace : Panel, IWorkspace
    {
        public UIWorkItem WorkItem { get; set; }

        public IWorkspaceManager WorkspaceManager { get; set; }

        public void Show(object smartPart)
        {
            var control = SmartPartControls.ControlOf(smartPart);
            if (control == null)
                return;
            if (control is Form form)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            if (control.Parent != this)
                Controls.Add(control);
            control.Visible = true;
            control.BringToFront();
        }
    }

    internal static class SmartPartControls
    {
        /// <summary>The control of a smart part: its PlatformObject, else the smart part itself.</summary>
        public static Control ControlOf(object smartPart) =>
            (smartPart as IWindow)?.PlatformObject as Control ?? smartPart as Control;

        /// <summary>The window settings the smart part (or the control behind it) provides, if any.</summary>
        public static WindowSmartPartInfo InfoOf(object smartPart) =>
            ((smartPart as ISmartPartInfoProvider) ?? ControlOf(smartPart) as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo;
    }
}
