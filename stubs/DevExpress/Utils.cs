// Stand-in for DevExpress WinForms (not served here): DevExpress.Utils and DevExpress.Data types.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Setting BackColor here changes nothing else, while in DevExpress assigning BackColor also
    /// turns on Options.UseBackColor, so code that relies on that switch sees it stay false in this
    /// stub.
    /// </summary>
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { True, False, Default }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        /// <summary>
        /// The key is dropped in this stub, while the DevExpress KeyShortcut keeps it and reports
        /// it through its Key property.
        /// </summary>
        public KeyShortcut(Keys key) { }
    }

    public class SuperToolTip { }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);

    public class RowDeletingEventArgs : CancelEventArgs
    {
        public RowDeletingEventArgs(int rowHandle, int listIndex, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }
        public int RowHandle { get; }
        public object Row { get; }
    }

    // Shared helpers: value comparison (sorting) and property access by name (lookups).
    internal static class Dx
    {
        internal static int Compare(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            if (a is string || a.GetType() != b.GetType() || !(a is IComparable))
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            return ((IComparable)a).CompareTo(b);
        }

        internal static object Field(object o, string name)
        {
            if (o == null || string.IsNullOrEmpty(name))
                return null;
            var p = TypeDescriptor.GetProperties(o)[name];
            return p == null ? null : p.GetValue(o);
        }
    }
}
