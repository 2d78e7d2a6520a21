/*
 * Runs the navigator's item forms on DevExpress grids over a DataManager. InitializeForm creates a
 * GridHandler for each grid. A handler fills its grid from GetObjects or from an owner's child
 * objects, reads cells through GetValue, and turns cell edits, row deletions and the Append and
 * copy buttons into data calls made inside Change. Change wraps each of these in one named
 * modification group, rereads every grid and reports the last modification. UndoModification
 * rereads the grids after an undo and focuses what changed.
 */
namespace Navigator
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Kernel.Data;
    using Kernel.Utils;

    /// <summary>
    /// Base of the navigator's item forms. It binds every grid named rshp_&lt;Rel&gt; to the DataManager
    /// (see GridHandler), makes every edit an undoable, named modification group, and calls the hooks
    /// that an item form overrides.
    /// </summary>
    public class uc_NavItemForm : UserControl
    {
        /// <summary>
        /// Handlers are kept in the order FindGrids finds the grids; UndoModification focuses the
        /// changed object in the first one that holds it.
        /// </summary>
        private readonly List<GridHandler> handlers = new List<GridHandler>();
        /// <summary>
        /// The callback given to InitializeForm; Change calls it once per change with the last
        /// modification.
        /// </summary>
        private DataChangedEventHandler dataChanged;

        protected DataManager DataManager { get; private set; }

        /// <summary>
        /// Hooks for item forms. The defaults do nothing or return null or false, so a form
        /// overrides only what it needs. CheckData reports bad data by throwing.
        /// </summary>
        protected virtual void CheckData() { }
        protected virtual void BeforeFocusControl(Control control) { }
        protected virtual void BeforeFocusObjectInGrid(GridControl gc, DMObject focusedObject) { }
        protected virtual void DoGridFocusedRowChanged(GridControl gc) { }
        protected virtual object DoGetFunctionValue(String aCode, DMObject aObject) { return null; }
        protected virtual void DoExecuteMeasureUnits(object sender, ref bool handled) { }
        protected virtual Boolean DoSetFocusedObject(Type focusedCategory, DMObject focusedObject) { return false; }
        /// <summary>
        /// Gives the owner whose child objects a non-root grid lists; returning null leaves that
        /// grid empty.
        /// </summary>
        protected virtual DMObject DoGetCustomComponentObject(Component aComponent, ref Boolean handled) { return null; }
        protected virtual Boolean DoShowModificationPlace(CustomModification modification, DMObject mObject, String mCode) { return false; }

        protected virtual void DoDeleteRow(GridControl gc)
        {
            ColumnView view = (ColumnView)gc.MainView;
            // DeleteRow makes the grid raise RowDeleting, which GridHandler turns into an undoable
            // Delete.
            view.DeleteRow(view.FocusedRowHandle);
        }

        /// <summary>
        /// Binds the form to dm. aDataChanged is called after each change made through the form;
        /// aFocusedObject is handed to the item form's DoSetFocusedObject.
        /// </summary>
        public void InitializeForm(Form aOwnerForm, object aParams, DataManager dm, WDP aMode,
            DataChangedEventHandler aDataChanged, DMObject aFocusedObject)
        {
            DataManager = dm;
            dataChanged = aDataChanged;
            // FindGrids also looks inside nested containers, but only grids whose name starts with
            // rshp_ get a handler.
            foreach (GridControl gc in FindGrids(this).Where(g => g.Name.StartsWith("rshp_")))
                handlers.Add(new GridHandler(this, gc));
            // All handlers exist before the first read, since a root grid's focus rereads its child grids.
            foreach (GridHandler h in handlers)
                h.ObjectToControl();
            if (aFocusedObject != null)
                SetFocusedObject(aFocusedObject.GetType(), aFocusedObject);
        }

        private static IEnumerable<GridControl> FindGrids(Control parent)
        {
            // Searches depth-first in Controls order; the children of a GridControl are not
            // searched.
            foreach (Control c in parent.Controls)
                if (c is GridControl)
                    yield return (GridControl)c;
                else
                    foreach (GridControl gc in FindGrids(c))
                        yield return gc;
        }

        public void FreeForm()
        {
            // Free removes every event handler its GridHandler added and clears the grid's data
            // source.
            foreach (GridHandler h in handlers)
                h.Free();
            handlers.Clear();
            dataChanged = null;
            DataManager = null;
        }

        public Boolean SetFocusedObject(Type focusedCategory, DMObject focusedObject)
        {
            return DoSetFocusedObject(focusedCategory, focusedObject);
        }

        public void CloseActiveEditor()
        {
            // CloseEditor saves an open cell edit, which reaches UnboundColumnData as a set and so
            // becomes a change.
            foreach (GridHandler h in handlers)
                h.View.CloseEditor();
        }

        public bool IsDataCorrect(out Exception E)
        {
            E = null;
            try
            {
                // Any exception from CheckData ends up in E, and the result is then false.
                CheckData();
            }
            catch (Exception ex)
            {
                E = ex;
            }
            return E == null;
        }

        public void UpdateFormControls(object sender, EventArgs e)
        {
            foreach (GridHandler h in handlers)
                h.UpdateButtons();
        }

        /// <summary>
        /// Rereads the grids after an undone modification and shows its place: the item form's
        /// DoShowModificationPlace first, else the object's row and the changed attribute's column in
        /// the first grid that holds it.
        /// </summary>
        public void UndoModification(CustomModification aModification, Control aSender)
        {
            // Rereading first puts an undone deletion back into the grids, so its row can be
            // focused.
            foreach (GridHandler h in handlers)
                h.ObjectToControl();
            DMObject obj = aModification.Object;
            // Only a value change has a code; for other modifications only the row is focused.
            string code = (aModification as ValueChanged)?.Code;
            if (!DoShowModificationPlace(aModification, obj, code))
                foreach (GridHandler h in handlers)
                    if (FocusObjectInGrid(h.Grid, obj))
                    {
                        GridColumn col = code != null ? FindAttrInGrid(h.Grid, obj, code) : null;
                        if (col != null)
                            FocusColumnInGrid(h.Grid, col);
                        // Stops at the first grid whose rows contain the object.
                        break;
                    }
        }

        protected GridHandler GetHandler(GridControl gc)
        {
            // Throws InvalidOperationException for a grid that has no handler, that is, one not
            // named with rshp_.
            return handlers.First(h => h.Grid == gc);
        }

        protected Boolean FocusObjectInGrid(GridControl gc, DMObject obj)
        {
            // The hooks run before the search, so an item form can act on the grid and object
            // before the row is looked for.
            BeforeFocusControl(gc);
            BeforeFocusObjectInGrid(gc, obj);
            return GetHandler(gc).FocusRow(obj);
        }

        protected GridColumn FindAttrInGrid(GridControl gc, DMObject obj, String code)
        {
            // Example: a DomainInUS with code Decimals matches attr_DomainInUS_Decimals, and code
            // DUS_MU matches rshp_DUS_MU; the result is null when no column matches.
            return GetHandler(gc).View.Columns.Cast<GridColumn>().FirstOrDefault(col =>
                col.Name == "attr_" + obj.GetType().Name + "_" + code || col.Name == "rshp_" + code);
        }

        protected void FocusColumnInGrid(GridControl gc, GridColumn col)
        {
            GetHandler(gc).View.FocusedColumn = col;
        }

        protected bool dlg_Question_YesNo(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Runs action as one named modification group, then rereads the grids and calls the form's
        /// DataChanged handler with the group's last modification.
        /// </summary>
        private void Change(string name, Action action)
        {
            CustomModification last = null;
            // Records each modification applied during action; the last one seen is the one
            // reported.
            DataChangedEventHandler track = m => last = m;
            DataManager.DataChanged += track;
            try
            {
                // This group is the outermost one, so groups opened inside it, such as
                // CreateObject's, join it and one Undo reverts the whole action.
                using (DataManager.BeginGroup(name))
                    action();
            }
            finally
            {
                // Unsubscribed even when action throws; the exception then skips the reread and
                // the callback.
                DataManager.DataChanged -= track;
            }
            foreach (GridHandler h in handlers)
                h.ObjectToControl();
            // No callback is made when nothing changed, e.g. when a cell is set to the value it
            // already had.
            if ((last != null) && (dataChanged != null))
                dataChanged(last);
        }

        /// <summary>
        /// Binds one grid by the names of its controls. rshp_DM_&lt;List&gt; shows DataManager.GetObjects,
        /// another rshp_&lt;Rel&gt; the objects that refer through &lt;Rel&gt; to the owner given by
        /// DoGetCustomComponentObject. Column attr_&lt;Entity&gt;_&lt;Attr&gt; is the row's attribute (with Tag
        /// "PathToObject=&lt;Rel&gt;", the attribute of the object the row refers to through &lt;Rel&gt;),
        /// rshp_&lt;Rel&gt; the object the row refers to, func_&lt;Code&gt; DoGetFunctionValue.
        /// </summary>
        public class GridHandler
        {
            /// <summary>
            /// Column Tag prefix that names the relationship to follow before an attribute is read.
            /// </summary>
            private const string PathToObject = "PathToObject=";
            private readonly uc_NavItemForm form;
            /// <summary>
            /// The grid name after rshp_, e.g. DM_Domains for rshp_DM_Domains or DUS_System for
            /// rshp_DUS_System.
            /// </summary>
            private readonly string code;
            /// <summary>
            /// The type for a list code, or null, which makes this a child grid that lists an
            /// owner's objects.
            /// </summary>
            private readonly Type rootType;
            /// <summary>
            /// True while ObjectToControl reloads, so focus moves during the reload do not reach
            /// DoGridFocusedRowChanged.
            /// </summary>
            private bool reading;
            public readonly GridControl Grid;
            public readonly ColumnView View;

            public GridHandler(uc_NavItemForm form, GridControl gc)
            {
                this.form = form;
                Grid = gc;
                View = (ColumnView)gc.MainView;
                code = gc.Name.Substring(5);
                rootType = DataManager.GetRootType(code);
                foreach (GridColumn col in View.Columns)
                {
                    // An empty field name is replaced by the column's name, so every column has a
                    // field name.
                    if (String.IsNullOrEmpty(col.FieldName))
                        col.FieldName = col.Name;
                    // Bound columns become unbound, so every cell goes through UnboundColumnData
                    // rather than through properties of the row object.
                    if (col.UnboundType == UnboundColumnType.Bound)
                        col.UnboundType = UnboundColumnType.Object;
                    RepositoryItemLookUpEdit le = col.ColumnEdit as RepositoryItemLookUpEdit;
                    // The lookup offers all objects of the relationship's target type, read once
                    // here: rshp_DUS_MU lists every MeasureUnit, and an unknown code gives an
                    // empty list.
                    if ((le != null) && col.Name.StartsWith("rshp_"))
                        le.DataSource = form.DataManager.GetObjects(DataManager.GetRelationshipTarget(Code(col)));
                }
                // Every button editor in the grid's repository is connected to EditorButtonClick.
                foreach (RepositoryItemButtonEdit be in gc.RepositoryItems.OfType<RepositoryItemButtonEdit>())
                    be.ButtonClick += EditorButtonClick;
                View.CustomUnboundColumnData += UnboundColumnData;
                View.FocusedRowChanged += FocusedRowChanged;
                View.RowDeleting += RowDeleting;
                gc.EmbeddedNavigator.ButtonClick += NavigatorButtonClick;
            }

            internal void Free()
            {
                // A pending edit is saved before the event handlers it needs are removed.
                View.CloseEditor();
                foreach (RepositoryItemButtonEdit be in Grid.RepositoryItems.OfType<RepositoryItemButtonEdit>())
                    be.ButtonClick -= EditorButtonClick;
                View.CustomUnboundColumnData -= UnboundColumnData;
                View.FocusedRowChanged -= FocusedRowChanged;
                View.RowDeleting -= RowDeleting;
                Grid.EmbeddedNavigator.ButtonClick -= NavigatorButtonClick;
                Grid.DataSource = null;
            }

            private static string Code(GridColumn col)
            {
                string n = col.Name;
                // The entity part ends at the first underscore after the prefix:
                // attr_DomainInUS_Decimals gives Decimals, rshp_DUS_MU gives DUS_MU, and func_X
                // gives X.
                return n.StartsWith("attr_") ? n.Substring(n.IndexOf('_', 5) + 1) : n.Substring(5);
            }

            /// <summary>Rereads the rows, keeping the focused object, and tells the item form.</summary>
            public void ObjectToControl()
            {
                // The focused object is taken before the data source is replaced and is found
                // again by reference afterwards.
                object focused = View.GetFocusedRow();
                reading = true;
                try
                {
                    Grid.DataSource = Rows();
                    if (focused != null)
                        FocusRow(focused);
                }
                finally
                {
                    reading = false;
                }
                // The hook runs once after the reload, whether or not the focus changed.
                form.DoGridFocusedRowChanged(Grid);
            }

            private DMObjectList Rows()
            {
                if (rootType != null)
                    return form.DataManager.GetObjects(rootType);
                bool handled = false;
                // Child grid: lists the objects whose value under code is the owner, e.g. a
                // UnitSystem's DomainInUS rows for DUS_System.
                DMObject owner = form.DoGetCustomComponentObject(Grid, ref handled);
                return owner != null ? owner.Childs(code) : new DMObjectList();
            }

            internal bool FocusRow(object obj)
            {
                // Linear search by reference over the data rows; returns false when the object is
                // not among them.
                for (int h = 0; h < View.DataRowCount; h++)
                    if (View.GetRow(h) == obj)
                    {
                        View.FocusedRowHandle = h;
                        return true;
                    }
                return false;
            }

            private void FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
            {
                if (!reading)
                    form.DoGridFocusedRowChanged(Grid);
            }

            private void UnboundColumnData(object sender, CustomColumnDataEventArgs e)
            {
                DMObject row = e.Row as DMObject;
                GridColumn col = e.Column;
                if (col.Name.StartsWith("func_"))
                {
                    // func_ columns are read-only, so a set is ignored.
                    if (e.IsGetData)
                        e.Value = form.DoGetFunctionValue(Code(col), row);
                    return;
                }
                string path = col.Tag as string;
                // With Tag "PathToObject=DUS_Domain", a DomainInUS row shows its Domain's value; a
                // row with no Domain shows an empty cell and ignores edits.
                DMObject target = (path != null) && path.StartsWith(PathToObject) && (row != null)
                    ? row.GetValue(path.Substring(PathToObject.Length)) as DMObject : row;
                if (target == null)
                    return;
                // A set becomes one group through Change, e.g. "Change Decimals of 'Length'" for a
                // column captioned Decimals and a target named Length; an unchanged value records
                // nothing.
                if (e.IsGetData)
                    e.Value = target.GetValue(Code(col));
                else if (e.IsSetData)
                    form.Change(String.Format("Change {0} of '{1}'", col.Caption, target), () => target.SetValue(Code(col), e.Value));
            }

            private void RowDeleting(object sender, RowDeletingEventArgs e)
            {
                DMObject obj = e.Row as DMObject;
                // Deleting through Change makes the deletion undoable and rereads every grid; a
                // UnitSystem's own Delete also removes its rows.
                if (obj != null)
                    form.Change(String.Format("Delete '{0}'", obj), () => obj.Delete());
            }

            private void EditorButtonClick(object sender, ButtonPressedEventArgs e)
            {
                if ("Execute_MeasureUnits".Equals(e.Button.Tag))
                {
                    // Only buttons tagged Execute_MeasureUnits act; before the hook runs, the
                    // pressed editor's Tag is set to the focused column's repository item.
                    bool handled = false;
                    ((Control)sender).Tag = View.FocusedColumn.ColumnEdit;
                    form.DoExecuteMeasureUnits(sender, ref handled);
                }
            }

            private void NavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
            {
                DMObject row = View.GetFocusedRow() as DMObject;
                GridView gv = View as GridView;
                DMObject created = null;
                // Custom buttons are identified by their Tag and standard ones by their type name,
                // e.g. "Append" or "Remove".
                string action = e.Button.ButtonType == NavigatorButtonType.Custom ? e.Button.Tag as string : e.Button.ButtonType.ToString();
                // Marked as handled so the grid does not add or remove rows itself; the default
                // case hands any other button back to the grid.
                e.Handled = true;
                // A pending cell edit is saved, as its own group, before the button acts.
                View.CloseEditor();
                switch (action)
                {
                    case "Append":
                        // Only root grids append; in a child grid Append does nothing.
                        if (rootType != null)
                            form.Change("Create " + rootType.Name, () => created = form.DataManager.CreateObject(rootType));
                        break;
                    case "Remove":
                        form.DoDeleteRow(Grid);
                        break;
                    case "CreateCopyRow":
                        if (row != null)
                            form.Change(String.Format("Copy '{0}'", row), () => created = row.Copy());
                        break;
                    case "GroupByBox":
                        gv.OptionsView.ShowGroupPanel = !gv.OptionsView.ShowGroupPanel;
                        break;
                    case "ClearGrouping":
                        gv.ClearGrouping();
                        break;
                    case "RowAutoHeight":
                        gv.OptionsView.RowAutoHeight = !gv.OptionsView.RowAutoHeight;
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
                // Change has already reread the grid, so the new object's row can be found and
                // focused.
                if (created != null)
                    form.FocusObjectInGrid(Grid, created);
            }

            /// <summary>Enables the navigator buttons as the focus allows.</summary>
            internal void UpdateButtons()
            {
                // Remove and CreateCopyRow need a focused row; ClearGrouping needs at least one
                // grouped column.
                bool hasRow = View.GetFocusedRow() != null;
                GridView gv = View as GridView;
                Grid.EmbeddedNavigator.Buttons.Remove.Enabled = hasRow;
                foreach (NavigatorCustomButton b in Grid.EmbeddedNavigator.CustomButtons)
                    if ("CreateCopyRow".Equals(b.Tag))
                        b.Enabled = hasRow;
                    else if ("ClearGrouping".Equals(b.Tag))
                        b.Enabled = (gv != null) && (gv.GroupCount > 0);
            }
        }
    }
}
