/*
 * Edits unit systems in a master-detail view. One grid lists the unit systems. A second grid lists
 * the domain entries (DomainInUS) of the focused system. A tree under it shows which entity
 * attributes use the focused entry's domain. When master focus changes, the detail caption is
 * reset and ObjectToControl is called on the detail grid's handler; when detail focus changes, the
 * tree and its caption are rebuilt. The uc_NavItemForm overrides handle deletion, computed
 * columns, the measure-unit editor button and jumping to a given object or modification, and two
 * split-panel properties expand or collapse the list and dependency panels.
 */
namespace UnitSystems {
    using Kernel.Data;
    using Kernel.Description;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using MeasureUnits;
    using Navigator;

    public class navItem_UnitSystems : uc_NavItemForm
    {
        /// <summary>
        /// The delete message's {0} is filled with the unit system's ToString.
        /// </summary>
        private static string dlg_Delete_Caption = "Delete units system";
        private static string dlg_Delete_Message = "Do you want to delete units system '{0}'?";
        /// <summary>
        /// Each caption family has three forms: the formatted one takes the focused object for {0},
        /// the EmptyName form is used when that object's text is blank after trimming, and the
        /// Empty form when nothing usable is focused.
        /// </summary>
        private string US_Caption = "{0} - domains list";
        private string US_EmptyCaption = "Unit system domains list";
        private string US_EmptyNameCaption = "[...] - domains list";
        private string DD_Caption = "{0} - dependencies list";
        private string DD_EmptyCaption = "Domain dependencies";
        private string DD_EmptyNameCaption = "[...] - dependencies list";

        /// <summary>
        /// Runs Check on every object the data manager returns for "DM_UnitSystems".
        /// </summary>
        protected override void CheckData()
        {
            foreach (UnitSystem unitSystem in base.DataManager.GetObjects("DM_UnitSystems"))
                unitSystem.Check();
        }

        /// <summary>
        /// DoSetFocusedObject can hide the unit-system list, so focusing that grid first makes its
        /// panel visible again.
        /// </summary>
        protected override void BeforeFocusControl(Control control)
        {
            if (control == rshp_DM_UnitSystems)
                UnitSystemsListVisible = true;
        }

        /// <summary>
        /// A domain entry in the detail grid is reached by first focusing its Owner in the master
        /// grid, so the master row matches the entry being shown.
        /// </summary>
        protected override void BeforeFocusObjectInGrid(GridControl gc, DMObject focusedObject)
        {
            if ((gc == rshp_DUS_System) && (focusedObject is DomainInUS))
                FocusObjectInGrid(rshp_DM_UnitSystems, (focusedObject as DomainInUS).Owner);
        }

