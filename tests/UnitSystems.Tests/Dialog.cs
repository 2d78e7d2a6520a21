using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Kernel.Data;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UnitSystems.Tests
{
    /// <summary>
    /// Opens the dialog as the start does, on a copy of the sample data, and drives it from a timer as
    /// a user would: focus rows, edit cells, press buttons, answer the message boxes.
    /// </summary>
    public abstract class Dialog : IDisposable
    {
        protected const string US = "rshp_DM_UnitSystems", DUS = "rshp_DUS_System";
        protected readonly string DataFile = Path.GetTempFileName();
        protected readonly DataManager DM;
        protected fUnitSystems Form;

        protected Dialog()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData.xml"), DataFile, true);
            DM = new DataManager(DataFile);
            Properties.Settings.Default.Reset();
        }

        public void Dispose()
        {
            File.Delete(DataFile);
        }

        /// <summary>Runs script in the shown dialog; Cancel closes the dialog if the script left it open.</summary>
        protected void Run(Action script, UnitSystem focused = null)
        {
            Form = new fUnitSystems();
            Exception error = null;
            Timer timer = new Timer { Interval = 10 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                try { script(); }
                catch (Exception ex) { error = ex; }
                if (Form.Visible)
                    Click("b_Cancel");
            };
            Form.Shown += (s, e) => timer.Start();
            uc_UnitSystems.Execute(Form, DM, focused);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Answers the next modal box (message box or dialog) with result, after look has seen it.</summary>
        protected void Answer(DialogResult result, Action<Form> look = null)
        {
            Timer timer = new Timer { Interval = 10 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != Form);
                if (box == null)
                    return;
                timer.Stop();
                look?.Invoke(box);
                box.DialogResult = result;
            };
            timer.Start();
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a button once the application was idle, as it always is before a user's click.</summary>
        protected void Click(string button)
        {
            Idle();
            Find<Button>(button).PerformClick();
        }

        protected void Idle()
        {
            Application.RaiseIdle(EventArgs.Empty);
        }

        protected GridView View(string grid)
        {
            return (GridView)Find<GridControl>(grid).MainView;
        }

        /// <summary>The grid's cells, where a user's clicks and keys land.</summary>
        protected DataGridView Cells(string grid)
        {
            return Find<GridControl>(grid).Controls.OfType<DataGridView>().First();
        }

        protected GridColumn Col(string grid, string column)
        {
            return View(grid).Columns.Cast<GridColumn>().First(c => c.Name == column);
        }

        protected object Focused(string grid)
        {
            return View(grid).GetFocusedRow();
        }

        protected string[] Texts(string grid, string column)
        {
            GridView view = View(grid);
            return Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellDisplayText(h, Col(grid, column))).ToArray();
        }

        /// <summary>Focuses the first row whose text in column is text.</summary>
        protected void FocusRow(string grid, string column, string text)
        {
            View(grid).FocusedRowHandle = Array.IndexOf(Texts(grid, column), text);
        }

        /// <summary>Opens the cell's editor, types value and commits it, as a user does.</summary>
        protected void Edit(string grid, string column, object value)
        {
            GridView view = View(grid);
            view.FocusedColumn = Col(grid, column);
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
        }

        /// <summary>Presses a navigator button: Append, Remove, or a custom button by its tag.</summary>
        protected void Navigate(string grid, string button)
        {
            ControlNavigator nav = Find<GridControl>(grid).EmbeddedNavigator;
            NavigatorButtonBase b = button == "Append" ? nav.Buttons.Append : button == "Remove" ? nav.Buttons.Remove
                : (NavigatorButtonBase)nav.CustomButtons.Cast<NavigatorCustomButton>().First(c => button.Equals(c.Tag));
            nav.Buttons.DoClick(b);
        }

        protected UnitSystem System(string name)
        {
            return DM.GetObjects("DM_UnitSystems").Cast<UnitSystem>().First(u => u.Name == name);
        }

        protected DomainInUS Row(string system, string domain)
        {
            return System(system).Childs("DUS_System").Cast<DomainInUS>().First(r => r.Domain.Name == domain);
        }

        protected string Caption(string group)
        {
            return Find<GroupControl>(group).Text;
        }

        /// <summary>Opens the unit cell's editor and presses its measure units button; look sees the dialog.</summary>
        protected void PressUnitsButton(Action<Form> look)
        {
            View(DUS).FocusedColumn = Col(DUS, "rshp_DUS_MU");
            View(DUS).ShowEditor();
            ButtonEdit editor = (ButtonEdit)View(DUS).ActiveEditor;
            Answer(DialogResult.Cancel, look);
            editor.PerformClick(((RepositoryItemButtonEdit)editor.Properties).Buttons.Cast<EditorButton>().First(b => "Execute_MeasureUnits".Equals(b.Tag)));
        }
    }
}
