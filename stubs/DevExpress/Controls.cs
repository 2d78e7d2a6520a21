// Stand-in for DevExpress WinForms (not served here): panels, group and split containers, the data navigator.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A panel with its Text drawn as a caption band; children are laid out below the band.
    public class GroupControl : PanelControl
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// Only AppearanceCaption's font is used in this stub; its colors and text options are
        /// ignored, whereas DevExpress applies them to the caption.
        /// </summary>
        Font CaptionFont => AppearanceCaption.Options.UseFont ? AppearanceCaption.Font ?? Font : Font;
        int CaptionHeight => CaptionFont.Height + 8;

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = base.DisplayRectangle;
                return new Rectangle(r.X, r.Y + CaptionHeight, r.Width, Math.Max(0, r.Height - CaptionHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, r.Bottom - 1, r.Right, r.Bottom - 1);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(6, 0, r.Width - 12, r.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    public class SplitGroupPanel : Panel
    {
        readonly SplitContainerControl owner;
        int minSize = 25;
        internal SplitGroupPanel(SplitContainerControl owner) { this.owner = owner; Dock = DockStyle.Fill; }
        public int MinSize { get => minSize; set { minSize = value; owner.Apply(); } }
    }

    // Over a SplitContainer. SplitterPosition is the size of Panel2 when it is the fixed panel, else of Panel1;
    // it keeps the value set or dragged, applied whenever the container is large enough.
    public class SplitContainerControl : PanelControl
    {
        readonly SplitContainer sc = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = System.Windows.Forms.FixedPanel.Panel1 };
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility visibility;
        int position = 100;
        bool applying, dragging;

        public SplitContainerControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            sc.Panel1.Controls.Add(Panel1 = new SplitGroupPanel(this));
            sc.Panel2.Controls.Add(Panel2 = new SplitGroupPanel(this));
            Controls.Add(sc);
            sc.SplitterMoving += (s, e) => dragging = true;
            sc.SplitterMoved += (s, e) =>
            {
                if (dragging && !applying)
                    position = fixedPanel == SplitFixedPanel.Panel2 ? Length - sc.SplitterDistance - sc.SplitterWidth : sc.SplitterDistance;
                dragging = false;
            };
            sc.SizeChanged += (s, e) => Apply();
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public int SplitterPosition { get => position; set { position = value; Apply(); } }
        int Length => Horizontal ? sc.Width : sc.Height;

        public bool Horizontal
        {
            get => sc.Orientation == Orientation.Vertical;
            set { sc.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; Apply(); }
        }

        public SplitFixedPanel FixedPanel
        {
            get => fixedPanel;
            set
            {
                fixedPanel = value;
                sc.FixedPanel = (System.Windows.Forms.FixedPanel)value;  // same None/Panel1/Panel2 order
                Apply();
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set
            {
                visibility = value;
                sc.Panel1Collapsed = false;
                sc.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
                sc.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Apply();
            }
        }

        internal void Apply()
        {
            int len = Length, w = sc.SplitterWidth, m1 = Panel1.MinSize, m2 = Panel2.MinSize;
            if (len < m1 + m2 + w)
                return;
            applying = true;
            sc.Panel1MinSize = m1;
            sc.Panel2MinSize = m2;
            int d = fixedPanel == SplitFixedPanel.Panel2 ? len - position - w : position;
            sc.SplitterDistance = Math.Max(m1, Math.Min(d, len - m2 - w));
            applying = false;
        }
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButtonBase
    {
        internal NavigatorButtonsBase owner;
        bool enabled, visible;
        int imageIndex;
        string hint;

        public NavigatorButtonBase(int imageIndex, bool enabled, bool visible, string hint, object tag)
        {
            this.imageIndex = imageIndex;
            this.enabled = enabled;
            this.visible = visible;
            this.hint = hint;
            Tag = tag;
        }

        public virtual NavigatorButtonType ButtonType => NavigatorButtonType.Custom;
        // The navigator's owner sets it on every idle pass: only a change redraws.
        public bool Enabled { get => enabled; set { if (enabled != value) { enabled = value; owner?.navigator.Sync(); } } }
        public bool Visible { get => visible; set { visible = value; owner?.navigator.Sync(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; owner?.navigator.Sync(); } }
        public string Hint { get => hint; set { hint = value; owner?.navigator.Sync(); } }
        public object Tag { get; set; }
    }

    public class NavigatorButton : NavigatorButtonBase
    {
        readonly NavigatorButtonType type;
        internal NavigatorButton(NavigatorButtonsBase owner, NavigatorButtonType type) : base(-1, true, true, "", null)
        {
            this.owner = owner;
            this.type = type;
        }
        public override NavigatorButtonType ButtonType => type;
    }

    public class NavigatorCustomButton : NavigatorButtonBase
    {
        public NavigatorCustomButton(int index, int imageIndex, bool enabled, bool visible, string hint, object tag)
            : base(imageIndex, enabled, visible, hint, tag)
        {
            Index = index;
        }
        public int Index { get; set; }
    }

    public class NavigatorCustomButtons : Collection<NavigatorCustomButton>
    {
        readonly NavigatorButtonsBase owner;
        internal NavigatorCustomButtons(NavigatorButtonsBase owner) { this.owner = owner; }
        public void AddRange(NavigatorCustomButton[] buttons) { foreach (var b in buttons) Add(b); }

        protected override void InsertItem(int index, NavigatorCustomButton item)
        {
            base.InsertItem(index, item);
            item.owner = owner;
            owner.navigator.Sync();
        }
    }

    public class NavigatorButtonsBase
    {
        internal readonly NavigatorBase navigator;
        object imageList;

        internal NavigatorButtonsBase(NavigatorBase navigator)
        {
            this.navigator = navigator;
            CustomButtons = new NavigatorCustomButtons(this);
        }

        public object ImageList { get => imageList; set { imageList = value; navigator.Sync(); } }
        public NavigatorCustomButtons CustomButtons { get; }
        public virtual void DoClick(NavigatorButtonBase button) => navigator.RaiseButtonClick(button);
        internal virtual IEnumerable<NavigatorButtonBase> Shown => CustomButtons.OrderBy(b => b.Index);
    }

    public class ControlNavigatorButtons : NavigatorButtonsBase
    {
        internal ControlNavigatorButtons(NavigatorBase navigator) : base(navigator)
        {
            var b = Enumerable.Range(0, 12).Select(t => new NavigatorButton(this, (NavigatorButtonType)t)).ToArray();
            First = b[1]; PrevPage = b[2]; Prev = b[3]; Next = b[4]; NextPage = b[5]; Last = b[6];
            Append = b[7]; Remove = b[8]; Edit = b[9]; EndEdit = b[10]; CancelEdit = b[11];
        }
        /// <summary>
        /// In this stub only First, Prev, Next, Last and Append and Remove are ever drawn, so
        /// setting Visible on PrevPage, NextPage, Edit, EndEdit or CancelEdit shows nothing; in
        /// DevExpress those buttons appear when visible.
        /// </summary>
        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
        // Only these built-in buttons are shown, then the custom ones.
        internal override IEnumerable<NavigatorButtonBase> Shown => new[] { First, Prev, Next, Last, Append, Remove }.Concat(base.Shown);
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }
        public NavigatorButtonBase Button { get; }
        public bool Handled { get; set; }
    }

    // A strip of small buttons, each with its image (if any) and always a short text.
    public class NavigatorBase : FlowLayoutPanel
    {
        readonly Dictionary<NavigatorButtonBase, Button> ui = new Dictionary<NavigatorButtonBase, Button>();
        internal NavigatorButtonsBase buttons;

        internal NavigatorBase()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Dock = DockStyle.Bottom;
        }

        public event NavigatorButtonClickEventHandler ButtonClick;
        public NavigatorCustomButtons CustomButtons => buttons.CustomButtons;
        internal virtual void DefaultAction(NavigatorButtonBase button) { }

        internal void RaiseButtonClick(NavigatorButtonBase button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, e);
            if (!e.Handled)
                DefaultAction(button);
        }

        internal void Sync()
        {
            var images = buttons?.ImageList as ImageList;
            int i = 0;
            foreach (var b in buttons?.Shown ?? new NavigatorButtonBase[0])
            {
                Button u;
                if (!ui.TryGetValue(b, out u))
                {
                    Controls.Add(ui[b] = u = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(1), TabStop = false, TextImageRelation = TextImageRelation.ImageBeforeText });
                    u.Click += (s, e) => buttons.DoClick(b);
                }
                Controls.SetChildIndex(u, i++);
                u.Visible = b.Visible;
                u.Enabled = b.Enabled;
                // Here the Hint, else a custom button's Tag, else the button type's name becomes
                // the button's text. DevExpress draws built-in buttons as glyphs and shows Hint as
                // a tooltip.
                u.Text = !string.IsNullOrEmpty(b.Hint) ? b.Hint : b.ButtonType == NavigatorButtonType.Custom && b.Tag != null ? b.Tag.ToString() : b.ButtonType.ToString();
                u.Image = b.ImageIndex >= 0 && b.ImageIndex < (images?.Images.Count ?? 0) ? images.Images[b.ImageIndex] : null;
            }
        }
    }

    public class ControlNavigator : NavigatorBase
    {
        internal GridControl grid;
        public ControlNavigator() { buttons = Buttons = new ControlNavigatorButtons(this); Sync(); }
        public ControlNavigatorButtons Buttons { get; }
        /// <summary>
        /// In this stub only First, Prev, Next, Last and Remove have a default action; Append, for
        /// one, adds no row, unlike DevExpress, where it adds a new row to the grid.
        /// </summary>
        internal override void DefaultAction(NavigatorButtonBase button) => (grid?.MainView as ColumnView)?.NavigatorAction(button.ButtonType);
    }
}
