// Stand-in for DevExpress WinForms (not served here): repository items, in-place editors and their event args.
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
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Down, Up, Left, Right, SpinUp, SpinDown, Combo, Close, Glyph, DropDown, Search, Clear }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
        {
            // Width, left placement, image location, shortcut, appearance and the tooltips are
            // dropped in this stub, though DevExpress applies them to the button.
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// The caption is dropped here, as are the width, format and alignment in the longer
        /// constructor; DevExpress shows the caption as the column's header in the drop-down.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder) : this(fieldName, caption)
        {
            Visible = visible;
            SortOrder = sortOrder;
        }
        public string FieldName { get; set; }
        public bool Visible { get; set; } = true;
        public ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object fValue) { Value = fValue; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public virtual string GetDisplayText(object editValue) => Display(editValue, editValue?.ToString() ?? "");
        public virtual BaseEdit CreateEditor() => new TextEdit().Init(this);
        public void BeginInit() { }
        public void EndInit() { }

        internal string Display(object value, string text)
        {
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText?.Invoke(this, e);
            return e.DisplayText ?? "";
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override BaseEdit CreateEditor() => new MemoEdit().Init(this);
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public event ButtonPressedEventHandler ButtonClick;
        public override BaseEdit CreateEditor() => new ButtonEdit().Init(this);
        internal void RaiseButtonClick(BaseEdit editor, EditorButton button) => ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
    }

    // MinValue == MaxValue == 0 means no limits.
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public override BaseEdit CreateEditor() => new SpinEdit().Init(this);
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public string NullText { get; set; } = "[EditValue is null]";
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public override BaseEdit CreateEditor() => new LookUpEdit().Init(this);
        internal object ValueOf(object item) => string.IsNullOrEmpty(ValueMember) ? item : Dx.Field(item, ValueMember);
        internal IEnumerable<object> Items => (DataSource as IEnumerable)?.Cast<object>() ?? new object[0];

        public override string GetDisplayText(object editValue)
        {
            var item = editValue == null || DisplayMember == "" ? null : Items.FirstOrDefault(o => Equals(ValueOf(o), editValue));
            return Display(editValue, item != null ? Convert.ToString(Dx.Field(item, DisplayMember)) : editValue?.ToString() ?? NullText);
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    // An editor is a Control holding one inner WinForms control (and buttons); the grid places it over a cell.
    public class BaseEdit : Control
    {
        internal RepositoryItem item;
        internal Control inner;
        internal Func<Keys, bool> KeyHook;
        object value;

        public RepositoryItem Properties => item;
        public virtual object EditValue { get => value; set => this.value = value; }
        internal virtual Control CreateInner() => new TextBox();
        internal virtual void Build() { }

        internal BaseEdit Init(RepositoryItem properties)
        {
            item = properties;
            inner = CreateInner();
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            Build();
            return this;
        }

        internal void FocusInner()
        {
            inner.Focus();
            (inner as TextBox)?.SelectAll();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => (KeyHook?.Invoke(keyData) ?? false) || base.ProcessCmdKey(ref msg, keyData);
    }

    public class TextEdit : BaseEdit
    {
        /// <summary>
        /// This stub's EditValue is always the text, so a number that was set comes back as a
        /// string; DevExpress keeps the value that was set until the user edits it.
        /// </summary>
        public override object EditValue { get => inner.Text; set => inner.Text = Convert.ToString(value); }
    }

    public class MemoEdit : TextEdit
    {
        internal override Control CreateInner() => new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
    }

    public class ButtonEdit : TextEdit
    {
        // One small button per visible non-combo EditorButton, right of the text.
        internal override void Build()
        {
            foreach (var b in (item as RepositoryItemButtonEdit).Buttons.Where(b => b.Visible && b.Kind != ButtonPredefines.Combo).Reverse())
            {
                var u = new Button { Text = b.Image != null || b.Caption != "" ? b.Caption : "...", Image = b.Image, Width = 26, Dock = DockStyle.Right, Enabled = b.Enabled, TabStop = false };
                u.Click += (s, e) => PerformClick(b);
                Controls.Add(u);
            }
        }

        public void PerformClick(EditorButton button) => (item as RepositoryItemButtonEdit)?.RaiseButtonClick(this, button);
    }

    public class SpinEdit : ButtonEdit
    {
        bool blank;     // the text was cleared: a NumericUpDown puts its last value back when it loses focus
        NumericUpDown Spin => (NumericUpDown)inner;
        decimal Clamp(decimal d) => Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d));
        internal override void Build() { }

        internal override Control CreateInner()
        {
            var p = (RepositoryItemSpinEdit)item;
            bool limits = p.MinValue != 0 || p.MaxValue != 0;
            var spin = new NumericUpDown { Minimum = limits ? p.MinValue : decimal.MinValue, Maximum = limits ? p.MaxValue : decimal.MaxValue };
            var text = spin.Controls.OfType<TextBox>().First();
            text.TextChanged += (s, e) => { if (text.Focused) blank = string.IsNullOrWhiteSpace(text.Text); };
            return spin;
        }

        // A decimal, or null when the text was cleared.
        public override object EditValue
        {
            get
            {
                decimal d;
                return blank || string.IsNullOrWhiteSpace(Spin.Text) ? null : (object)(decimal.TryParse(Spin.Text, out d) ? Clamp(d) : Spin.Value);
            }
            set
            {
                decimal d;
                blank = !decimal.TryParse(Convert.ToString(value), out d);
                if (!blank)
                    Spin.Value = Clamp(d);
                else
                    Spin.Controls.OfType<TextBox>().First().Text = "";
            }
        }
    }

    public class LookUpEdit : ButtonEdit
    {
        class Entry
        {
            public object Item;
            public string Text;
            public override string ToString() => Text;
        }

        RepositoryItemLookUpEdit P => (RepositoryItemLookUpEdit)item;
        ComboBox Combo => (ComboBox)inner;

        // Lists the DataSource objects, each as its visible columns' values, sorted by a column with a SortOrder.
        internal override Control CreateInner()
        {
            var cols = P.Columns.Where(c => c.Visible).ToList();
            var sort = P.Columns.FirstOrDefault(c => c.SortOrder != ColumnSortOrder.None);
            int dir = sort?.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
            var entries = P.Items.OrderBy(o => sort == null ? null : Dx.Field(o, sort.FieldName), Comparer<object>.Create((a, b) => dir * Dx.Compare(a, b)))
                .Select(o => new Entry { Item = o, Text = cols.Count == 0 ? Convert.ToString(o) : string.Join("  |  ", cols.Select(c => Dx.Field(o, c.FieldName))) }).ToArray();
            // In this stub the drop-down is a plain list of joined column texts without column
            // headers, unlike DevExpress's popup, which shows the visible columns under their
            // captions.
            var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(entries);
            cb.DropDownWidth = Math.Max(cb.DropDownWidth, entries.Select(e => TextRenderer.MeasureText(e.Text, cb.Font).Width + 24).DefaultIfEmpty().Max());
            return cb;
        }

        // The chosen object itself when ValueMember is empty.
        public override object EditValue
        {
            get => Combo.SelectedItem is Entry e ? P.ValueOf(e.Item) : null;
            set => Combo.SelectedItem = Combo.Items.Cast<Entry>().FirstOrDefault(e => Equals(P.ValueOf(e.Item), value));
        }
    }
}
