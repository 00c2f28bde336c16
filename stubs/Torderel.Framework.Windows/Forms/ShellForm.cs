// Part of the replacement of the application framework Torderel.Framework: the shell window of the programs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.Events.PresentationModel.ShellWorkspace;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Windows.Forms
{
    /// <summary>
    /// The main window: a menu and a button bar bound to the application's actions (shown once something
    /// in the application handles or queries them, enabled and visible as their status says, captions and
    /// images from the presentations), the title, and a content area showing one smart part at a time.
    /// Its life cycle goes to the [OnCreated], [OnShown], [OnActivated], [OnDeactivated], [OnClosing] and
    /// [OnClosed] subscribers.
    /// </summary>
    public class ShellForm : Form, IShellWorkspace
    {
        private static readonly (string Group, string[] Actions)[] MenuLayout =
        {
            ("File", new[] { "Main.Neuanlage", "Main.Verwaltung", "Verwaltung.Open", "Verwaltung.Verwalten", "Verwaltung.Uebernahme", "Verwaltung.Delete", null, "File.Exit" }),
            ("Others", new[] { "Others.Settings", "Settings.Protokoll" }),
            ("Help", new[] { "Help.Info", "Help.Service", "Help.ServiceTan" }),
        };

        // Captions of the framework's own actions and menu groups, where the application's resources have none.
        private static readonly Dictionary<string, string> StandardTexts = new Dictionary<string, string>
        {
            ["File.Group"] = "Datei", ["Others.Group"] = "Extras", ["Help.Group"] = "Hilfe",
            ["File.Exit"] = "Beenden", ["Others.Settings"] = "Einstellungen", ["Help.Info"] = "Info",
            ["Help.Service"] = "Servicekontakt", ["Help.ServiceTan"] = "Service-TAN",
        };

        private static readonly string[] ButtonActions = { "Main.Neuanlage", "Main.Verwaltung", "Verwaltung.Open", "Verwaltung.Verwalten", "Verwaltung.Uebernahme", "Verwaltung.Delete" };

        private readonly WorkItem root;
        private readonly MenuStrip menu = new MenuStrip { Dock = DockStyle.Top };
        private readonly FlowLayoutPanel buttonBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6, 4, 6, 4), Visible = false };
        private readonly DeckWorkspace content = new DeckWorkspace { Dock = DockStyle.Fill, Name = "ShellContent" };
        private readonly List<(string Action, object Control)> bound = new List<(string, object)>();
        private object currentSmartPart;

        public ShellForm(WorkItem root)
        {
            this.root = root;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 560);
            Controls.Add(content);
            Controls.Add(buttonBar);
            Controls.Add(menu);
            MainMenuStrip = menu;
            if (root.Services.Get<IPresentationManager>() is PresentationManager presentations)
                presentations.PresentationsChanged += (s, e) => BuildActions();
        }

        public string Title
        {
            get => Text;
            set => Text = value;
        }

        public IActionSourceHost ActionSourceHost { get; internal set; }

        /// <summary>Set when the shell was asked to close before it was shown.</summary>
        internal bool CloseRequested { get; private set; }

        /// <summary>Puts the smart part into the content area (growing the window to its size).</summary>
        void IWorkspace.Show(object smartPart)
        {
            currentSmartPart = smartPart;
            var control = SmartPartControls.ControlOf(smartPart);
            if (control != null)
            {
                var needed = new Size(Math.Max(ClientSize.Width, control.Width), Math.Max(ClientSize.Height, control.Height + menu.Height + (buttonBar.Visible ? buttonBar.Height : 0)));
                ClientSize = needed;
            }
            content.Show(smartPart);
        }

        /// <summary>Closes the shell (later, from the message loop, so the caller's code goes on first).</summary>
        internal void RequestClose()
        {
            if (IsHandleCreated && Visible)
                BeginInvoke((MethodInvoker)Close);
            else
                CloseRequested = true;
        }

        /// <summary>(Re)creates the menu entries and buttons of the actions the application knows by now.</summary>
        internal void BuildActions()
        {
            var actions = root.Services.Get<IActionManager>();
            if (actions == null || ActionSourceHost == null)
                return;
            foreach (var (action, control) in bound)
            {
                actions.GetActionSource(action, ActionSourceHost).RemoveBindings(control);
                (control as IDisposable)?.Dispose();
            }
            bound.Clear();
            menu.Items.Clear();
            buttonBar.Controls.Clear();
            foreach (var (group, ids) in MenuLayout)
            {
                var entries = new List<ToolStripItem>();
                foreach (string id in ids)
                {
                    if (id == null)
                    {
                        if (entries.Count > 0)
                            entries.Add(new ToolStripSeparator());
                        continue;
                    }
                    if (actions.GetAction(id) == null)
                        continue;
                    var item = new ToolStripMenuItem(Caption(id), Presentations.Image(root, id)) { Name = id };
                    Bind(actions, id, item, "Available");
                    entries.Add(item);
                }
                if (entries.Count == 0 || entries.All(e => e is ToolStripSeparator))
                    continue;
                var top = new ToolStripMenuItem(Caption(group + ".Group")) { Name = group };
                top.DropDownItems.AddRange(entries.ToArray());
                menu.Items.Add(top);
            }
            foreach (string id in ButtonActions.Where(a => actions.GetAction(a) != null))
            {
                var image = Presentations.Image(root, id, true);
                var button = new Button
                {
                    Name = id,
                    Text = Caption(id),
                    Image = image,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    AutoSize = true,
                    MinimumSize = new Size(90, image == null ? 30 : 0),
                    Margin = new Padding(2),
                };
                Bind(actions, id, button, "Visible");
                buttonBar.Controls.Add(button);
            }
            buttonBar.Visible = buttonBar.Controls.Count > 0;
            actions.QueryStatus();
        }

        private string Caption(string id) => Presentations.Text(root, id) ?? (StandardTexts.TryGetValue(id, out string text) ? text : id);

        private void Bind(IActionManager actions, string id, object control, string visibleProperty)
        {
            var source = actions.GetActionSource(id, ActionSourceHost);
            source.AddNewActionTargetBinding(control, "Click");
            source.AddNewActionStatusBinding(control, "Enabled", nameof(CommandStatusQueryResult.Executable));
            source.AddNewActionStatusBinding(control, visibleProperty, nameof(CommandStatusQueryResult.Visible));
            bound.Add((id, control));
        }

        internal void RaiseCreated() => Fire(OnCreatedAttribute.Topic, new WorkspaceEventArgs(currentSmartPart));

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Fire(OnShownAttribute.Topic, new WorkspaceEventArgs(currentSmartPart));
            if (CloseRequested)
                BeginInvoke((MethodInvoker)Close);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Fire(OnActivatedAttribute.Topic, new WorkspaceEventArgs(currentSmartPart));
        }

        /// <summary>
        /// The shell counts as deactivated when the application loses the focus, not when one of its own
        /// dialogs opens over it: the action sources in those dialogs belong to the shell's host.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!IsHandleCreated || Disposing || IsDisposed)
                return;
            BeginInvoke((MethodInvoker)(() =>
            {
                if (!IsDisposed && ActiveForm == null)
                    Fire(OnDeactivatedAttribute.Topic, new WorkspaceEventArgs(currentSmartPart));
            }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            var args = new WorkspaceCancelEventArgs(currentSmartPart) { Cancel = e.Cancel };
            Fire(OnClosingAttribute.Topic, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            RaiseClosed();
        }

        internal void RaiseClosed() => Fire(OnClosedAttribute.Topic, new WorkspaceEventArgs(currentSmartPart));

        private void Fire(string topic, EventArgs args) => root.EventTopics[topic].Fire(this, args, root, PublicationScope.Global);
    }
}
