/*
 * Builds a modal dialog showing a tree of measures, sorted by their display text, with each
 * measure's units as child nodes. The node for the passed object, if any, is selected once the
 * form is shown. Execute builds the form, shows it modally and disposes it when it closes.
 */
namespace MeasureUnits
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Kernel.Data;

    // Lists every measure with its units; the given unit or measure is selected.
    public class fMeasureUnits : Form
    {
        /// <summary>
        /// obj may be a measure, a unit or any other object; if it matches no node, nothing is
        /// selected.
        /// </summary>
        fMeasureUnits(DataManager dm, DMObject obj)
        {
            Name = Text = "Measure units";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 400);
            TreeView tv = new TreeView { Name = "tv_MeasureUnits", Dock = DockStyle.Fill, HideSelection = false };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(close);
            Controls.Add(tv);
            Controls.Add(buttons);
            CancelButton = close;
            TreeNode selected = null;
            // Measures sort by their ToString text, so "Mass" comes before "Time"; units keep the
            // order Childs returns them in.
            foreach (DMObject measure in dm.GetObjects(typeof(Measure)).OrderBy(m => m.ToString()))
            {
                TreeNode node = tv.Nodes.Add(measure.ToString());
                if (measure == obj)
                    selected = node;
                foreach (MeasureUnit unit in measure.Childs("MU_Measure"))
                {
                    TreeNode child = node.Nodes.Add(unit.GetFullName());
                    if (unit == obj)
                        selected = child;
                }
            }
            tv.ExpandAll();
            // A focused tree with no selection would select its first node.
            ActiveControl = selected == null ? (Control)close : tv;
            // Selecting after Shown lets EnsureVisible scroll a tree that is already laid out; a
            // null selection simply leaves the tree unselected.
            Shown += delegate
            {
                tv.SelectedNode = selected;
                selected?.EnsureVisible();
            };
        }

        // type (the category asked for) does not change the list: units always show under their measures.
        public static void Execute(DataManager dm, Type type, DMObject obj)
        {
            // A modal form is hidden rather than disposed when it closes, so using disposes it and
            // its controls after ShowDialog returns.
            using (fMeasureUnits form = new fMeasureUnits(dm, obj))
                form.ShowDialog();
        }
    }
}
