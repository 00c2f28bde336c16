// Part of the replacement of the application framework Torderel.Framework: the info ("About") dialog.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.MicroParts.InfoDialog
{
    /// <summary>Run() shows a modal dialog with the application name (and version), the copyright and the table of components.</summary>
    [WorkItem(typeof(IInfoDialogWorkItem))]
    public class InfoDialogWorkItem : UIWorkItem, IInfoDialogWorkItem
    {
        public IInfoDialogData InfoData { get; } = new InfoDialogData();

        protected override void OnRunStarted()
        {
            using (var form = new Form { Text = "Info", StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false, MaximizeBox = false, Size = new Size(600, 400), MinimumSize = new Size(400, 300) })
            {
                var name = new Label { Text = InfoData.ApplicationName, Dock = DockStyle.Top, Height = 30, Font = new Font(SystemFonts.DefaultFont.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(8, 8, 8, 0) };
                var copyright = new Label { Text = InfoData.CopyrightText, Dock = DockStyle.Top, Height = 24, Padding = new Padding(8, 4, 8, 0) };
                var components = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
                foreach (var header in InfoData.ComponentColumnHeader)
                    components.Columns.Add(header.Caption, ColumnWidth(header.Caption, header.Width));
                foreach (object[] row in InfoData.ComponentInfo)
                {
                    var cells = (row ?? new object[0]).Select(v => v?.ToString() ?? string.Empty).ToArray();
                    components.Items.Add(new ListViewItem(cells.Length == 0 ? new[] { string.Empty } : cells));
                }
                var list = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
                list.Controls.Add(components);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(85, 25) };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38, Padding = new Padding(6) };
                buttons.Controls.Add(ok);
                form.Controls.AddRange(new Control[] { list, copyright, name, buttons });
                form.AcceptButton = ok;
                form.CancelButton = ok;
                form.ShowDialog(WindowWorkspace.OwnerWindow());
            }
        }

        /// <summary>The given width, but at least wide enough for the caption.</summary>
        private static int ColumnWidth(string caption, int width) => System.Math.Max(width, TextRenderer.MeasureText(caption ?? string.Empty, SystemFonts.DefaultFont).Width + 12);
    }

    public class InfoDialogData : IInfoDialogData
    {
        public string ApplicationName { get; set; }

        public string CopyrightText { get; set; }

        public IList<InfoDialogColumnHeaderData> ComponentColumnHeader { get; } = new List<InfoDialogColumnHeaderData>();

        public IList<object[]> ComponentInfo { get; } = new List<object[]>();
    }
}
