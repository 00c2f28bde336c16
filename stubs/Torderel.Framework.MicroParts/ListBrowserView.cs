// Part of the replacement of the application framework Torderel.Framework: the list browser (a search box over a grid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;

namespace Torderel.Framework.MicroParts.ListBrowser
{
    /// <summary>
    /// Shows DataSource in a grid and keeps the rows whose search columns (all columns without
    /// SetSearchColumnKeys) contain the text typed into the search box. Enter or a double click on a row
    /// confirms it (NewListBrowserResult).
    /// </summary>
    [SmartPart("KasseListBrowser")]
    public class ListBrowserView : UserControl, IListBrowserSmartPart
    {
        private readonly TextBox search = new TextBox { Dock = DockStyle.Fill };
        private readonly Label prompt = new Label { ForeColor = SystemColors.GrayText, BackColor = SystemColors.Window, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ExtendedGrid grid = new ExtendedGrid { Dock = DockStyle.Fill, NoDataPrompt = "Keine Daten vorhanden" };
        private object dataSource;
        private string[] searchKeys = new string[0];

        public ListBrowserView()
        {
            var top = new Panel { Dock = DockStyle.Top, Height = 26, Padding = new Padding(0, 0, 0, 4) };
            top.Controls.Add(prompt);
            top.Controls.Add(search);
            Controls.Add(grid);
            Controls.Add(top);
            Size = new Size(400, 300);
            search.TextChanged += (s, e) => { ApplyFilter(); UpdatePrompt(); };
            search.GotFocus += (s, e) => UpdatePrompt();
            search.LostFocus += (s, e) => UpdatePrompt();
            search.Resize += (s, e) => prompt.Bounds = new Rectangle(search.Left + 3, search.Top + 2, Math.Max(0, search.Width - 6), Math.Max(0, search.Height - 4));
            search.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Down)
                    grid.InnerGrid.Focus();
                else if (e.KeyCode == Keys.Enter && grid.InnerGrid.CurrentRow != null)
                    Confirm();
            };
            prompt.Click += (s, e) => search.Focus();
            grid.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && grid.InnerGrid.CurrentRow != null)
                {
                    e.Handled = true;
                    Confirm();
                }
            };
            grid.InnerGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Confirm(); };
        }

        public event EventHandler<DataEventArgs<ListBrowserResult>> NewListBrowserResult;

        public object PlatformObject => this;

        public bool IsAdapter => false;

        public string Key => "KasseListBrowser";

        public ISmartPartManager SmartPartManager { get; set; }

        public object PlatformGrid => grid;

        public ListBrowserViewStyle ViewStyle { get; set; }

        public GridSearchDataSourceChangedBehaviour DataSourceChangedBehaviour { get; set; }

        public string FormattedSearchPrompt
        {
            get => prompt.Text;
            set { prompt.Text = value; UpdatePrompt(); }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if (DataSourceChangedBehaviour == GridSearchDataSourceChangedBehaviour.ResetFilters && search.TextLength > 0)
                    search.Text = string.Empty;
                ApplyFilter();
            }
        }

        public void SetSearchColumnKeys(params string[] columnKeys)
        {
            searchKeys = columnKeys ?? new string[0];
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            if (!(dataSource is IEnumerable items) || dataSource is string)
            {
                grid.DataSource = dataSource;
                return;
            }
            Type itemType = ItemType(dataSource);
            var properties = TypeDescriptor.GetProperties(itemType).Cast<PropertyDescriptor>()
                .Where(p => searchKeys.Length == 0 ? p.IsBrowsable : searchKeys.Contains(p.Name)).ToList();
            string text = search.Text.Trim();
            var rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (object item in items)
            {
                if (text.Length == 0 || properties.Any(p => (Convert.ToString(p.GetValue(item)) ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    rows.Add(item);
            }
            grid.DataSource = rows;
        }

        private static Type ItemType(object list) =>
            list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0]
            ?? typeof(object);

        private void Confirm()
        {
            var row = grid.Selection.Rows.FirstOrDefault();
            if (row != null)
                NewListBrowserResult?.Invoke(this, new DataEventArgs<ListBrowserResult>(new ListBrowserResult(row.BindedObject)));
        }

        private void UpdatePrompt()
        {
            prompt.Visible = search.TextLength == 0 && !search.Focused && !string.IsNullOrEmpty(prompt.Text);
            if (prompt.Visible)
                prompt.BringToFront();
        }
    }
}
