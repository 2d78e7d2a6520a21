/*
 * Each test opens fUnitSystems through the base class's Run, which performs the start's Execute
 * call and runs the test's lambda on a timer tick once the form is shown, inside the dialog's
 * modal loop. The lambda acts as a user would (focusing rows, committing editors, pressing
 * navigator and form buttons), and any exception it throws is rethrown after the dialog closes. A
 * modal box blocks the lambda until it is answered, so Answer is always armed before the step that
 * raises the box. Checks after Run read back what outlived the dialog: the settings, or the
 * temporary data file loaded into a fresh DataManager.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Kernel.Data;
using UnitSystems.Properties;
using Xunit;

namespace UnitSystems.Tests
{
    /// <summary>One test for each thing a user does in the dialog, run from the start's call.</summary>
    public class DialogTests : Dialog
    {
        [Fact]
        public void Open_ShowsTheDataAndKeepsTheLayout()
        {
            // These values are stored before Run so the form reads them while opening; the size is
            // checked inside and the other two are overwritten on close.
            Settings.Default.fUnitSystems_Size = new System.Drawing.Size(900, 600);
            Settings.Default.ItemUnitSystems_scc_USs_SplitterPosition = 300;
            Settings.Default.ItemUnitSystems_DomainDependenciesVisible = true;
            Run(() =>
            {
                Assert.Equal(new System.Drawing.Size(900, 600), Form.Size);
                Assert.Equal(new[] { "Imperial", "SI" }, Texts(US, "attr_UnitSystem_Name"));
                Assert.Equal(5, View(DUS).DataRowCount);
                Assert.NotEmpty(Find<TreeView>("tv_DomainDependencies").Nodes);
                // After Run's Cancel closes the form, the setting holds 250, so the splitter
                // position is written back on close.
                Form.USs.ItemUnitSystems.scc_USs.SplitterPosition = 250;
                // The panel starts visible from the setting above, so this click hides it and the
                // closed form stores false.
                Click("b_DomainDependencies");
            });
            Assert.Equal(250, Settings.Default.ItemUnitSystems_scc_USs_SplitterPosition);
            Assert.False(Settings.Default.ItemUnitSystems_DomainDependenciesVisible);
        }

        /// <summary>
        /// Passing a system to Run opens the dialog focused on it with both side panels collapsed.
        /// </summary>
        [Fact]
        public void Open_OnAUnitSystem_FocusesItAndCollapsesThePanels()
        {
            Run(() =>
            {
                Assert.Same(System("SI"), Focused(US));
                Assert.False(Form.USs.ItemUnitSystems.UnitSystemsListVisible);
                Assert.False(Form.USs.ItemUnitSystems.DomainDependenciesVisible);
            }, System("SI"));
            // The collapse made for this opening is not written back: the stored setting still
            // reads true after close.
            Assert.True(Settings.Default.ItemUnitSystems_DomainDependenciesVisible);
        }

        /// <summary>
        /// Appending gives a third system with one row per domain (five in the sample) and no units
        /// yet.
        /// </summary>
        [Fact]
        public void Add_CreatesASystemWithARowForEveryDomain()
        {
            Run(() =>
            {
                Navigate(US, "Append");
                UnitSystem added = (UnitSystem)Focused(US);
                Assert.Equal(3, View(US).DataRowCount);
                Assert.Equal(5, View(DUS).DataRowCount);
                // A new system has no name, so the caption shows a placeholder in place of it.
                Assert.Equal("[...] - domains list", Caption("gc_US_Domains"));
                Assert.All(added.Childs("DUS_System").Cast<DomainInUS>(), r => Assert.Null(r.MeasureUnit));
            });
        }

        /// <summary>
        /// The copy button is a custom navigator button found by its tag.
        /// </summary>
        [Fact]
        public void Copy_TakesTheUnitsAndDecimals()
        {
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "Imperial");
                Navigate(US, "CreateCopyRow");
                UnitSystem copy = (UnitSystem)Focused(US);
                Assert.NotSame(System("Imperial"), copy);
                // Each row is reduced to domain, unit name and decimals joined as one string, then
                // sorted, so the rows must match as a set whatever their order.
                Assert.Equal(
                    System("Imperial").Childs("DUS_System").Cast<DomainInUS>().Select(r => r.Domain.Name + r.MeasureUnit.Name + r.Decimals).OrderBy(s => s),
                    copy.Childs("DUS_System").Cast<DomainInUS>().Select(r => r.Domain.Name + r.MeasureUnit.Name + r.Decimals).OrderBy(s => s));
            });
        }

        [Fact]
        public void Edit_TrimsTheNameAndKeepsTheListSorted()
        {
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                // The spaces around the name are trimmed on commit, and "Base" sorts ahead of
                // "Imperial", so the list is reordered.
                Edit(US, "attr_UnitSystem_Name", "  Base  ");
                Edit(US, "attr_UnitSystem_Comment", "Metric");
                Assert.Equal(new[] { "Base", "Imperial" }, Texts(US, "attr_UnitSystem_Name"));
                Assert.Equal("Metric", System("Base").Comment);
                Assert.Equal("Base - domains list", Caption("gc_US_Domains"));
                // An uncommitted "Zulu" is left in the editor before the click; committing it
                // would reorder the list to Imperial, Zulu.
                View(US).FocusedColumn = Col(US, "attr_UnitSystem_Name");
                View(US).ShowEditor();
                View(US).ActiveEditor.EditValue = "Zulu";
                DataGridView cells = Cells(US);
                // Column 0, row 1 is where Imperial is drawn at the moment of the click, and the
                // 5-pixel offset puts the point inside that cell.
                System.Drawing.Rectangle imperial = cells.GetCellDisplayRectangle(0, 1, false);
                // OnMouseDown is protected, so the press is raised through reflection to reach the
                // cells as a real click does.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, imperial.X + 5, imperial.Y + 5, 0) });
                // Focus must land on the row the user saw under the pointer, even though the
                // pending edit is committed as focus leaves.
                Assert.Same(System("Imperial"), Focused(US));
                Assert.True(cells.CurrentCell.Selected);
            });
        }

        [Fact]
        public void Delete_AsksAndRemovesTheSystemWithItsRows()
        {
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                // The first answer refuses the deletion, so both systems remain.
                Answer(DialogResult.No);
                Navigate(US, "Remove");
                Assert.Equal(2, View(US).DataRowCount);
                Answer(DialogResult.Yes);
                Navigate(US, "Remove");
                Assert.Equal(new[] { "Imperial" }, Texts(US, "attr_UnitSystem_Name"));
                // Ten rows existed for two systems, five each; five remain, so SI's rows went with
                // it.
                Assert.Equal(5, DM.GetObjects(typeof(DomainInUS)).Count);
            });
        }

        [Fact]
        public void EditUnits_SetsUnitDecimalsAndDomainComment()
        {
            Run(() =>
            {
                FocusRow(DUS, "rshp_DUS_Domain", "Pipe length");
                // Committing null into Decimals here leaves the data unchanged, so the dialog
                // reports no changes.
                Edit(DUS, "attr_DomainInUS_Decimals", null);
                Assert.False(Form.USs.IsDataChanged);
                FocusRow(DUS, "rshp_DUS_Domain", "Wall thickness");
                View(DUS).FocusedColumn = Col(DUS, "attr_DomainInUS_Decimals");
                View(DUS).ShowEditor();
                // The text is cleared in the editor's inner TextBox, as typing would, rather than
                // through EditValue, and then the cell is left by moving to row 0.
                TextBox typed = View(DUS).ActiveEditor.Controls[0].Controls.OfType<TextBox>().First();
                typed.Focus();
                typed.Text = "";
                DataGridView cells = Cells(DUS);
                cells.Focus();
                cells.CurrentCell = cells[cells.CurrentCell.ColumnIndex, 0];
                Assert.Equal(0, Row("Imperial", "Wall thickness").Decimals);
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                FocusRow(DUS, "rshp_DUS_Domain", "Pressure");
                // The measure column shows the domain's measure, here named like the domain.
                Assert.Equal("Pressure", View(DUS).GetRowCellDisplayText(View(DUS).FocusedRowHandle, Col(DUS, "func_Domain_Measure")));
                MeasureUnits.MeasureUnit bar = DM.GetObjects("DM_MeasureUnits").Cast<MeasureUnits.MeasureUnit>().First(u => u.Name == "Bar");
                Edit(DUS, "rshp_DUS_MU", bar);
                Edit(DUS, "attr_DomainInUS_Decimals", null);
                // Committing null into Decimals leaves focus on that column.
                Assert.Same(Col(DUS, "attr_DomainInUS_Decimals"), View(DUS).FocusedColumn);
                View(DUS).FocusedColumn = Col(DUS, "attr_Domain_Comment");
                View(DUS).ShowEditor();
                // The comment stays uncommitted until the current cell moves down one row, which
                // is also what focuses Temperature.
                View(DUS).ActiveEditor.EditValue = "Absolute";
                cells.CurrentCell = cells[cells.CurrentCell.ColumnIndex, cells.CurrentCell.RowIndex + 1];
                Assert.Equal("Temperature", ((DomainInUS)Focused(DUS)).Domain.Name);
                DomainInUS row = Row("SI", "Pressure");
                Assert.Same(bar, row.MeasureUnit);
                // A unit is displayed as its name followed by its symbol in parentheses.
                Assert.Equal("Bar (bar)", View(DUS).GetRowCellDisplayText(Array.IndexOf(Texts(DUS, "rshp_DUS_Domain"), "Pressure"), Col(DUS, "rshp_DUS_MU")));
                // The null committed into Decimals after choosing Bar ends as 0.
                Assert.Equal(0, row.Decimals);
                Assert.Equal("Absolute", row.Domain.Comment);
                // An edit left open on Temperature's comment is still committed when focus moves
                // to the other grid and the system changes, despite the value's name.
                View(DUS).ShowEditor();
                View(DUS).ActiveEditor.EditValue = "Lost";
                Cells(US).Focus();
                FocusRow(US, "attr_UnitSystem_Name", "Imperial");
                Assert.Equal("Lost", Row("SI", "Temperature").Domain.Comment);
            });
        }

        [Fact]
        public void MeasureUnitsButton_OpensTheDialogOnTheRowsUnit()
        {
            string selected = null;
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                FocusRow(DUS, "rshp_DUS_Domain", "Pipe length");
                // The look callback reads the selected node of the units dialog before
                // PressUnitsButton answers it with Cancel.
                PressUnitsButton(box => selected = ((TreeView)box.Controls.Find("tv_MeasureUnits", true)[0]).SelectedNode?.Text);
            });
            Assert.Equal("Metre (m)", selected);
        }

        [Fact]
        public void Dependencies_ListTheEntitiesThatUseTheDomain()
        {
            Run(() =>
            {
                FocusRow(DUS, "rshp_DUS_Domain", "Pipe diameter");
                TreeView tree = Find<TreeView>("tv_DomainDependencies");
                // Top nodes are the entities using the domain, and each child is an attribute;
                // Valve's attribute is Nominal diameter.
                Assert.Equal(new[] { "Pipe", "Valve" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Nominal diameter", tree.Nodes[1].Nodes[0].Text);
                Assert.Equal("Pipe diameter - dependencies list", Caption("gc_DomainDependencies"));
                Click("b_DomainDependencies");
                Click("b_Navigator");
                // Both toggles have run, and this extra idle pass lets the buttons' images refresh
                // before they are read.
                Idle();
                Assert.Equal(2, Find<Button>("b_DomainDependencies").ImageIndex);
                Assert.Equal(4, Find<Button>("b_Navigator").ImageIndex);
            });
        }

        [Fact]
        public void GroupingAndRowHeight_ActOnTheDomainsGrid()
        {
            Run(() =>
            {
                Navigate(DUS, "GroupByBox");
                Assert.True(View(DUS).OptionsView.ShowGroupPanel);
                Col(DUS, "func_Domain_Measure").GroupIndex = 0;
                // Negative handles are group rows in a GridView, so the first group row is focused
                // here.
                View(DUS).FocusedRowHandle = -1;
                Assert.True(View(DUS).IsGroupRow(-1));
                // With a group row focused there is no domain, so the tree empties and the caption
                // falls back to its placeholder.
                Assert.Empty(Find<TreeView>("tv_DomainDependencies").Nodes);
                Assert.Equal("Domain dependencies", Caption("gc_DomainDependencies"));
                DataGridView cells = Cells(DUS);
                // A click on the header of column 1 (row index -1 is the header row) is raised
                // through the protected handler and reorders the domain rows as asserted.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells,
                    new object[] { new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Assert.Equal(new[] { "Temperature", "Pressure", "Pipe diameter", "Pipe length", "Wall thickness" }, Texts(DUS, "rshp_DUS_Domain"));
                Navigate(DUS, "ClearGrouping");
                Assert.Equal(0, View(DUS).GroupCount);
                // ClearGrouping and RowAutoHeight are custom navigator buttons pressed by their
                // tags.
                Navigate(DUS, "RowAutoHeight");
                Assert.True(View(DUS).OptionsView.RowAutoHeight);
            });
        }

        [Fact]
        public void Undo_RevertsTheLastChangeAndShowsItsPlace()
        {
            Run(() =>
            {
                FocusRow(DUS, "rshp_DUS_Domain", "Temperature");
                Edit(DUS, "attr_Domain_Comment", "Changed");
                FocusRow(DUS, "rshp_DUS_Domain", "Pipe length");
                // Focus is moved away from the edited row and column so that undo must bring both
                // back.
                View(DUS).FocusedColumn = Col(DUS, "rshp_DUS_Domain");
                Idle();
                // The tooltip is held in a private field of the control, so reflection is used to
                // read the description of the pending undo.
                ToolTip tip = (ToolTip)typeof(uc_UnitSystems).GetField("UndoToolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form.USs);
                Assert.Equal("Change Comment of 'Temperature'", tip.GetToolTip(Find<Button>("b_Undo")));
                Click("b_Undo");
                // The comment returns to its value in the sample data.
                Assert.Equal("Fluid temperature", Row("Imperial", "Temperature").Domain.Comment);
                Assert.Equal("Temperature", ((DomainInUS)Focused(DUS)).Domain.Name);
                Assert.Same(Col(DUS, "attr_Domain_Comment"), View(DUS).FocusedColumn);
            });
        }

        [Fact]
        public void Save_WritesTheFileAndDisablesSaveAndUndo()
        {
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                Edit(US, "attr_UnitSystem_Name", "Metric");
                // Decimals is set directly on the object, bypassing the grid, yet the save still
                // writes it.
                Row("Metric", "Pressure").SetValue("Decimals", 2.5m);
                Click("b_Save");
                // The idle pass lets Save and Undo update their enabled state after the save.
                Idle();
                Assert.False(Find<Button>("b_Save").Enabled);
                Assert.False(Find<Button>("b_Undo").Enabled);
            });
            // A fresh DataManager reads the file itself, so only what was saved is seen.
            Assert.Contains("Metric", new DataManager(DataFile).GetObjects("DM_UnitSystems").Select(u => u.ToString()));
            // The file holds 2 for the 2.5 set above; Row still finds "Metric" in memory after
            // Run's Cancel, so Cancel rolls back only to the last save.
            Assert.Equal(2, new DataManager(DataFile).GetObjects(typeof(DomainInUS)).Cast<DomainInUS>().First(r => r.ID == Row("Metric", "Pressure").ID).Decimals);
        }

        [Fact]
        public void OkSavesAndCloses_CancelRollsBack()
        {
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                Edit(US, "attr_UnitSystem_Name", "Metric");
                Click("b_Ok");
                // Ok hid the form, so Run skips its closing Cancel.
                Assert.False(Form.Visible);
            });
            Assert.Contains("Metric", new DataManager(DataFile).GetObjects("DM_UnitSystems").Select(u => u.ToString()));
            Run(() =>
            {
                Navigate(US, "Append");
                Click("b_Cancel");
            });
            // The appended system is gone after Cancel, leaving the two systems from the file.
            Assert.Equal(2, DM.GetObjects("DM_UnitSystems").Count);
        }
    }
}
