// Stand-in for DevExpress WinForms (not served here): GridControl, grid columns and views (over a virtual DataGridView).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        BaseView mainView;
        object dataSource;
        bool useNavigator;

        public GridControl() { Controls.Add(EmbeddedNavigator = new ControlNavigator { grid = this, Visible = false }); }
        public ControlNavigator EmbeddedNavigator { get; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool UseEmbeddedNavigator { get => useNavigator; set => EmbeddedNavigator.Visible = useNavigator = value; }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value)
                    return;
                mainView?.Detach();
                mainView = value;
                if (value != null)
                    value.GridControl = this;
                (value as ColumnView)?.SetList(dataSource as IList);
            }
        }

        // An IList of row objects.
        public object DataSource
        {
            get => dataSource;
            // In this stub, anything that is not an IList, such as a DataTable, gives an empty
            // view; DevExpress binds a DataTable through its IListSource.
            set { dataSource = value; (mainView as ColumnView)?.SetList(value as IList); }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            (mainView as ColumnView)?.grid.Focus();
        }

        // Focus leaving the grid posts its editor, before another control can reread the rows.
        protected override void OnLeave(EventArgs e)
        {
            (mainView as ColumnView)?.CloseEditor();
            base.OnLeave(e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// This stub has no filtering, so AllowFilter changes nothing; DevExpress shows a filter
        /// button in the column header when it is true.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        string caption = "";
        int width = 75, visibleIndex = -1;
        internal int groupIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnView View { get; internal set; }
        public string Caption { get => caption; set { caption = value; View?.SyncColumns(); } }
        public int Width { get => width; set { width = value; View?.SyncColumns(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = Math.Max(-1, value); View?.SyncColumns(); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? View?.Columns.Count(c => c.Visible) ?? 0 : -1;
            }
        }

        // Kept in the view's SortInfo.
        public ColumnSortOrder SortOrder
        {
            get => View?.SortInfo.FirstOrDefault(s => s.Column == this)?.SortOrder ?? ColumnSortOrder.None;
            set
            {
                if (value != ColumnSortOrder.None)
                    View?.SortInfo.Add(new GridColumnSortInfo(this, value));
                else
                    View?.SortInfo.Remove(View.SortInfo.FirstOrDefault(s => s.Column == this));
            }
        }

        public int GroupIndex
        {
            get => groupIndex;
            set { groupIndex = Math.Max(-1, value); View?.Regroup(this, false); }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.SyncColumns();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    // Sorted columns in order; adding a column already there replaces its entry.
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            view.sortLock++;
            foreach (var s in sortInfos)
                Add(s);
            view.sortLock--;
            view.Resort();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            int old = IndexOf(this.FirstOrDefault(s => s.Column == item.Column));
            if (old >= 0)
                base.RemoveItem(old);
            base.InsertItem(Math.Min(index, Count), item);
            view.Resort();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            view.Resort();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRow, object _value, bool isGetAction)
        {
            Column = column;
            ListSourceRowIndex = listSourceRow;
            Value = _value;
            IsGetData = isGetAction;
        }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; internal set; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }

    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public string Name { get; set; }
        public string PaintStyleName { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                gridControl = value;
                if (value?.MainView == this)
                    Attach();
            }
        }

        internal virtual void Attach() { }
        internal virtual void Detach() { }
        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    // Rows of an IList shown in a virtual-mode DataGridView. Data rows have handles 0..n-1 in display
    // order, group rows -1, -2, ... in display order.
    public class ColumnView : BaseView
    {
        class Row
        {
            public object Obj;
            public int Src, Handle, Level;
            public GridColumn Group;
            public string Text;
            public object[] Keys;
        }

        internal readonly Dgv grid;
        internal readonly GridOptionsView optionsView;
        internal readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        internal readonly GridViewAppearances appearance = new GridViewAppearances();
        internal int sortLock;
        readonly Label groupPanel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark };
        readonly ContextMenuStrip menu = new ContextMenuStrip();
        readonly List<Row> rows = new List<Row>(), data = new List<Row>(), groups = new List<Row>();
        IList list;
        int focused = GridControl.InvalidRowHandle, suppress, version, editDisp, editCol;
        BaseEdit editor;
        GridColumn editColumn;
        object editRow, editOriginal;
        bool posting;
        RepositoryItem defaultItem;
        Font bold;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            optionsView = new GridOptionsView(this);
            grid = new Dgv(this)
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window,
                // Its own context: a parent's late binding-context change would move the current cell.
                BindingContext = new BindingContext()
            };
            grid.CellValueNeeded += (s, e) =>
            {
                if (e.RowIndex < rows.Count)
                    e.Value = rows[e.RowIndex].Group != null ? "" : CellText(Col(e.ColumnIndex), rows[e.RowIndex]);
            };
            grid.CurrentCellChanged += (s, e) => OnCurrentCellChanged();
            grid.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    HeaderMenu(Col(e.ColumnIndex));
                else if (e.Button == MouseButtons.Left)
                    ToggleSort(Col(e.ColumnIndex));
            };
            grid.CellPainting += PaintGroupCell;
            grid.RowPostPaint += PaintGroupText;
            grid.Scroll += (s, e) => PlaceEditor();
            grid.ColumnWidthChanged += (s, e) => PlaceEditor();
            ApplyOptions();
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event RowObjectEventHandler RowUpdated;
        public event RowDeletingEventHandler RowDeleting;

        public int DataRowCount => data.Count;
        public BaseEdit ActiveEditor => editor;
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < data.Count ? data[rowHandle].Obj : null;
        public object GetFocusedRow() => GetRow(focused);
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRow(rowHandle) == null ? null : GetValue(column, data[rowHandle]);
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => Text(column, GetRowCellValue(rowHandle, column));

        public int FocusedRowHandle
        {
            get => focused;
            set
            {
                if (value != focused && Disp(value) >= 0 && Post() && Disp(value) >= 0)
                    SetFocus(value, false);
            }
        }

        public GridColumn FocusedColumn
        {
            get => editor != null ? editColumn : grid.CurrentCell == null ? null : Col(grid.CurrentCell.ColumnIndex);
            set
            {
                int c = grid.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(d => d.Tag == value);
                if (c < 0 || !Post() || grid.CurrentCell == null)
                    return;
                suppress++;
                grid.CurrentCell = grid[c, grid.CurrentCell.RowIndex];
                suppress--;
            }
        }

        public void RefreshData()
        {
            Rebuild();
            SetFocus(First, true);
        }

        // RowDeleting first; unless cancelled the row leaves the list (if the owner has not replaced the list meanwhile).
        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null)
                return;
            HideEditor();
            var l = list;
            var e = new RowDeletingEventArgs(rowHandle, l.IndexOf(row), row);
            RowDeleting?.Invoke(this, e);
            if (e.Cancel || l != list)
                return;
            if (l.Contains(row))
                l.Remove(row);
            Rebuild();
            SetFocus(data.Count == 0 ? GridControl.InvalidRowHandle : Math.Min(rowHandle, data.Count - 1), true);
        }

        public void ShowEditor()
        {
            var cc = grid.CurrentCell;
            if (editor != null || cc == null || cc.RowIndex >= rows.Count)
                return;
            var r = rows[cc.RowIndex];
            var col = Col(cc.ColumnIndex);
            if (r.Group != null || !col.OptionsColumn.AllowEdit)
                return;
            editor = (col.ColumnEdit ?? (defaultItem = defaultItem ?? new RepositoryItemTextEdit())).CreateEditor();
            editColumn = col;
            editRow = r.Obj;
            editDisp = cc.RowIndex;
            editCol = cc.ColumnIndex;
            editor.EditValue = GetValue(col, r);
            editOriginal = editor.EditValue;
            editor.KeyHook = EditorKey;
            foreach (Control c in editor.Controls)
                c.LostFocus += EditorLostFocus;
            PlaceEditor();
            grid.Controls.Add(editor);
            editor.FocusInner();
        }

        public void CloseEditor() => Post();

        public void HideEditor()
        {
            var e = editor;
            if (e == null)
                return;
            editor = null;
            editColumn = null;
            editRow = editOriginal = null;
            bool hadFocus = e.ContainsFocus;
            grid.Controls.Remove(e);
            // Later: the editor may be inside one of its own button clicks.
            if (grid.IsHandleCreated)
                grid.BeginInvoke((Action)e.Dispose);
            if (hadFocus)
                grid.Focus();
        }

        // ValidatingEditor; then, if the value changed, the unbound set and RowUpdated; then the editor closes.
        bool Post()
        {
            if (editor == null || posting)
                return true;
            posting = true;
            try
            {
                var ed = editor;
                object row = editRow, original = editOriginal;
                var col = editColumn;
                var e = new BaseContainerValidateEditorEventArgs(ed.EditValue);
                ValidatingEditor?.Invoke(this, e);
                // This stub ignores ErrorText and only puts focus back in the editor; DevExpress
                // shows the error text to the user.
                if (!e.Valid)
                {
                    ed.FocusInner();
                    return false;
                }
                if (!Equals(e.Value, original))
                {
                    // The set may make the owner replace the list: only the row object is used afterwards.
                    SetValue(col, row, e.Value);
                    int h = data.FindIndex(d => d.Obj == row);
                    RowUpdated?.Invoke(this, new RowObjectEventArgs(h < 0 ? GridControl.InvalidRowHandle : h, row));
                }
                if (editor == ed)
                    HideEditor();
                return true;
            }
            finally
            {
                posting = false;
            }
        }

        bool EditorKey(Keys k)
        {
            if (k == Keys.Escape)
                HideEditor();
            else if ((k == Keys.Enter && !(editor is MemoEdit)) || k == (Keys.Control | Keys.Enter))
                Post();
            else
                return false;
            return true;
        }

        // Focus leaving the editor for another control of the same form posts it.
        void EditorLostFocus(object sender, EventArgs e)
        {
            var ed = editor;
            if (ed != null && grid.IsHandleCreated)
                grid.BeginInvoke((Action)(() =>
                {
                    if (editor == ed && !ed.ContainsFocus && !((ed.inner as ComboBox)?.DroppedDown ?? false) && (grid.FindForm()?.ContainsFocus ?? false))
                        Post();
                }));
        }

        void PlaceEditor()
        {
            if (editor != null)
                editor.Bounds = grid.GetCellDisplayRectangle(editCol, editDisp, false);
        }

        GridColumn Col(int index) => (GridColumn)grid.Columns[index].Tag;
        int First => data.Count > 0 ? 0 : GridControl.InvalidRowHandle;
        static string Caption(GridColumn c) => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption;
        static string Text(GridColumn c, object v) => c.ColumnEdit?.GetDisplayText(v) ?? v?.ToString() ?? "";
        string CellText(GridColumn c, Row r) => Text(c, GetValue(c, r));
        internal List<GridColumn> GroupColumns() => Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();

        int Disp(int handle)
        {
            var r = handle >= 0 && handle < data.Count ? data[handle]
                : handle < 0 && handle != GridControl.InvalidRowHandle && -handle - 1 < groups.Count ? groups[-handle - 1] : null;
            return r == null ? -1 : rows.IndexOf(r);
        }

        // Only unbound columns have values: they come from CustomUnboundColumnData.
        object GetValue(GridColumn c, Row r)
        {
            // A bound column stays empty in this stub and an edit to it is dropped, whereas
            // DevExpress reads and writes the row object's FieldName.
            if (c.UnboundType == UnboundColumnType.Bound)
                return null;
            var e = new CustomColumnDataEventArgs(c, r.Src, null, true) { Row = r.Obj };
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        void SetValue(GridColumn c, object row, object value)
        {
            if (c.UnboundType != UnboundColumnType.Bound)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(c, list?.IndexOf(row) ?? -1, value, false) { Row = row });
        }

        internal void SetList(IList l)
        {
            list = l;
            RefreshData();
        }

        void SetFocus(int handle, bool always)
        {
            int prev = focused;
            focused = handle;
            int d = Disp(handle);
            if (d >= 0 && grid.ColumnCount > 0 && grid.CurrentCell?.RowIndex != d)
            {
                suppress++;
                grid.CurrentCell = grid[grid.CurrentCell?.ColumnIndex ?? 0, d];
                suppress--;
            }
            if (always || prev != handle)
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        // A user's move (click, keys): posts the editor, then focuses the new row; when the post reread the
        // rows, the new row's object is focused again.
        void OnCurrentCellChanged()
        {
            if (suppress > 0 || grid.CurrentCell == null)
                return;
            int v = version;
            object target = grid.CurrentCell.RowIndex < rows.Count ? rows[grid.CurrentCell.RowIndex].Obj : null;
            if (editor != null && (!Post() || grid.CurrentCell == null))
                return;
            if (v != version)
            {
                // The reread kept the column (ResetRows); the row is found by its object.
                int h = data.FindIndex(r => r.Obj == target);
                if (h >= 0)
                    SetFocus(h, false);
                return;
            }
            int d = grid.CurrentCell.RowIndex;
            if (d < rows.Count && rows[d].Handle != focused)
                SetFocus(rows[d].Handle, false);
        }

        // Sorts (grouped columns first) and lays out group and data rows.
        void Rebuild()
        {
            HideEditor();
            version++;
            var grp = GroupColumns();
            var keys = grp.Concat(SortInfo.Where(s => s.Column.GroupIndex < 0).Select(s => s.Column)).ToList();
            var dirs = keys.Select(c => c.SortOrder == ColumnSortOrder.Descending ? -1 : 1).ToArray();
            var items = new List<Row>();
            for (int i = 0; list != null && i < list.Count; i++)
            {
                var r = new Row { Obj = list[i], Src = i };
                r.Keys = keys.Select(c => SortKey(c, r)).ToArray();
                items.Add(r);
            }
            items.Sort((a, b) =>
            {
                for (int k = 0; k < keys.Count; k++)
                {
                    int x = Dx.Compare(a.Keys[k], b.Keys[k]) * dirs[k];
                    if (x != 0)
                        return x;
                }
                return a.Src - b.Src;
            });
            rows.Clear();
            data.Clear();
            groups.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                var r = items[i];
                Func<int, int, bool> same = (j, level) => Enumerable.Range(0, level + 1).All(k => Dx.Compare(items[j].Keys[k], r.Keys[k]) == 0);
                for (int g = 0; g < grp.Count; g++)
                {
                    if (i > 0 && same(i - 1, g))
                        continue;
                    int n = 1;
                    while (i + n < items.Count && same(i + n, g))
                        n++;
                    // Group rows here are always expanded and have no expand button, whereas
                    // DevExpress group rows can be collapsed and expanded.
                    var gr = new Row { Group = grp[g], Level = g, Handle = -groups.Count - 1, Text = Caption(grp[g]) + ": " + CellText(grp[g], r) + " (" + n + " items)" };
                    groups.Add(gr);
                    rows.Add(gr);
                }
                r.Handle = data.Count;
                data.Add(r);
                rows.Add(r);
            }
            // Dragging a header onto this panel does nothing in this stub, unlike DevExpress;
            // grouping comes only from the header menu or from setting GroupIndex.
            groupPanel.Text = grp.Count == 0 ? "Drag a column header here to group by that column" : "Grouped by: " + string.Join(", ", grp.Select(Caption));
            ResetRows();
        }

        // By the shown text for SortMode.DisplayText or values that do not compare, else by value.
        object SortKey(GridColumn c, Row r)
        {
            var v = GetValue(c, r);
            return c.SortMode == ColumnSortMode.DisplayText || !(v == null || v is IComparable) ? Text(c, v) : v;
        }

        // The focused column is kept for the new rows.
        void ResetRows()
        {
            int col = grid.CurrentCell?.ColumnIndex ?? -1;
            suppress++;
            grid.RowCount = 0;
            if (grid.ColumnCount > 0)
                grid.RowCount = rows.Count;
            if (col >= 0 && col < grid.ColumnCount && rows.Count > 0)
                grid.CurrentCell = grid[col, 0];
            suppress--;
            grid.Invalidate();
        }

        // After a sort or grouping change the focused row object keeps the focus.
        internal void Resort()
        {
            if (sortLock > 0)
                return;
            var keep = GetFocusedRow();
            SyncColumns();
            Rebuild();
            int h = data.FindIndex(d => d.Obj == keep);
            SetFocus(h >= 0 ? h : First, false);
        }

        internal void Regroup(GridColumn changed, bool clear)
        {
            int i = 0;
            foreach (var c in GroupColumns().OrderBy(c => c.GroupIndex).ThenBy(c => c == changed ? 0 : 1).ToList())
                c.groupIndex = clear ? -1 : i++;
            Resort();
        }

        // A grouped column is sorted ascending without an entry; its click keeps the other columns' sorting.
        void ToggleSort(GridColumn c)
        {
            if (c.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            var order = c.SortOrder == ColumnSortOrder.Ascending || (c.GroupIndex >= 0 && c.SortOrder == ColumnSortOrder.None)
                ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // Shift-click adds no further sort column here: clicking an ungrouped column drops
            // every other ungrouped column's sort. In DevExpress, Shift-click keeps those columns.
            sortLock++;
            if (c.GroupIndex < 0)
                foreach (var s in SortInfo.Where(s => s.Column.GroupIndex < 0).ToList())
                    SortInfo.Remove(s);
            sortLock--;
            SortInfo.Add(new GridColumnSortInfo(c, order));
        }

        void HeaderMenu(GridColumn c)
        {
            menu.Items.Clear();
            // This header menu holds only the grouping items; DevExpress's column header menu also
            // offers sorting, hiding a column, the column chooser and best fit.
            if (c.GroupIndex < 0 && c.OptionsColumn.AllowGroup != DefaultBoolean.False && optionsView.ShowGroupPanel)
                menu.Items.Add("Group By This Column", null, (s, e) => c.GroupIndex = GroupColumns().Count);
            if (c.GroupIndex >= 0)
                menu.Items.Add("UnGroup", null, (s, e) => c.GroupIndex = -1);
            menu.Items.Add("Clear Grouping", null, (s, e) => Regroup(null, true)).Enabled = GroupColumns().Count > 0;
            menu.Show(Cursor.Position);
        }

        // The grid's columns follow the view's visible columns (VisibleIndex order).
        internal void SyncColumns()
        {
            var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            if (!shown.SequenceEqual(grid.Columns.Cast<DataGridViewColumn>().Select(d => (GridColumn)d.Tag)))
            {
                HideEditor();
                suppress++;
                grid.Columns.Clear();
                foreach (var c in shown)
                    grid.Columns.Add(new DataGridViewTextBoxColumn { Tag = c, MinimumWidth = 20 });
                suppress--;
                ResetRows();
                SetFocus(focused, false);
            }
            foreach (DataGridViewColumn d in grid.Columns)
            {
                var c = (GridColumn)d.Tag;
                d.HeaderText = Caption(c);
                d.FillWeight = Math.Max(1, c.Width);
                d.DefaultCellStyle.BackColor = c.AppearanceCell.Options.UseBackColor ? c.AppearanceCell.BackColor : Color.Empty;
                d.SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
                d.HeaderCell.SortGlyphDirection = (SortOrder)c.SortOrder;  // same None/Ascending/Descending order
            }
            var hp = appearance.HeaderPanel;
            grid.ColumnHeadersDefaultCellStyle.Alignment = hp.Options.UseTextOptions && hp.TextOptions.HAlignment == HorzAlignment.Center
                ? DataGridViewContentAlignment.MiddleCenter : hp.Options.UseTextOptions && hp.TextOptions.HAlignment == HorzAlignment.Far
                ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            grid.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        internal void ApplyOptions()
        {
            groupPanel.Visible = optionsView.ShowGroupPanel;
            bool auto = optionsView.RowAutoHeight;
            grid.DefaultCellStyle.WrapMode = auto ? DataGridViewTriState.True : DataGridViewTriState.False;
            grid.AutoSizeRowsMode = auto ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (!auto)
            {
                ResetRows();
                SetFocus(focused, false);
                PlaceEditor();
            }
        }

        internal void NavigatorAction(NavigatorButtonType type)
        {
            if (type == NavigatorButtonType.Remove && focused >= 0)
                DeleteRow(focused);
            int d = Disp(focused), n = rows.Count;
            d = type == NavigatorButtonType.First ? 0 : type == NavigatorButtonType.Last ? n - 1
                : type == NavigatorButtonType.Prev ? d - 1 : type == NavigatorButtonType.Next && d >= 0 ? d + 1 : -1;
            if (d >= 0 && d < n)
                FocusedRowHandle = rows[d].Handle;
        }

        void PaintGroupCell(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex < 0 || rows[e.RowIndex].Group == null)
                return;
            e.Graphics.FillRectangle(SystemBrushes.Control, e.CellBounds);
            e.Graphics.DrawLine(SystemPens.ControlDark, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
            e.Handled = true;
        }

        // Group rows: "Caption: text (N items)" across the whole row.
        void PaintGroupText(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex >= rows.Count || rows[e.RowIndex].Group == null)
                return;
            var r = rows[e.RowIndex];
            int x = e.RowBounds.X + grid.RowHeadersWidth + 4 + r.Level * 16;
            bold = bold ?? new Font(grid.Font, FontStyle.Bold);
            TextRenderer.DrawText(e.Graphics, r.Text, bold, new Rectangle(x, e.RowBounds.Y, e.RowBounds.Right - x, e.RowBounds.Height),
                grid.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        internal override void Attach()
        {
            if (grid.Parent == GridControl)
                return;
            GridControl.Controls.Add(grid);
            GridControl.Controls.Add(groupPanel);
            grid.BringToFront();
        }

        internal override void Detach()
        {
            grid.Parent?.Controls.Remove(grid);
            groupPanel.Parent?.Controls.Remove(groupPanel);
        }

        public override void EndInit() => SyncColumns();
    }

    // The DataGridView: F2/Enter and mouse-downs open the editor.
    class Dgv : DataGridView
    {
        readonly ColumnView view;
        public Dgv(ColumnView view) { this.view = view; DoubleBuffered = true; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only F2 and Enter open the editor in this stub; in DevExpress, typing a character on
            // a focused cell also opens it, starting with that character.
            if (!Focused || (keyData != Keys.F2 && keyData != Keys.Enter))
                return base.ProcessCmdKey(ref msg, keyData);
            view.ShowEditor();
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);
            bool same = CurrentCell != null && CurrentCell.RowIndex == hit.RowIndex && CurrentCell.ColumnIndex == hit.ColumnIndex;
            base.OnMouseDown(e);
            // A post that reread the rows may have moved the current cell off the clicked one.
            if (CurrentCell != null && !CurrentCell.Selected)
            {
                ClearSelection();
                CurrentCell.Selected = true;
            }
            // Every EditorShowMode except MouseDownFocused opens the editor at mouse-down here; in
            // DevExpress, MouseUp and Click wait for the mouse-up or the click.
            if (e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.Cell
                && (same || view.optionsBehavior.EditorShowMode != EditorShowMode.MouseDownFocused))
                view.ShowEditor();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        readonly ColumnView view;
        bool showGroupPanel = true, rowAutoHeight;
        internal GridOptionsView(ColumnView view) { this.view = view; }
        public bool ShowGroupPanel { get => showGroupPanel; set { showGroupPanel = value; view.ApplyOptions(); } }
        public bool RowAutoHeight { get => rowAutoHeight; set { rowAutoHeight = value; view.ApplyOptions(); } }
    }

    public class GridOptionsBehavior
    {
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        public GridOptionsView OptionsView => optionsView;
        public GridOptionsBehavior OptionsBehavior => optionsBehavior;
        public GridViewAppearances Appearance => appearance;
        public int GroupCount => GroupColumns().Count;
        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
        public void ClearGrouping() => Regroup(null, true);
    }
}
