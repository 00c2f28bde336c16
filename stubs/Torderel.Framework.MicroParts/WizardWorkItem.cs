// Part of the replacement of the application framework Torderel.Framework: the wizard (pages as nodes, Back/Next/Finish/Cancel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.MicroParts.Wizard
{
    /// <summary>
    /// A modal wizard over the nodes added in order: the first is the start page and the last the end page
    /// (shown only with ShowStartPage/ShowEndPage). Hidden nodes are left out, deactivated ones shown
    /// greyed and skipped. Before another node is shown StepSelected is raised and may veto the move;
    /// Finish (on the last page, or always with FinishButtonAlwaysEnabled) raises it towards the end page,
    /// then WizardFinished, and closes the wizard.
    /// </summary>
    [WorkItem(typeof(IWizardWorkItem))]
    public class WizardWorkItem : UIWorkItem, IWizardWorkItem
    {
        private readonly List<WizardNode> nodes = new List<WizardNode>();
        private WizardForm form;

        public string Title { get; set; }

        public string SettingsKey { get; set; }

        public WizardMode Mode { get; set; }

        public StartPosition InitialStartPosition { get; set; } = StartPosition.CenterParent;

        public int Width { get; set; } = 800;

        public int Height { get; set; } = 600;

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public int PictureBoxWidth { get; set; } = 175;

        public int InfoTextHeight { get; set; } = 40;

        public string FinishButtonText { get; set; } = "Fertig stellen";

        public bool FinishButtonAlwaysEnabled { get; set; }

        public bool ShowStartPage { get; set; } = true;

        public bool ShowEndPage { get; set; } = true;

        public bool ShowInTaskbar { get; set; }

        public IWorkspace Workspace { get; set; }

        public event EventHandler WizardFinished;

        public event EventHandler<WizardCancelSelectionEventArgs> StepSelected;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The pages' action sources belong to the wizard, which stays active while it is open.
            Services.Get<IActionManager>()?.AddNewActionSourceHost(Key, this);
        }

        public WizardNode AddNode(string key, string title, ISmartPart page, string infoText, WizardNodeState state)
        {
            var node = new WizardNode(key, title, page, infoText, state);
            nodes.Add(node);
            return node;
        }

        public void ClearNodes() => nodes.Clear();

        public void UpdateTree(WizardNode node) => form?.UpdateSteps();

        public void RunWizard()
        {
            using (form = new WizardForm(this))
            {
                if (form.ShowDialog(WindowWorkspace.OwnerWindow()) == DialogResult.OK)
                    WizardFinished?.Invoke(this, EventArgs.Empty);
                form.DetachPages();
            }
            form = null;
        }

        /// <summary>The nodes shown in the step list, in order.</summary>
        internal IList<WizardNode> VisibleNodes =>
            nodes.Where((n, i) => n.State != WizardNodeState.Hidden
                && (i != 0 || nodes.Count < 2 || ShowStartPage)
                && (i != nodes.Count - 1 || nodes.Count < 2 || ShowEndPage)).ToList();

        /// <summary>The node Finish moves to: the end page, if there is one.</summary>
        internal WizardNode EndNode => nodes.Count >= 2 ? nodes[nodes.Count - 1] : null;

        internal static bool Navigable(WizardNode node) => node.State == WizardNodeState.Normal || node.State == WizardNodeState.Ok;

        /// <summary>Raises StepSelected; false when a handler vetoes the move.</summary>
        internal bool MayMove(WizardNode current, WizardNode target)
        {
            var args = new WizardCancelSelectionEventArgs(current, target);
            StepSelected?.Invoke(this, args);
            return !args.Cancel;
        }
    }

    internal sealed class WizardForm : Form
    {
        private readonly WizardWorkItem wizard;
        private readonly Panel steps = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Label info = new Label { Dock = DockStyle.Top, Padding = new Padding(8, 4, 8, 4), TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.Window };
        private readonly DeckWorkspace pageHost = new DeckWorkspace { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Button back = new Button { Text = "< Zurück", Size = new Size(90, 25) };
        private readonly Button next = new Button { Text = "Weiter >", Size = new Size(90, 25) };
        private readonly Button finish = new Button { Size = new Size(100, 25) };
        private readonly Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(90, 25) };
        private WizardNode current;

        public WizardForm(WizardWorkItem wizard)
        {
            this.wizard = wizard;
            Text = wizard.Title;
            ShowInTaskbar = wizard.ShowInTaskbar;
            MinimizeBox = false;
            StartPosition = (FormStartPosition)Enum.Parse(typeof(FormStartPosition), wizard.InitialStartPosition.ToString());
            Size = new Size(wizard.Width, wizard.Height);
            MinimumSize = new Size(wizard.MinWidth, wizard.MinHeight);
            finish.Text = wizard.FinishButtonText;
            CancelButton = cancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
            buttons.Controls.AddRange(new Control[] { cancel, finish, next, back });
            info.Height = Math.Max(20, wizard.InfoTextHeight);
            var left = new Panel { Dock = DockStyle.Left, Width = wizard.PictureBoxWidth, BackColor = Color.FromArgb(0, 70, 140) };
            left.Controls.Add(steps);
            var right = new Panel { Dock = DockStyle.Fill };
            right.Controls.Add(pageHost);
            right.Controls.Add(new Label { Dock = DockStyle.Top, Height = 1, BackColor = SystemColors.ControlDark });
            right.Controls.Add(info);
            Controls.Add(right);
            Controls.Add(left);
            Controls.Add(buttons);

            back.Click += (s, e) => MoveTo(Neighbour(-1));
            next.Click += (s, e) => MoveTo(Neighbour(+1));
            finish.Click += (s, e) =>
            {
                if (wizard.MayMove(current, wizard.EndNode))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            Load += (s, e) =>
            {
                Show(wizard.VisibleNodes.FirstOrDefault(WizardWorkItem.Navigable));
            };
        }

        /// <summary>The next (+1) or previous (-1) navigable node, or null.</summary>
        private WizardNode Neighbour(int direction)
        {
            var visible = wizard.VisibleNodes;
            for (int i = visible.IndexOf(current) + direction; i >= 0 && i < visible.Count; i += direction)
                if (WizardWorkItem.Navigable(visible[i]))
                    return visible[i];
            return null;
        }

        private void MoveTo(WizardNode target)
        {
            // Only the page shown is validated: the pages shown before stay in the deck behind it, bound to the same data.
            var page = pageHost.Controls.Count > 0 ? pageHost.Controls[0] as ContainerControl : null;
            if (target == null || target == current || page != null && !page.ValidateChildren() || !wizard.MayMove(current, target))
                return;
            Show(target);
        }

        private void Show(WizardNode node)
        {
            current = node;
            if (node != null)
            {
                info.Text = node.InfoText;
                pageHost.Show(node.Page);
            }
            UpdateSteps();
        }

        internal void UpdateSteps()
        {
            steps.SuspendLayout();
            foreach (Control c in steps.Controls.Cast<Control>().ToList())
                c.Dispose();
            int y = 12;
            foreach (var node in wizard.VisibleNodes)
            {
                var target = node;
                var step = new Label
                {
                    Text = (node == current ? "\u25B6 " : node.State == WizardNodeState.Ok ? "\u2714 " : "    ") + node.Title,
                    AutoSize = true,
                    MaximumSize = new Size(Math.Max(20, wizard.PictureBoxWidth - 20), 0),
                    Location = new Point(8, y),
                    ForeColor = node.State == WizardNodeState.Deactivated ? Color.FromArgb(150, 170, 200) : Color.White,
                    Font = new Font(Font, node == current ? FontStyle.Bold : FontStyle.Regular),
                    Cursor = wizard.Mode == WizardMode.Classic && WizardWorkItem.Navigable(node) ? Cursors.Hand : Cursors.Default,
                };
                if (wizard.Mode == WizardMode.Classic)
                    step.Click += (s, e) => { if (WizardWorkItem.Navigable(target)) MoveTo(target); };
                steps.Controls.Add(step);
                y += step.PreferredHeight + 10;
            }
            steps.ResumeLayout();
            back.Enabled = Neighbour(-1) != null;
            var following = Neighbour(+1);
            next.Enabled = following != null;
            finish.Enabled = wizard.FinishButtonAlwaysEnabled || (current != null && following == null);
            AcceptButton = next.Enabled ? next : finish;
        }

        /// <summary>The page views belong to their work items, not to this form: they are taken out before it is disposed.</summary>
        internal void DetachPages()
        {
            foreach (Control page in pageHost.Controls.Cast<Control>().ToList())
                pageHost.Controls.Remove(page);
        }
    }
}
