// Part of the replacement of the application framework Torderel.Framework: the drop-down button whose entries run actions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.CommandBars;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A button that opens a menu of the entries below CommandBarHost.ControlTemplates[0]. Each entry shows
    /// the presentation of its key, runs the action of that id and is enabled, visible and checked as the
    /// action's status says.
    /// </summary>
    public class ExtendedDropDownButton : Button
    {
        public ExtendedDropDownButton()
        {
            CommandBarHost = new CommandBarHost();
            ItemPresentationKeys = new PresentationKeyCollection(CommandBarHost);
        }

        public CommandBarHost CommandBarHost { get; }

        /// <summary>Keys added here become entries (templates) of the menu.</summary>
        public PresentationKeyCollection ItemPresentationKeys { get; }

        public UIWorkItem OwnerWorkItem { get; set; }

        public bool SplitStyle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            BuildMenu();
            ContextMenuStrip.Show(this, new Point(0, Height));
        }

        /// <summary>Fills the menu with the entries, their current status and presentation.</summary>
        private void BuildMenu()
        {
            var menu = ContextMenuStrip ?? (ContextMenuStrip = new ContextMenuStrip());
            menu.Items.Clear();
            var actions = OwnerWorkItem?.Services.Get<IActionManager>();
            foreach (var template in CommandBarHost.ControlTemplates.FirstOrDefault()?.ControlTemplates ?? Enumerable.Empty<CommandBarControlTemplate>())
            {
                var action = actions?.GetAction(template.Key);
                var status = action?.QueryStatus();
                var item = new ToolStripMenuItem
                {
                    Name = template.Key,
                    Text = template.Style == CommandBarControlTemplateStyle.ShowImage ? null : Presentations.Text(OwnerWorkItem, template.PresentationKey) ?? template.Key,
                    Image = template.Style == CommandBarControlTemplateStyle.ShowText ? null : Presentations.Image(OwnerWorkItem, template.PresentationKey),
                    Enabled = status?.Executable ?? false,
                    Available = status?.Visible ?? true,
                    Checked = status?.IsChecked ?? false,
                };
                item.Click += (s, a) => action?.Execute();
                menu.Items.Add(item);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!SplitStyle)
                return;
            int x = Width - 9, y = Height / 2 - 1;
            e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] { new Point(x, y), new Point(x + 5, y), new Point(x + 2, y + 3) });
        }
    }

    /// <summary>The templates (menu entries) of a command bar control; ControlTemplates[0] is the button's own.</summary>
    public class CommandBarHost
    {
        internal CommandBarHost()
        {
            ControlTemplates.Add(new CommandBarControlTemplate(null, null, CommandBarControlTemplateStyle.ShowImageAndText));
        }

        public List<CommandBarControlTemplate> ControlTemplates { get; } = new List<CommandBarControlTemplate>();

        /// <summary>A new template, not yet placed (AddControlTemplate places it).</summary>
        public CommandBarControlTemplate AddNewControlTemplate(string key, string presentationKey, CommandBarControlTemplateStyle style) =>
            new CommandBarControlTemplate(key, presentationKey, style);

        public void RemoveControlTemplate(string key)
        {
            foreach (var template in ControlTemplates)
                template.Remove(key);
        }
    }

    public class CommandBarControlTemplate
    {
        internal CommandBarControlTemplate(string key, string presentationKey, CommandBarControlTemplateStyle style)
        {
            Key = key;
            PresentationKey = presentationKey ?? key;
            Style = style;
        }

        public string Key { get; }

        public string PresentationKey { get; }

        public CommandBarControlTemplateStyle Style { get; set; }

        public List<CommandBarControlTemplate> ControlTemplates { get; } = new List<CommandBarControlTemplate>();

        public void AddControlTemplate(CommandBarControlTemplate template) => ControlTemplates.Add(template);

        internal void Remove(string key)
        {
            ControlTemplates.RemoveAll(t => t.Key == key);
            foreach (var child in ControlTemplates)
                child.Remove(key);
        }
    }

    public class PresentationKeyCollection : Collection<string>
    {
        private readonly CommandBarHost host;

        internal PresentationKeyCollection(CommandBarHost host) => this.host = host;

        public void AddRange(IEnumerable<string> keys)
        {
            foreach (var key in keys)
                Add(key);
        }

        protected override void InsertItem(int index, string item)
        {
            base.InsertItem(index, item);
            host.ControlTemplates[0].AddControlTemplate(new CommandBarControlTemplate(item, item, CommandBarControlTemplateStyle.ShowImageAndText));
        }
    }
}
