/*
 * Covers rules of the dialog that span several actions: changes made before opening form an undo
 * baseline that neither Undo nor Cancel goes past, an undo step reverts a whole action, blank
 * names and failed saves keep the dialog open, closing with edits asks Yes/No/Cancel, captions
 * fall back to placeholders, and dependencies match domains by ID. Every test runs through the
 * base class's Run, arming Answer before any step that raises a modal box. Checks after Run
 * compare the live DataManager, which holds the in-memory state, with what a fresh DataManager
 * reads from the temporary file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Kernel.Data;
using Xunit;

namespace UnitSystems.Tests
{
    /// <summary>The rules the dialog rests on: the save baseline, undo groups, checks, captions, the tree.</summary>
    public class RuleTests : Dialog
    {
        /// <summary>
        /// Counts the systems saved in the file, not those held in memory by DM.
        /// </summary>
        private int SystemsInFile()
        {
            return new DataManager(DataFile).GetObjects("DM_UnitSystems").Count;
        }

        [Fact]
        public void Undo_StopsAtTheBaselineAndCancelRollsBackToIt()
        {
            // This rename happens before the dialog opens, so it is part of the baseline the
            // dialog starts from.
            System("SI").Name = "Before";
            int baseline = DM.Modifications.Count;
            Run(() =>
            {
                Navigate(US, "Append");
                // One undo removes the appended system together with its five rows, leaving ten
                // rows for two systems.
                Click("b_Undo");
                Assert.Equal(2, View(US).DataRowCount);
                Assert.Equal(10, DM.GetObjects(typeof(DomainInUS)).Count);
                // A second undo finds nothing after the baseline, so the count of changes stays
                // equal to it and the rename survives.
                Click("b_Undo");
                Assert.Equal(baseline, DM.Modifications.Count);
                Navigate(US, "CreateCopyRow");
            });
            // The copy is dropped when Run cancels, yet the rename made before opening is kept.
            Assert.Equal(baseline, DM.Modifications.Count);
            Assert.Equal(new[] { "Before", "Imperial" }, DM.GetObjects("DM_UnitSystems").Select(u => u.ToString()).OrderBy(s => s));
        }

        [Fact]
        public void UndoneDelete_BringsTheRowsBack()
        {
            // The unit names are joined in sorted order before the dialog opens, so row order does
            // not matter in the comparison.
            string units = string.Join(",", System("SI").Childs("DUS_System").Cast<DomainInUS>().Select(r => r.MeasureUnit.Name).OrderBy(s => s));
            Run(() =>
            {
                FocusRow(US, "attr_UnitSystem_Name", "SI");
                Answer(DialogResult.Yes);
                Navigate(US, "Remove");
                Click("b_Undo");
                // Undoing the deletion restores the same system object, focuses it, and brings
                // back its rows with their units.
                Assert.Same(System("SI"), Focused(US));
                Assert.Equal(units, string.Join(",", System("SI").Childs("DUS_System").Cast<DomainInUS>().Select(r => r.MeasureUnit.Name).OrderBy(s => s)));
            });
        }

        [Fact]
        public void BlankName_IsRefusedBySaveAndOk()
        {
            Run(() =>
            {
                Navigate(US, "Append");
                // Each refusal shows a box answered OK, once for Save and once for Ok.
                Answer(DialogResult.OK);
                Click("b_Save");
                Answer(DialogResult.OK);
                Click("b_Ok");
                Assert.True(Form.Visible);
            });
            // Neither button wrote the nameless system to the file.
            Assert.Equal(2, SystemsInFile());
        }

        [Fact]
        public void FailedSave_KeepsTheDialogOpenWithTheEdits()
        {
            Run(() =>
            {
                Edit(US, "attr_UnitSystem_Comment", "Changed");
                File.Delete(DataFile);
                // A directory at the file's path makes the save fail.
                Directory.CreateDirectory(DataFile);
                try
                {
                    // The box reporting the failed save is answered OK, and the dialog stays open
                    // with its edits unsaved.
                    Answer(DialogResult.OK);
                    Click("b_Ok");
                    Assert.True(Form.Visible);
                    Assert.True(Form.USs.IsDataChanged);
                }
                finally
                {
                    // The directory is removed even if an assertion fails, since Dispose uses
                    // File.Delete, which fails on a directory.
                    Directory.Delete(DataFile);
                }
            });
        }

        [Fact]
        public void Closing_WithEdits_AsksYesNoCancel()
        {
            Run(() =>
            {
                Edit(US, "attr_UnitSystem_Comment", "Changed");
                // Cancel in the close prompt keeps the dialog open.
                Answer(DialogResult.Cancel);
                Form.Close();
                Assert.True(Form.Visible);
                // No closes the dialog without saving, and the edit is rolled back in memory.
                Answer(DialogResult.No);
                Form.Close();
            });
            Assert.NotEqual("Changed", System("Imperial").Comment);
            Run(() =>
            {
                Edit(US, "attr_UnitSystem_Comment", "Changed");
                // Yes saves before closing, so the file holds the new comment.
                Answer(DialogResult.Yes);
                Form.Close();
            });
            Assert.Equal("Changed", new DataManager(DataFile).GetObjects("DM_UnitSystems").Cast<UnitSystem>().First(u => u.Name == "Imperial").Comment);
        }

        [Fact]
        public void Captions_ShowPlaceholdersWithoutASystemOrADomain()
        {
            Run(() =>
            {
                // Each Remove deletes the focused system; after the first one the remaining system
                // is focused, so two removals empty the list.
                Answer(DialogResult.Yes);
                Navigate(US, "Remove");
                Answer(DialogResult.Yes);
                Navigate(US, "Remove");
                Assert.Equal("Unit system domains list", Caption("gc_US_Domains"));
                Assert.Equal(0, View(DUS).DataRowCount);
                Assert.Equal("Domain dependencies", Caption("gc_DomainDependencies"));
            });
        }

        [Fact]
        public void Dependencies_MatchTheDomainByIdAndLeaveOutUnusedOnes()
        {
            Domain wall = Row("SI", "Wall thickness").Domain;
            Run(() =>
            {
                FocusRow(DUS, "rshp_DUS_Domain", "Wall thickness");
                // No attribute in the sample uses this domain, so the tree stays empty while the
                // caption still names the domain.
                Assert.Empty(Find<TreeView>("tv_DomainDependencies").Nodes);
                Assert.Equal("Wall thickness - dependencies list", Caption("gc_DomainDependencies"));
                // The new attribute refers to a separate Domain object that shares only the ID, so
                // it is found only if domains are matched by ID.
                DM.DataModel.Entities.First(e => e.Name == "Tank").Attributes.Add(
                    new Kernel.Description.Attribute { Name = "Shell", Domain = new Domain { ID = wall.ID } });
                // Focusing another row and coming back rebuilds the tree, which picks up the added
                // attribute.
                FocusRow(DUS, "rshp_DUS_Domain", "Pressure");
                FocusRow(DUS, "rshp_DUS_Domain", "Wall thickness");
                Assert.Equal("Shell", Find<TreeView>("tv_DomainDependencies").Nodes.Cast<TreeNode>().Single().Nodes[0].Text);
            });
        }

        [Fact]
        public void MeasureUnitsButton_WithoutAUnit_SelectsTheDomainsMeasure()
        {
            string selected = null;
            Run(() =>
            {
                // A newly appended system has no units, so the button falls back to the domain's
                // measure.
                Navigate(US, "Append");
                FocusRow(DUS, "rshp_DUS_Domain", "Temperature");
                PressUnitsButton(box => selected = ((TreeView)box.Controls.Find("tv_MeasureUnits", true)[0]).SelectedNode?.Text);
            });
            Assert.Equal("Temperature", selected);
        }
    }
}
