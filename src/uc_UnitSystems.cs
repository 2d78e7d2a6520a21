/*
 * Hosts the unit-system editor inside a parent dialog and ties its lifetime to a window of
 * data-manager modifications. The constructor records the modification count on entry, and every
 * save, undo and change check is measured from that index. Execute wires data-manager, idle and
 * closing events, shows the parent modally, then unhooks them, frees the editor and undoes back to
 * the starting index if changes still remain. OK, Save and the closing prompt follow one path:
 * close the active editor, validate, then save from the starting index.
 */
namespace UnitSystems
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DataModel;
    using Navigator;

    using Kernel.Data;
    using Kernel.Utils;

    public partial class uc_UnitSystems : UserControl
    {
        DataManager DM;
        private ToolTip SaveToolTip;
        private ToolTip UndoToolTip;
        private ToolTip DomDependToolTip;

        /// <summary>
        /// Count of DM.Modifications when the control was created; IsDataChanged treats a negative
        /// value as no changes. Example: the count is 12 on entry and 14 after two edits, so
        /// IsDataChanged is true and UndoTo(12) drops both.
        /// </summary>
        int InitialModificationIndex = -1;
        /// <summary>
        /// Set only by Cancel, so the closing handler skips its save prompt; Execute then undoes
        /// the unsaved changes.
        /// </summary>
        private bool IsCancelPressed = false;

        public navItem_UnitSystems ItemUnitSystems;

        public uc_UnitSystems(Form parent, DataManager dm, UnitSystem focusedUnitSystem)
        {
            DM = dm;
            // Read before the editor is created, so anything recorded afterwards, including during
            // InitializeForm, counts as a change.
            InitialModificationIndex = DM.Modifications.Count;
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            parent.Controls.Add(this);

            pnl_ClientArea.Controls.Add(ItemUnitSystems = new navItem_UnitSystems() { Dock = DockStyle.Fill });
            // The editor gets this control's data-changed handler and the first entry returned for
            // "DM_Domains".
            ItemUnitSystems.InitializeForm(null, null, DM, WDP.WideFormEdit, new DataChangedEventHandler(event_DataChanged),
                DM.GetObjects("DM_Domains").First);

            UndoToolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
            };
            // Only the title is set here; the Undo tip text is refreshed on each idle pass in
            // event_UpdateControls.
            UndoToolTip.ToolTipTitle = "Undo";
            SaveToolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
            };
            SaveToolTip.SetToolTip(b_Save, hint_Save);
            DomDependToolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
            };
            DomDependToolTip.SetToolTip(b_DomainDependencies, hint_ShowDomainDependencies);
         }

        private void SetWaitCursor()
        {
            this.Cursor = Cursors.WaitCursor;
        }
        private void RestoreCursor()
        {
            this.Cursor = Cursors.Default; 
        }
        public void ShowException(Exception E)
        {
            MessageBox.Show(E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        private bool Save()
        {
            try
            {
                // An exception is shown to the user and reported as false, so callers keep the
                // dialog open.
                DM.Save(InitialModificationIndex);
            }
            catch (Exception E)
            {
                ShowException(E);
                return false;
            }
            return true;
        }
        public void UndoChanges()
        {
            // Reverts every modification recorded after the starting index, discarding this
            // session's unsaved edits.
            DM.Modifications.UndoTo(InitialModificationIndex);
        }

        /// <summary>
        /// Example: count 5 on entry gives false while the count is still 5 and true once it
        /// reaches 6.
        /// </summary>
        public bool IsDataChanged { get { return InitialModificationIndex >= 0 && DM.Modifications.Count > InitialModificationIndex; } }

        public static void Execute(fUnitSystems parent, DataManager dm, UnitSystem focusedUnitSystem)
        {
            using (uc_UnitSystems uc_US = new uc_UnitSystems(parent, dm, focusedUnitSystem))
            {
                try
                {
                    try
                    {
                        // Handlers are attached before ShowDialog blocks and removed in the
                        // finally with new delegates, which still match because delegate equality
                        // compares target and method.
                        dm.DataChanged += new DataChangedEventHandler(uc_US.event_DataChanged);
                        Application.Idle += new EventHandler(uc_US.event_UpdateControls);
                        parent.FormClosing += new FormClosingEventHandler(uc_US.event_ParentFormClosing);
                        dm.UndoModification += new DataChangedEventHandler(uc_US.event_UndoModification);
                        parent.USs = uc_US;
                        parent.FocusedUnitSystem = focusedUnitSystem;
                        parent.ShowDialog();
                    }
                    finally
                    {
                        dm.DataChanged -= new DataChangedEventHandler(uc_US.event_DataChanged);
                        Application.Idle -= new EventHandler(uc_US.event_UpdateControls);
                        parent.FormClosing -= new FormClosingEventHandler(uc_US.event_ParentFormClosing);
                        dm.UndoModification -= new DataChangedEventHandler(uc_US.event_UndoModification);
                    }
                }
                finally
                {
                    try
                    {
                        // The nested try/finally makes the rollback run even if FreeForm throws,
                        // so closing through Cancel or a No answer discards the changes.
                        if (uc_US.ItemUnitSystems != null)
                            uc_US.ItemUnitSystems.FreeForm();
                    }
                    finally
                    {
                        if (uc_US.IsDataChanged)
                            uc_US.UndoChanges();
                    }
                }
            }
        }

        private void b_Ok_Click(object sender, EventArgs e)
        {
            SetWaitCursor();
            try
            {
                // Commits any pending in-place edit into the data first, so the value being typed
                // is validated and saved too.
                ItemUnitSystems.CloseActiveEditor();
                Exception E;
                if (ItemUnitSystems.IsDataCorrect(out E))
                {
                    // A failed save leaves the dialog open; on success the close still passes
                    // through event_ParentFormClosing.
                    if (Save())
                        this.ParentForm.Close();
                }
                else
                    ShowException(E);
            }
            finally
            {
                RestoreCursor();
            }
        }

        private void b_Save_Click(object sender, EventArgs e)
        {
            SetWaitCursor();
            try
            {
                ItemUnitSystems.CloseActiveEditor();
                Exception E;
                if (ItemUnitSystems.IsDataCorrect(out E))
                    Save();
                else
                   ShowException(E);
            }
            finally
            {
                RestoreCursor();
            }
        }

        private void b_Undo_Click(object sender, EventArgs e)
        {
            if (IsDataChanged)
            {
                SetWaitCursor();
                try
                {
                    ItemUnitSystems.CloseActiveEditor();
                    // Steps back through the modification list; the IsDataChanged guard keeps it
                    // from undoing modifications made before this control opened.
                    DM.Modifications.Undo();
                }
                finally
                {
                    RestoreCursor();
                }
            }
        }

        /// <summary>
        /// Runs on every Application.Idle while the dialog is up, polling state rather than
        /// reacting to events; image indexes 3/4 and 1/2 follow list and dependency visibility.
        /// </summary>
        private void event_UpdateControls(object sender, EventArgs e)
        {
            b_Save.Enabled = IsDataChanged;
            b_Undo.Enabled = IsDataChanged;
            b_Navigator.ImageIndex = ItemUnitSystems.UnitSystemsListVisible ? 3 : 4;
            b_DomainDependencies.ImageIndex =
                ItemUnitSystems.DomainDependenciesVisible ? 1 : 2;
            // Compares before setting so the tooltip is not reassigned on every idle tick; the
            // text is empty when nothing can be undone.
            if (UndoToolTip.GetToolTip(b_Undo) != (IsDataChanged ? DM.Modifications.GetLastGroupDescriptor().Name : ""))
                UndoToolTip.SetToolTip(b_Undo, (IsDataChanged ? DM.Modifications.GetLastGroupDescriptor().Name : ""));
            ItemUnitSystems.UpdateFormControls(sender, e);
        }

        private void event_DataChanged(CustomModification aModification)
        {
        }

        private void event_UndoModification(CustomModification aModification)
        {
            // Forwards each undone modification to the editor so its display follows the data.
            ItemUnitSystems.UndoModification(aModification, null);
        }

        private void b_Cancel_Click(object sender, EventArgs e)
        {
            // Must be set before Close, because Close raises FormClosing synchronously and the
            // handler reads this flag.
            IsCancelPressed = true;
            this.ParentForm.Close();
        }
        private void event_ParentFormClosing(object sender, FormClosingEventArgs e)
        {
            ItemUnitSystems.CloseActiveEditor();
            // Prompts only for closes not made by Cancel. Yes validates and saves, cancelling the
            // close on failure; No lets it close and Execute undoes; Cancel keeps the dialog open.
            if (!IsCancelPressed)
                if(IsDataChanged)
                {
                    DialogResult R = MessageBox.Show("Data has been modified. Do you want to save changes?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (R == DialogResult.Yes)
                    {
                        SetWaitCursor();
                        try
                        {
                            ItemUnitSystems.CloseActiveEditor();
                            Exception E;
                            if (ItemUnitSystems.IsDataCorrect(out E))
                                e.Cancel = !Save();
                            else
                            {
                                ShowException(E);
                                e.Cancel = true;
                            }
                        }
                        finally
                        {
                            RestoreCursor();
                        }
                    }
                    else if (R == DialogResult.Cancel)
                        e.Cancel = true;
                }
        }

        private void b_Navigator_Click(object sender, EventArgs e)
        {
            ItemUnitSystems.UnitSystemsListVisible = ! ItemUnitSystems.UnitSystemsListVisible;
        }

        private void b_DomainDependencies_Click(object sender, EventArgs e)
        {
            ItemUnitSystems.DomainDependenciesVisible = ! ItemUnitSystems.DomainDependenciesVisible;
        }

        /// <summary>
        /// Closes any open editor when the pointer reaches the toolbar, so a pending edit is
        /// committed before a toolbar button is clicked.
        /// </summary>
        private void pnl_Buttons_Top_MouseEnter(object sender, EventArgs e)
        {
            ItemUnitSystems.CloseActiveEditor();
        }
    }
}