        /// <summary>
        /// Deletion is handled only for the unit-system grid; the detail grid's Remove button is
        /// hidden in InitializeComponent. When no row is focused, nothing happens, and the row is
        /// removed only after the user answers Yes.
        /// </summary>
        protected override void DoDeleteRow(GridControl gc)
        {
            if (gc == rshp_DM_UnitSystems)
            {
                UnitSystem aObj = (gc.MainView as ColumnView).GetFocusedRow() as UnitSystem;
                if (aObj != null)
                {
                    if (dlg_Question_YesNo(String.Format(dlg_Delete_Message, aObj.ToString()), dlg_Delete_Caption))
                        (gc.MainView as ColumnView).DeleteRow((gc.MainView as ColumnView).FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// The master branch sets the caption and then pushes the new system to the detail grid's
        /// handler; the detail branch rebuilds the tree and then sets its caption.
        /// </summary>
        protected override void DoGridFocusedRowChanged(GridControl gc)
        {
            if (gc == rshp_DM_UnitSystems)
            {
                SetUnitSystemCaption();
                GetHandler(rshp_DUS_System).ObjectToControl();
            }
            else if (gc == rshp_DUS_System)
            {
                FillDomainDependencies();
                SetDomainDependenciesCaption();
            }
        }

        /// <summary>
        /// The "Domain_Measure" code feeds the unbound func_Domain_Measure column. It yields null
        /// when the row is not a DomainInUS or has no domain, and null for any other code.
        /// </summary>
        protected override object DoGetFunctionValue(String aCode, DMObject aObject)
        {
            if (aCode.Equals("Domain_Measure"))
            {
                DomainInUS dus = (aObject as DomainInUS);
                return ((dus == null) || (dus.Domain == null)) ? null : dus.Domain.Measure;
            }
            return null;
        }

        /// <summary>
        /// Claims the event only when the sender's Tag is the measure-unit lookup editor; any other
        /// sender leaves handled unchanged for other handlers.
        /// </summary>
        protected override void DoExecuteMeasureUnits(object sender, ref bool handled)
        {
            if ((sender is Control) && ((sender as Control).Tag == le_DUS_MU))
            {
                handled = true;
                DomainInUS dus = (gridView_DUS_System.GetFocusedRow() as DomainInUS);
                MeasureUnit um = dus != null ? dus.MeasureUnit : null;
                Measure m = (dus != null) && (dus.Domain != null) ? dus.Domain.Measure : null;
                // The type is the category of the object it opens on: a set unit, else the bare
                // measure; null only when both are missing.
                Type type = (um != null) ? typeof(MeasureUnit) : null;
                type = (type == null) && (m != null) ? typeof(Measure) : type;
                // For example, an entry with no unit whose domain has measure M opens on M with
                // category Measure; an entry with no row focused passes null for both.
                DMObject obj = (DMObject)um ?? m;
                MeasureUnits.fMeasureUnits.Execute(base.DataManager, type, obj);
            }
        }

        /// <summary>
        /// Returns true even when the grid could not focus the object, and objects that are not
        /// unit systems are ignored.
        /// </summary>
        protected override Boolean DoSetFocusedObject(Type focusedCategory, DMObject focusedObject)
        {
            if (focusedObject is UnitSystem)
            {
                Boolean b = FocusObjectInGrid(this.rshp_DM_UnitSystems, focusedObject);
                // When the system was found and focused, the list and dependency panels are
                // collapsed; when it was not, both panels are opened.
                UnitSystemsListVisible = !b;
                DomainDependenciesVisible = !b;
            }
            return true;
        }

        /// <summary>
        /// Only the detail grid is resolved here: its owning object is the system focused in the
        /// master grid, or null when none is focused.
        /// </summary>
        protected override DMObject DoGetCustomComponentObject(Component aComponent, ref Boolean handled)
        {
            if (aComponent == rshp_DUS_System)
            {
                handled = true;
                return (rshp_DM_UnitSystems.MainView as ColumnView).GetFocusedRow() as UnitSystem;
            }
            else
                return null;
        }

        /// <summary>
        /// For a value change on a Domain, the entry in the focused system whose Domain is that
        /// object is focused first; the column for mCode is then looked up even if no entry
        /// matched. The method reports success only when that column exists.
        /// </summary>
        protected override Boolean DoShowModificationPlace(CustomModification modification,
            DMObject mObject, String mCode)
        {
            if ((mObject is Domain) && (modification is ValueChanged))
            {
                UnitSystem mUS = (gridView_DM_UnitSystems.GetFocusedRow() as UnitSystem);
                if (mUS != null)
                    foreach (DomainInUS dus in mUS.Childs("DUS_System"))
                        if (dus.Domain == mObject)
                        {
                            FocusObjectInGrid(rshp_DUS_System, dus);
                            break;
                        }
                GridColumn col = FindAttrInGrid(rshp_DUS_System, mObject, mCode);
                if (col != null)
                {
                    FocusColumnInGrid(rshp_DUS_System, col);
                    ActiveControl = rshp_DUS_System;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For example, a system shown as "  " gives "[...] - domains list", and one shown as "SI"
        /// gives "SI - domains list".
        /// </summary>
        private void SetUnitSystemCaption()
        {
            UnitSystem sys = gridView_DM_UnitSystems.GetFocusedRow() as UnitSystem;
            if (sys == null)
                gc_US_Domains.Text = US_EmptyCaption;
            else
            {
                if (sys.ToString().Trim().Length == 0)
                    gc_US_Domains.Text = US_EmptyNameCaption;
                else
                    gc_US_Domains.Text = String.Format(US_Caption, sys);
            }
        }

        /// <summary>
        /// Keeps the detail caption in step after a master row is edited, for instance when it is
        /// renamed.
        /// </summary>
        private void gridView_UnitsSystems_RowUpdated(object sender, RowObjectEventArgs e)
        {
            SetUnitSystemCaption();
        }

        /// <summary>
        /// Shows the unit's full name in the cell instead of the editor's default text; other
        /// values keep their text.
        /// </summary>
        private void le_DUS_MU_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is MeasureUnit)
                e.DisplayText = (e.Value as MeasureUnit).GetFullName();
        }

        /// <summary>
        /// Shared by both grid views. Names lose surrounding spaces before they are stored, and a
        /// cleared Decimals cell becomes decimal 0 rather than null.
        /// </summary>
        private void gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender is ColumnView)
            {
                ColumnView view = sender as ColumnView;
                if (view.FocusedColumn == attr_UnitSystem_Name)
                {
                    if (e.Value is string)
                        e.Value = (e.Value as string).Trim();
                }
                else if ((view.FocusedColumn == attr_DomainInUS_Decimals) && (e.Value == null))
                    e.Value = 0m;
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch. Entities are sorted by name, each with child nodes for
        /// the attributes whose domain ID equals the focused entry's domain ID; entities with no
        /// such attribute are left out. When there is no valid, non-group row or no domain, the
        /// tree stays empty.
        /// </summary>
        private void FillDomainDependencies()
        {
            tv_DomainDependencies.BeginUpdate();
            try
            {
                tv_DomainDependencies.Nodes.Clear();
                int handle = gridView_DUS_System.FocusedRowHandle;
                if (!((handle == GridControl.InvalidRowHandle) || gridView_DUS_System.IsGroupRow(handle)))
                {
                    DomainInUS dus = (gridView_DUS_System.GetFocusedRow() as DomainInUS);
                    if ((dus != null) && (dus.Domain != null))
                    {
                        // Attributes are matched by domain ID, not by object reference.
                        Int64 domainId = dus.Domain.ID;
                        foreach (Entity entity in base.DataManager.DataModel.Entities.OrderBy(entity => entity.Name))
                        {
                            TreeNode node = new TreeNode()
                            {
                                Text = entity.Name,
                                ImageIndex = 0,
                                SelectedImageIndex = 0
                            };
                            foreach (Kernel.Description.Attribute attr in entity.Attributes)
                                if ((attr.Domain != null) && (attr.Domain.ID == domainId))
                                {
                                    TreeNode attrNode = new TreeNode()
                                    {
                                        Text = attr.Name,
                                        ImageIndex = 1,
                                        SelectedImageIndex = 1
                                    };
                                    node.Nodes.Add(attrNode);
                                }
                            if (node.Nodes.Count > 0)
                                tv_DomainDependencies.Nodes.Add(node);
                        }
                        // Leaving from inside try still runs the finally block, so EndUpdate pairs
                        // with BeginUpdate on every path.
                        return;
                    }
                }
            }
            finally
            {
                tv_DomainDependencies.EndUpdate();
            }
        }

        /// <summary>
        /// An invalid handle, a group row, or an entry without a domain all fall back to the plain
        /// caption.
        /// </summary>
        private void SetDomainDependenciesCaption()
        {
            int handle = gridView_DUS_System.FocusedRowHandle;
            if (!((handle == GridControl.InvalidRowHandle) || gridView_DUS_System.IsGroupRow(handle)))
            {
                DomainInUS dus = (gridView_DUS_System.GetFocusedRow() as DomainInUS);
                Domain dom = (dus != null) ? dus.Domain : null;
                if (dom == null)
                    gc_DomainDependencies.Text = DD_EmptyCaption;
                else
                {
                    if (dom.ToString().Trim().Length == 0)
                        gc_DomainDependencies.Text = DD_EmptyNameCaption;
                    else
                        gc_DomainDependencies.Text = String.Format(DD_Caption, dom);
                }
            }
            else
                gc_DomainDependencies.Text = DD_EmptyCaption;
        }

        public navItem_UnitSystems()
        {
            InitializeComponent();
        }
        /// <summary>
        /// False leaves only Panel2, the domains area, visible; true shows both panels.
        /// </summary>
        public Boolean UnitSystemsListVisible
        {
            get { return (scc_USs.PanelVisibility == SplitPanelVisibility.Both); }
            set { scc_USs.PanelVisibility = value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2; }
        }
        /// <summary>
        /// False leaves only Panel1, the domain grid, visible and hides the dependency tree.
        /// </summary>
        public Boolean DomainDependenciesVisible
        {
            get { return (scc_US_Domains.PanelVisibility == SplitPanelVisibility.Both); }
            set { scc_US_Domains.PanelVisibility = value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList_16;
        private DevExpress.XtraEditors.GroupControl gc_Uss;
        private DevExpress.XtraGrid.GridControl rshp_DM_UnitSystems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_DM_UnitSystems;
        private DevExpress.XtraGrid.Columns.GridColumn attr_UnitSystem_Name;
        private DevExpress.XtraGrid.Columns.GridColumn attr_UnitSystem_Comment;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit me_UnitSystem_Comment;
        private DevExpress.XtraEditors.GroupControl gc_US_Domains;
        private DevExpress.XtraGrid.GridControl rshp_DUS_System;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_DUS_System;
        private DevExpress.XtraGrid.Columns.GridColumn rshp_DUS_Domain;
        private DevExpress.XtraGrid.Columns.GridColumn func_Domain_Measure;
        private DevExpress.XtraGrid.Columns.GridColumn rshp_DUS_MU;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit le_DUS_MU;
        private DevExpress.XtraGrid.Columns.GridColumn attr_DomainInUS_Decimals;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit se_DomainInUS_Decimals;
        private DevExpress.XtraGrid.Columns.GridColumn attr_Domain_Comment;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit me_Domain_Comment;
        private DevExpress.XtraEditors.GroupControl gc_DomainDependencies;
        private System.Windows.Forms.TreeView tv_DomainDependencies;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit te_UnitSystem_Name;
        public DevExpress.XtraEditors.SplitContainerControl scc_USs;
        public DevExpress.XtraEditors.SplitContainerControl scc_US_Domains;

        /// <summary>
        /// Disposes the designer container, which holds the image list, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. The master grid is sorted by name and the detail grid by the domain's
        /// display text, and both views share one ValidatingEditor handler, while only the master
        /// view raises RowUpdated. Decimals are capped at 8 by the spin editor. The tree starts
        /// with two sample nodes, which stay until FillDomainDependencies first clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(navItem_UnitSystems));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node1", 1, 1);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node0", 0, 0, new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.imageList_16 = new System.Windows.Forms.ImageList(this.components);
            this.scc_USs = new DevExpress.XtraEditors.SplitContainerControl();
            this.gc_Uss = new DevExpress.XtraEditors.GroupControl();
            this.rshp_DM_UnitSystems = new DevExpress.XtraGrid.GridControl();
            this.gridView_DM_UnitSystems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.attr_UnitSystem_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.te_UnitSystem_Name = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.attr_UnitSystem_Comment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.me_UnitSystem_Comment = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.scc_US_Domains = new DevExpress.XtraEditors.SplitContainerControl();
            this.gc_US_Domains = new DevExpress.XtraEditors.GroupControl();
            this.rshp_DUS_System = new DevExpress.XtraGrid.GridControl();
            this.gridView_DUS_System = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rshp_DUS_Domain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.func_Domain_Measure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rshp_DUS_MU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.le_DUS_MU = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.attr_DomainInUS_Decimals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.se_DomainInUS_Decimals = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.attr_Domain_Comment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.me_Domain_Comment = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gc_DomainDependencies = new DevExpress.XtraEditors.GroupControl();
            this.tv_DomainDependencies = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.scc_USs)).BeginInit();
            this.scc_USs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Uss)).BeginInit();
            this.gc_Uss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rshp_DM_UnitSystems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DM_UnitSystems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_UnitSystem_Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_UnitSystem_Comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scc_US_Domains)).BeginInit();
            this.scc_US_Domains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_US_Domains)).BeginInit();
            this.gc_US_Domains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rshp_DUS_System)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DUS_System)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_DUS_MU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_DomainInUS_Decimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_Domain_Comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_DomainDependencies)).BeginInit();
            this.gc_DomainDependencies.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList_16
            // 
            this.imageList_16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
            this.imageList_16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_16.Images.SetKeyName(0, "Object.ico");
            this.imageList_16.Images.SetKeyName(1, "Node.ico");
            this.imageList_16.Images.SetKeyName(2, "US add 1.ico");
            this.imageList_16.Images.SetKeyName(3, "Copy.ico");
            this.imageList_16.Images.SetKeyName(4, "US remove 1.ico");
            // 
            // scc_USs
            // 
            this.scc_USs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scc_USs.Location = new System.Drawing.Point(0, 0);
            this.scc_USs.Margin = new System.Windows.Forms.Padding(0);
            this.scc_USs.Name = "scc_USs";
            this.scc_USs.Panel1.Controls.Add(this.gc_Uss);
            this.scc_USs.Panel1.MinSize = 100;
            this.scc_USs.Panel1.Text = "Panel1";
            this.scc_USs.Panel2.Controls.Add(this.scc_US_Domains);
            this.scc_USs.Panel2.MinSize = 100;
            this.scc_USs.Panel2.Text = "Panel2";
            this.scc_USs.Size = new System.Drawing.Size(937, 396);
            this.scc_USs.SplitterPosition = 385;
            this.scc_USs.TabIndex = 4;
            // 
            // gc_Uss
            // 
            this.gc_Uss.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gc_Uss.AppearanceCaption.Options.UseFont = true;
            this.gc_Uss.Controls.Add(this.rshp_DM_UnitSystems);
            this.gc_Uss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Uss.Location = new System.Drawing.Point(0, 0);
            this.gc_Uss.Margin = new System.Windows.Forms.Padding(0);
            this.gc_Uss.Name = "gc_Uss";
            this.gc_Uss.Padding = new System.Windows.Forms.Padding(3);
            this.gc_Uss.Size = new System.Drawing.Size(385, 396);
            this.gc_Uss.TabIndex = 3;
            this.gc_Uss.Text = "Units systems list";
            // 
            // rshp_DM_UnitSystems
            // 
            this.rshp_DM_UnitSystems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.Append.ImageIndex = 2;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.ImageList = this.imageList_16;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.Buttons.Remove.ImageIndex = 4;
            this.rshp_DM_UnitSystems.EmbeddedNavigator.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton(0, -1, true, true, "", "RowAutoHeight"),
            new DevExpress.XtraEditors.NavigatorCustomButton(8, 3, true, true, "", "CreateCopyRow")});
            this.rshp_DM_UnitSystems.Location = new System.Drawing.Point(5, 25);
            this.rshp_DM_UnitSystems.MainView = this.gridView_DM_UnitSystems;
            this.rshp_DM_UnitSystems.Name = "rshp_DM_UnitSystems";
            this.rshp_DM_UnitSystems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.me_UnitSystem_Comment,
            this.te_UnitSystem_Name});
            this.rshp_DM_UnitSystems.Size = new System.Drawing.Size(375, 366);
            this.rshp_DM_UnitSystems.TabIndex = 3;
            this.rshp_DM_UnitSystems.UseEmbeddedNavigator = true;
            this.rshp_DM_UnitSystems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_DM_UnitSystems});
            // 
            // gridView_DM_UnitSystems
            // 
            this.gridView_DM_UnitSystems.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView_DM_UnitSystems.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_DM_UnitSystems.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView_DM_UnitSystems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.attr_UnitSystem_Name,
            this.attr_UnitSystem_Comment});
            this.gridView_DM_UnitSystems.GridControl = this.rshp_DM_UnitSystems;
            this.gridView_DM_UnitSystems.Name = "gridView_DM_UnitSystems";
            this.gridView_DM_UnitSystems.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView_DM_UnitSystems.OptionsView.ShowGroupPanel = false;
            this.gridView_DM_UnitSystems.PaintStyleName = "UltraFlat";
            this.gridView_DM_UnitSystems.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.attr_UnitSystem_Name, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView_DM_UnitSystems.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_ValidatingEditor);
            this.gridView_DM_UnitSystems.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView_UnitsSystems_RowUpdated);
            // 
            // attr_UnitSystem_Name
            // 
            this.attr_UnitSystem_Name.Caption = "Name";
            this.attr_UnitSystem_Name.ColumnEdit = this.te_UnitSystem_Name;
            this.attr_UnitSystem_Name.Name = "attr_UnitSystem_Name";
            this.attr_UnitSystem_Name.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.attr_UnitSystem_Name.OptionsColumn.AllowShowHide = false;
            this.attr_UnitSystem_Name.OptionsFilter.AllowFilter = false;
            this.attr_UnitSystem_Name.Visible = true;
            this.attr_UnitSystem_Name.VisibleIndex = 0;
            this.attr_UnitSystem_Name.Width = 50;
            // 
            // te_UnitSystem_Name
            // 
            this.te_UnitSystem_Name.AutoHeight = false;
            this.te_UnitSystem_Name.Name = "te_UnitSystem_Name";
            // 
            // attr_UnitSystem_Comment
            // 
            this.attr_UnitSystem_Comment.Caption = "Comment";
            this.attr_UnitSystem_Comment.ColumnEdit = this.me_UnitSystem_Comment;
            this.attr_UnitSystem_Comment.Name = "attr_UnitSystem_Comment";
            this.attr_UnitSystem_Comment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.attr_UnitSystem_Comment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.attr_UnitSystem_Comment.OptionsFilter.AllowFilter = false;
            this.attr_UnitSystem_Comment.Visible = true;
            this.attr_UnitSystem_Comment.VisibleIndex = 1;
            this.attr_UnitSystem_Comment.Width = 50;
            // 
            // me_UnitSystem_Comment
            // 
            this.me_UnitSystem_Comment.Name = "me_UnitSystem_Comment";
            // 
            // scc_US_Domains
            // 
            this.scc_US_Domains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scc_US_Domains.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.scc_US_Domains.Horizontal = false;
            this.scc_US_Domains.Location = new System.Drawing.Point(0, 0);
            this.scc_US_Domains.Margin = new System.Windows.Forms.Padding(0);
            this.scc_US_Domains.Name = "scc_US_Domains";
            this.scc_US_Domains.Panel1.Controls.Add(this.gc_US_Domains);
            this.scc_US_Domains.Panel1.MinSize = 100;
            this.scc_US_Domains.Panel1.Text = "Panel1";
            this.scc_US_Domains.Panel2.Controls.Add(this.gc_DomainDependencies);
            this.scc_US_Domains.Panel2.MinSize = 100;
            this.scc_US_Domains.Panel2.Text = "Panel2";
            this.scc_US_Domains.Size = new System.Drawing.Size(547, 396);
            this.scc_US_Domains.TabIndex = 11;
            this.scc_US_Domains.Text = "splitContainerControl1";
            // 
            // gc_US_Domains
            // 
            this.gc_US_Domains.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gc_US_Domains.AppearanceCaption.Options.UseFont = true;
            this.gc_US_Domains.Controls.Add(this.rshp_DUS_System);
            this.gc_US_Domains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_US_Domains.Location = new System.Drawing.Point(0, 0);
            this.gc_US_Domains.Name = "gc_US_Domains";
            this.gc_US_Domains.Padding = new System.Windows.Forms.Padding(3);
            this.gc_US_Domains.Size = new System.Drawing.Size(547, 291);
            this.gc_US_Domains.TabIndex = 9;
            this.gc_US_Domains.Text = "Unit system attributes  list";
            // 
            // rshp_DUS_System
            // 
            this.rshp_DUS_System.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.rshp_DUS_System.EmbeddedNavigator.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton(0, -1, true, true, "", "RowAutoHeight"),
            new DevExpress.XtraEditors.NavigatorCustomButton(1, -1, true, true, "", "GroupByBox"),
            new DevExpress.XtraEditors.NavigatorCustomButton(2, -1, true, true, "", "ClearGrouping")});
            this.rshp_DUS_System.Location = new System.Drawing.Point(5, 25);
            this.rshp_DUS_System.MainView = this.gridView_DUS_System;
            this.rshp_DUS_System.Name = "rshp_DUS_System";
            this.rshp_DUS_System.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.le_DUS_MU,
            this.se_DomainInUS_Decimals,
            this.me_Domain_Comment});
            this.rshp_DUS_System.Size = new System.Drawing.Size(537, 261);
            this.rshp_DUS_System.TabIndex = 4;
            this.rshp_DUS_System.UseEmbeddedNavigator = true;
            this.rshp_DUS_System.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_DUS_System});
            // 
            // gridView_DUS_System
            // 
            this.gridView_DUS_System.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView_DUS_System.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView_DUS_System.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView_DUS_System.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.rshp_DUS_Domain,
            this.func_Domain_Measure,
            this.rshp_DUS_MU,
            this.attr_DomainInUS_Decimals,
            this.attr_Domain_Comment});
            this.gridView_DUS_System.GridControl = this.rshp_DUS_System;
            this.gridView_DUS_System.Name = "gridView_DUS_System";
            this.gridView_DUS_System.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView_DUS_System.OptionsView.ShowGroupPanel = false;
            this.gridView_DUS_System.PaintStyleName = "UltraFlat";
            this.gridView_DUS_System.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.rshp_DUS_Domain, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView_DUS_System.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_ValidatingEditor);
            // 
            // rshp_DUS_Domain
            // 
            this.rshp_DUS_Domain.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rshp_DUS_Domain.AppearanceCell.Options.UseBackColor = true;
            this.rshp_DUS_Domain.Caption = "Attribute";
            this.rshp_DUS_Domain.Name = "rshp_DUS_Domain";
            this.rshp_DUS_Domain.OptionsColumn.AllowEdit = false;
            this.rshp_DUS_Domain.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.rshp_DUS_Domain.OptionsColumn.AllowShowHide = false;
            this.rshp_DUS_Domain.OptionsFilter.AllowFilter = false;
            this.rshp_DUS_Domain.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.rshp_DUS_Domain.Tag = "";
            this.rshp_DUS_Domain.Visible = true;
            this.rshp_DUS_Domain.VisibleIndex = 0;
            this.rshp_DUS_Domain.Width = 64;
            // 
            // func_Domain_Measure
            // 
            this.func_Domain_Measure.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
            this.func_Domain_Measure.AppearanceCell.Options.UseBackColor = true;
            this.func_Domain_Measure.Caption = "Measure";
            this.func_Domain_Measure.FieldName = "func_Domain_Measure";
            this.func_Domain_Measure.Name = "func_Domain_Measure";
            this.func_Domain_Measure.OptionsColumn.AllowEdit = false;
            this.func_Domain_Measure.OptionsFilter.AllowFilter = false;
            this.func_Domain_Measure.Tag = "Caption=Measure";
            this.func_Domain_Measure.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.func_Domain_Measure.Visible = true;
            this.func_Domain_Measure.VisibleIndex = 1;
            this.func_Domain_Measure.Width = 64;
            // 
            // rshp_DUS_MU
            // 
            this.rshp_DUS_MU.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.rshp_DUS_MU.AppearanceCell.Options.UseBackColor = true;
            this.rshp_DUS_MU.Caption = "Measure unit";
            this.rshp_DUS_MU.ColumnEdit = this.le_DUS_MU;
            this.rshp_DUS_MU.Name = "rshp_DUS_MU";
            this.rshp_DUS_MU.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.rshp_DUS_MU.OptionsColumn.AllowShowHide = false;
            this.rshp_DUS_MU.OptionsFilter.AllowFilter = false;
            this.rshp_DUS_MU.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.rshp_DUS_MU.Visible = true;
            this.rshp_DUS_MU.VisibleIndex = 2;
            this.rshp_DUS_MU.Width = 60;
            // 
            // le_DUS_MU
            // 
            this.le_DUS_MU.AutoHeight = false;
            this.le_DUS_MU.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", "Execute_MeasureUnits", null, true)});
            this.le_DUS_MU.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Abbreviaty", "Abbreviaty")});
            this.le_DUS_MU.Name = "le_DUS_MU";
            this.le_DUS_MU.NullText = "";
            this.le_DUS_MU.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.le_DUS_MU_CustomDisplayText);
            // 
            // attr_DomainInUS_Decimals
            // 
            this.attr_DomainInUS_Decimals.Caption = "Decimals";
            this.attr_DomainInUS_Decimals.ColumnEdit = this.se_DomainInUS_Decimals;
            this.attr_DomainInUS_Decimals.Name = "attr_DomainInUS_Decimals";
            this.attr_DomainInUS_Decimals.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.attr_DomainInUS_Decimals.OptionsColumn.AllowShowHide = false;
            this.attr_DomainInUS_Decimals.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.attr_DomainInUS_Decimals.OptionsFilter.AllowFilter = false;
            this.attr_DomainInUS_Decimals.Visible = true;
            this.attr_DomainInUS_Decimals.VisibleIndex = 3;
            this.attr_DomainInUS_Decimals.Width = 76;
            // 
            // se_DomainInUS_Decimals
            // 
            this.se_DomainInUS_Decimals.AutoHeight = false;
            this.se_DomainInUS_Decimals.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_DomainInUS_Decimals.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.se_DomainInUS_Decimals.Name = "se_DomainInUS_Decimals";
            // 
            // attr_Domain_Comment
            // 
            this.attr_Domain_Comment.Caption = "Comment";
            this.attr_Domain_Comment.ColumnEdit = this.me_Domain_Comment;
            this.attr_Domain_Comment.Name = "attr_Domain_Comment";
            this.attr_Domain_Comment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.attr_Domain_Comment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.attr_Domain_Comment.OptionsFilter.AllowFilter = false;
            this.attr_Domain_Comment.Tag = "PathToObject=DUS_Domain";
            this.attr_Domain_Comment.Visible = true;
            this.attr_Domain_Comment.VisibleIndex = 4;
            this.attr_Domain_Comment.Width = 100;
            // 
            // me_Domain_Comment
            // 
            this.me_Domain_Comment.Name = "me_Domain_Comment";
            // 
            // gc_DomainDependencies
            // 
            this.gc_DomainDependencies.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gc_DomainDependencies.AppearanceCaption.Options.UseFont = true;
            this.gc_DomainDependencies.Controls.Add(this.tv_DomainDependencies);
            this.gc_DomainDependencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_DomainDependencies.Location = new System.Drawing.Point(0, 0);
            this.gc_DomainDependencies.Name = "gc_DomainDependencies";
            this.gc_DomainDependencies.Padding = new System.Windows.Forms.Padding(3);
            this.gc_DomainDependencies.Size = new System.Drawing.Size(547, 100);
            this.gc_DomainDependencies.TabIndex = 10;
            this.gc_DomainDependencies.Text = "Domain dependencies";
            // 
            // tv_DomainDependencies
            // 
            this.tv_DomainDependencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_DomainDependencies.ImageIndex = 0;
            this.tv_DomainDependencies.ImageList = this.imageList_16;
            this.tv_DomainDependencies.Location = new System.Drawing.Point(5, 25);
            this.tv_DomainDependencies.Name = "tv_DomainDependencies";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node1";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Text = "Node1";
            treeNode2.ImageIndex = 0;
            treeNode2.Name = "Node0";
            treeNode2.SelectedImageIndex = 0;
            treeNode2.Text = "Node0";
            this.tv_DomainDependencies.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.tv_DomainDependencies.SelectedImageIndex = 0;
            this.tv_DomainDependencies.Size = new System.Drawing.Size(537, 70);
            this.tv_DomainDependencies.TabIndex = 2;
            // 
            // navItem_UnitSystems
            // 
            this.Controls.Add(this.scc_USs);
            this.Name = "navItem_UnitSystems";
            this.Size = new System.Drawing.Size(937, 396);
            ((System.ComponentModel.ISupportInitialize)(this.scc_USs)).EndInit();
            this.scc_USs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Uss)).EndInit();
            this.gc_Uss.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rshp_DM_UnitSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DM_UnitSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_UnitSystem_Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_UnitSystem_Comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scc_US_Domains)).EndInit();
            this.scc_US_Domains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_US_Domains)).EndInit();
            this.gc_US_Domains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rshp_DUS_System)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DUS_System)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.le_DUS_MU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_DomainInUS_Decimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_Domain_Comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_DomainDependencies)).EndInit();
            this.gc_DomainDependencies.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
