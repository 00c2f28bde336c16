// Part of the replacement of the application framework Torderel.Framework: the grid (a read-only DataGridView over a data source).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// Shows the rows of DataSource, one column per browsable property captioned with its display name
    /// (a list of plain values gets one column). Selection.Rows gives the selected rows and their
    /// BindedObject; NoDataPrompt is drawn over an empty grid.
    /// </summary>
    public class ExtendedGrid : UserControl
    {
        private readonly GridView grid = new GridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            RowHeadersVisible = false,
            BackgroundColor = SystemColors.Window,
            BorderStyle = BorderStyle.FixedSingle,
        };
        private object dataSource;
        private AutoFitStyle autoFitStyle;
        private bool plainValues;

        public ExtendedGrid()
        {
            Controls.Add(grid);
            grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            grid.KeyDown += (s, e) => OnKeyDown(e);
            grid.EnterPressed = () =>
            {
                var args = new KeyEventArgs(Keys.Enter);
                OnKeyDown(args);
                return args.Handled;
            };
            grid.CellFormatting += (s, e) =>
            {
                if (plainValues && e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count)
                    e.Value = Convert.ToString(grid.Rows[e.RowIndex].DataBoundItem);
            };
            grid.Paint += (s, e) =>
            {
                if (grid.Rows.Count == 0 && !string.IsNullOrEmpty(NoDataPrompt))
                    TextRenderer.DrawText(e.Graphics, NoDataPrompt, Font, grid.DisplayRectangle, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            };
            grid.DataBindingComplete += (s, e) => grid.Invalidate();
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>The DataGridView inside (for hosts that need it, e.g. the list browser).</summary>
        public DataGridView InnerGrid => grid;

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is IBindingList previous)
                    previous.ListChanged -= OnListChanged;
                dataSource = value;
                BindingSourceChain.Follow(value);
                if (value is IBindingList list)
                    list.ListChanged += OnListChanged;
                BuildColumns();
                grid.DataSource = value;
            }
        }

        public bool MultiSelect
        {
            get => grid.MultiSelect;
            set => grid.MultiSelect = value;
        }

        public AutoFitStyle AutoFitStyle
        {
            get => autoFitStyle;
            set { autoFitStyle = value; FitColumns(); }
        }

        public string NoDataPrompt { get; set; }

        public string InputDataPrompt { get; set; }

        public UIWorkItem OwnerWorkItem { get; set; }

        public string Key { get; set; }

        public object SelectedValue { get; set; }

        public string ValueMember { get; set; }

        public GridSelection Selection
        {
            get
            {
                var rows = grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).ToList();
                if (rows.Count == 0 && grid.CurrentRow != null)
                    rows.Add(grid.CurrentRow);
                return new GridSelection(rows.Select(r => new GridRow(r.DataBoundItem)).ToList());
            }
        }

        /// <summary>The column <paramref name="index"/> of the band (this grid has one band).</summary>
        public GridColumn GetColumn(int band, int index) => new GridColumn(grid.Columns[index]);

        // Settings of the original grid (layouts, printing, calculation, context menus) that this grid does not offer.
        public object ActiveCell { get; set; }
        public object ActiveRow { get; set; }
        public AlphaNumericComparisonMode AlphaNumericComparisonMode { get; set; }
        public string BodyContextMenuKey { get; set; }
        public CalcFrequency CalcFrequency { get; set; }
        public object CommandBarHost { get; set; }
        public object DefaultSettings { get; set; }
        public string DefaultSettingsContextKey { get; set; }
        public bool DeferredCalculationsEnabled { get; set; }
        public object GotoSearchStrategy { get; set; }
        public bool GridSettingsChanged { get; set; }
        public string GroupByRowContextMenuKey { get; set; }
        public string HeaderContextMenuKey { get; set; }
        public bool PrintFooter { get; set; }
        public bool PrintHeader { get; set; }
        public bool PrintOrientationLandscape { get; set; }
        public bool PrintTorderelIcon { get; set; }
        public bool ResetColumnCaption { get; set; }
        public object SimpleSearchProvider { get; set; }
        public object UniversalLayoutGridSettings { get; set; }
        public object UniversalLayoutGridSettingsContext { get; set; }
        public bool UseCalcManager { get; set; }
        public bool UseDefaultColors { get; set; }

        /// <summary>The columns follow the item type when the source (e.g. a BindingSource over another) changes its list.</summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                if (!ColumnKeys().SequenceEqual(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name)))
                    BuildColumns();
            }
        }

        private bool IsPlainValues()
        {
            var itemType = BindingSupport.ItemType(dataSource is BindingSource ? dataSource : ListBindingHelper.GetList(dataSource));
            return itemType == typeof(string) || itemType.IsPrimitive || itemType == typeof(decimal);
        }

        private IEnumerable<PropertyDescriptor> ColumnProperties() =>
            dataSource == null || IsPlainValues() ? Enumerable.Empty<PropertyDescriptor>()
                : BindingSupport.ItemProperties(dataSource).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable);

        private IEnumerable<string> ColumnKeys() =>
            dataSource != null && IsPlainValues() ? new[] { "Value" } : ColumnProperties().Select(p => p.Name);

        private void BuildColumns()
        {
            grid.Columns.Clear();
            if (dataSource == null)
                return;
            plainValues = IsPlainValues();
            if (plainValues)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Wert" });
            }
            else
            {
                foreach (PropertyDescriptor p in ColumnProperties())
                {
                    DataGridViewColumn column = typeof(Image).IsAssignableFrom(p.PropertyType)
                        ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal, DefaultCellStyle = { NullValue = null } }
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    column.Name = p.Name;
                    column.DataPropertyName = p.Name;
                    column.HeaderText = p.DisplayName;
                    grid.Columns.Add(column);
                }
            }
            FitColumns();
        }

        private void FitColumns()
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                bool last = i == grid.Columns.Count - 1;
                grid.Columns[i].AutoSizeMode = last && (autoFitStyle == AutoFitStyle.ExtendLastColumn || plainValues)
                    ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        /// <summary>Passes Enter (which the DataGridView uses to move to the next row) to the grid's KeyDown first.</summary>
        private sealed class GridView : DataGridView
        {
            public Func<bool> EnterPressed;

            protected override bool ProcessDialogKey(Keys keyData) =>
                keyData == Keys.Enter && EnterPressed != null && EnterPressed() || base.ProcessDialogKey(keyData);
        }

        public class GridColumn
        {
            private readonly DataGridViewColumn column;

            internal GridColumn(DataGridViewColumn column) => this.column = column;

            public string Caption
            {
                get => column.HeaderText;
                set => column.HeaderText = value;
            }

            public string Key => column.Name;
        }

        public class GridRow
        {
            internal GridRow(object item) => BindedObject = item;

            /// <summary>The data item shown in the row.</summary>
            public object BindedObject { get; }
        }

        public class GridSelection
        {
            internal GridSelection(IList<GridRow> rows) => Rows = new System.Collections.ObjectModel.ReadOnlyCollection<GridRow>(rows);

            public System.Collections.ObjectModel.ReadOnlyCollection<GridRow> Rows { get; }
        }
    }
}
