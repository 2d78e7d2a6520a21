/*
 * Shows the Unit systems panel in a window that remembers its layout between runs. OnLoad restores
 * the window's location, size and state, the two splitter positions and the dependencies panel's
 * visibility from Settings.Default, and OnFormClosed writes them back and saves. USs must be set
 * before the form loads, since OnLoad uses its ItemUnitSystems directly. FocusedUnitSystem, when
 * set, is focused once the window is shown.
 */
namespace UnitSystems
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Kernel.Data;
    using UnitSystems.Properties;

    /// <summary>
    /// The Unit systems dialog's window. uc_UnitSystems.Execute puts its panel in it and shows it
    /// modally; the window's place and the panels' layout are kept in the user's settings.
    /// </summary>
    public class fUnitSystems : Form
    {
        public uc_UnitSystems USs;
        public UnitSystem FocusedUnitSystem;

        public fUnitSystems()
        {
            Text = "Unit systems";
            // Manual placement makes the form use the Location restored in OnLoad instead of a
            // system-chosen position.
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            Settings s = Settings.Default;
            Location = s.fUnitSystems_Location;
            Size = s.fUnitSystems_Size;
            WindowState = s.fUnitSystems_WindowState;
            USs.ItemUnitSystems.scc_USs.SplitterPosition = s.ItemUnitSystems_scc_USs_SplitterPosition;
            USs.ItemUnitSystems.scc_US_Domains.SplitterPosition = s.ItemUnitSystems_scc_US_Domains_SplitterPosition;
            USs.ItemUnitSystems.DomainDependenciesVisible = s.ItemUnitSystems_DomainDependenciesVisible;
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // The focus is set only after the window is shown, once OnLoad has applied the layout.
            base.OnShown(e);
            if (FocusedUnitSystem != null)
                USs.ItemUnitSystems.SetFocusedObject(typeof(UnitSystem), FocusedUnitSystem);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Settings s = Settings.Default;
            // A minimized window is saved as Normal, so the next opening does not start minimized.
            s.fUnitSystems_WindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
            // When maximized, Bounds is the maximized rectangle, so RestoreBounds supplies the
            // rectangle the window returns to.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            s.fUnitSystems_Location = bounds.Location;
            s.fUnitSystems_Size = bounds.Size;
            s.ItemUnitSystems_scc_USs_SplitterPosition = USs.ItemUnitSystems.scc_USs.SplitterPosition;
            s.ItemUnitSystems_scc_US_Domains_SplitterPosition = USs.ItemUnitSystems.scc_US_Domains.SplitterPosition;
            // Opened on a unit system, the panel was collapsed for that opening only.
            if (FocusedUnitSystem == null)
                s.ItemUnitSystems_DomainDependenciesVisible = USs.ItemUnitSystems.DomainDependenciesVisible;
            s.Save();
            base.OnFormClosed(e);
        }
    }
}
