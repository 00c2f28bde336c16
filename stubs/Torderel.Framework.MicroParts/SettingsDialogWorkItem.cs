// Part of the replacement of the application framework Torderel.Framework: the settings dialog (a tree or list of pages, OK/Cancel/Reset).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.MicroParts.SettingsDialog
{
    /// <summary>
    /// A modal dialog with the page tree (NavigationTree) or page list (Standard) on the left and the
    /// selected page on the right. Pages are built in this work item when they are first shown, so they
    /// get the state the caller put into it. OK saves every page built and raises SaveSettings, Cancel
    /// discards them, Reset resets them and raises ResetSettings. Changing the page is published on the
    /// PageSwitching topic.
    /// </summary>
    [WorkItem(typeof(ISettingsDialogWorkItem))]
    public class SettingsDialogWorkItem : UIWorkItem, ISettingsDialogWorkItem
    {
        public const string PageSwitchingTopic = "topic://Torderel.Framework.MicroParts.SettingsDialog.PageSwitching";

        private SettingsDialogItem root;

        public string MainViewName { get; set; }

        public string SettingsKey { get; set; }

        public OptionsDialogStyleProperties StyleProperties { get; set; } = new OptionsDialogStyleProperties();

        public event EventHandler<SettingsDialogEventArgs> SaveSettings;

        public event EventHandler ResetSettings;

        public ISettingsDialogItem CreateRootItem(string title, string key) => root = new SettingsDialogItem(key, title, null);

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The pages' action sources belong to the dialog, which stays active while it is open.
            Services.Get<IActionManager>()?.AddNewActionSourceHost(Key, this);
        }

        public void ShowDialog()
        {
            var style = StyleProperties ?? new OptionsDialogStyleProperties();
            using (var form = new SettingsDialogForm(this, root, style))
            {
                form.ShowDialog(WindowWorkspace.OwnerWindow());
                form.DetachPages();
            }
        }

        internal ISmartPart PageOf(SettingsDialogItem item)
        {
            if (item.SmartPart == null && item.SmartPartKey != null)
                item.SmartPart = Services.Get<ISmartPartManager>(true).AddNewSmartPart(item.Key, item.SmartPartKey, this);
            return item.SmartPart;
        }

        internal void PageSwitching(SettingsDialogItem current, SettingsDialogItem next) =>
            EventTopics[PageSwitchingTopic].Fire(this, new SettingsDialogPageSwitchingEventArgs(current, next), this, PublicationScope.Global);

        internal void Save()
        {
            foreach (var page in BuiltPages())
                page.SaveSettings();
            SaveSettings?.Invoke(this, new SettingsDialogEventArgs());
        }

        internal void Discard()
        {
            foreach (var page in BuiltPages())
                page.DiscardSettings();
        }

        internal void Reset()
        {
            foreach (var page in BuiltPages())
                page.ResetSettings();
            ResetSettings?.Invoke(this, EventArgs.Empty);
        }

        private IEnumerable<ISettingsDialogSmartPart> BuiltPages() =>
            (root?.Descendants() ?? Enumerable.Empty<SettingsDialogItem>())
                .Select(i => i.SmartPart as ISettingsDialogSmartPart ?? (i.SmartPart?.PlatformObject as ISettingsDialogSmartPart))
                .Where(p => p != null).ToList();
    }

    public class SettingsDialogItem : ISettingsDialogItem
    {
        private readonly List<ISettingsDialogItem> items = new List<ISettingsDialogItem>();

        public SettingsDialogItem(string key, string title, string smartPartKey)
        {
            Key = key;
            Title = title;
            SmartPartKey = smartPartKey;
        }

        public string Key { get; }

        public string Title { get; }

        public string SmartPartKey { get; }

        public string Description { get; set; }

        public ISmartPart SmartPart { get; internal set; }

        public IList<ISettingsDialogItem> Items => items;

        public ISettingsDialogItem AddItem(string key, string title, string smartPartKey)
        {
            var item = new SettingsDialogItem(key, title, smartPartKey);
            items.Add(item);
            return item;
        }

        internal IEnumerable<SettingsDialogItem> Descendants()
        {
            yield return this;
            foreach (SettingsDialogItem child in items.OfType<SettingsDialogItem>())
                foreach (var inner in child.Descendants())
                    yield return inner;
        }

        public override string ToString() => Title;
    }

    internal sealed class SettingsDialogForm : Form
    {
        private readonly SettingsDialogWorkItem workItem;
        private readonly DeckWorkspace pageHost = new DeckWorkspace { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont.FontFamily, 10f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(6, 0, 0, 0) };
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ShowRootLines = true };
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private SettingsDialogItem current;
        private bool switching;

        public SettingsDialogForm(SettingsDialogWorkItem workItem, SettingsDialogItem root, OptionsDialogStyleProperties style)
        {
            this.workItem = workItem;
            Text = root?.Title ?? workItem.MainViewName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(style.DialogSize.Width > 0 ? style.DialogSize.Width : 650, style.DialogSize.Height > 0 ? style.DialogSize.Height : 450);
            MinimumSize = new Size(style.DialogSize.MinWidth, style.DialogSize.MinHeight);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(85, 25) };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(85, 25) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38, Padding = new Padding(6) };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            if (style.ShowResetButton)
            {
                var reset = new Button { Text = "Zurücksetzen", Size = new Size(100, 25) };
                reset.Click += (s, e) => workItem.Reset();
                buttons.Controls.Add(reset);
            }
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) =>
            {
                ValidateChildren();
                workItem.Save();
            };
            FormClosed += (s, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    workItem.Discard();
            };

            var navigation = new Panel { Dock = DockStyle.Left, Width = style.MaximumTreeWidth > 0 ? style.MaximumTreeWidth : 200, Padding = new Padding(6, 6, 0, 6) };
            var pages = root == null ? new List<SettingsDialogItem>() : root.Descendants().Where(i => i.SmartPartKey != null).ToList();
            if (style.OptionsStyleType == OptionsDialogStyleType.NavigationTree && root != null)
            {
                tree.Nodes.Add(NodeOf(root));
                tree.ExpandAll();
                tree.BeforeSelect += (s, e) => e.Cancel = !Select(e.Node.Tag as SettingsDialogItem);
                navigation.Controls.Add(tree);
            }
            else
            {
                list.Items.AddRange(pages.Cast<object>().ToArray());
                list.SelectedIndexChanged += (s, e) =>
                {
                    if (!switching && !Select(list.SelectedItem as SettingsDialogItem))
                        list.SelectedItem = current;
                };
                navigation.Controls.Add(list);
            }
            var right = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            right.Controls.Add(pageHost);
            right.Controls.Add(header);
            Controls.Add(right);
            Controls.Add(navigation);
            Controls.Add(buttons);
            // Sized for the designers' font as the pages are: with a wider font it grows as they do.
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Load += (s, e) =>
            {
                var first = pages.FirstOrDefault();
                if (first == null)
                    return;
                if (tree.Nodes.Count > 0)
                    tree.SelectedNode = Find(tree.Nodes, first);
                else
                    list.SelectedItem = first;
            };
        }

        private static TreeNode NodeOf(SettingsDialogItem item)
        {
            var node = new TreeNode(item.Title) { Tag = item };
            foreach (SettingsDialogItem child in item.Items.OfType<SettingsDialogItem>())
                node.Nodes.Add(NodeOf(child));
            return node;
        }

        private static TreeNode Find(TreeNodeCollection nodes, SettingsDialogItem item)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == item)
                    return node;
                var inner = Find(node.Nodes, item);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>Shows the page of the item (building it the first time); false when it cannot be left or shown.</summary>
        private bool Select(SettingsDialogItem item)
        {
            if (item == null || item == current)
                return true;
            if (item.SmartPartKey == null)
            {
                var firstPage = item.Descendants().FirstOrDefault(i => i.SmartPartKey != null);
                if (firstPage != null && tree.Nodes.Count > 0)
                    BeginInvoke((MethodInvoker)(() => tree.SelectedNode = Find(tree.Nodes, firstPage)));
                return true;
            }
            if (current != null && !ValidateChildren())
                return false;
            switching = true;
            try
            {
                workItem.PageSwitching(current, item);
                var page = workItem.PageOf(item);
                current = item;
                header.Text = item.Title;
                pageHost.Show(page);
                if (list.Items.Contains(item))
                    list.SelectedItem = item;
            }
            finally
            {
                switching = false;
            }
            return true;
        }

        /// <summary>The page views belong to the work item, not to this form: they are taken out before it is disposed.</summary>
        internal void DetachPages()
        {
            foreach (Control page in pageHost.Controls.Cast<Control>().ToList())
                pageHost.Controls.Remove(page);
        }
    }
}
