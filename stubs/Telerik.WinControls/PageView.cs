// Stands in for the commercial WinForms control suite Telerik.WinControls: the page view, built on TabControl
// and TabPage; selecting a page switches the page shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadPageViewPage : TabPage
    {
        public RadPageViewPage() { }
        public RadPageViewPage(string text) { Text = text; }
        public RadPageView Owner => Parent as RadPageView;
        public Image Image { get; set; }
        public Size ItemSize { get; set; }
        public string Title { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        RadPageViewItem item;
        /// <summary>The page's header in the strip.</summary>
        public RadPageViewItem Item => item ?? (item = new RadPageViewItem(this));
        public string Description { get; set; }
    }

    /// <summary>The pages of a page view: the TabControl's pages, seen as RadPageViewPages.</summary>
    public class RadPageViewPageCollection : IEnumerable<RadPageViewPage>
    {
        readonly TabControl owner;
        internal RadPageViewPageCollection(TabControl owner) { this.owner = owner; }
        public int Count => owner.TabPages.Count;
        public RadPageViewPage this[int index] => (RadPageViewPage)owner.TabPages[index];
        public RadPageViewPage this[string name] => owner.TabPages[name] as RadPageViewPage;
        public void Add(RadPageViewPage page) => owner.TabPages.Add(page);
        public void Insert(int index, RadPageViewPage page) => owner.TabPages.Insert(index, page);
        public void Remove(RadPageViewPage page) => owner.TabPages.Remove(page);
        public void RemoveAt(int index) => owner.TabPages.RemoveAt(index);
        public void Clear() => owner.TabPages.Clear();
        public bool Contains(RadPageViewPage page) => owner.TabPages.Contains(page);
        public int IndexOf(RadPageViewPage page) => owner.TabPages.IndexOf(page);
        public void ChangeIndex(RadPageViewPage page, int newIndex) { owner.TabPages.Remove(page); owner.TabPages.Insert(newIndex, page); }
        public IEnumerator<RadPageViewPage> GetEnumerator() { foreach (TabPage p in owner.TabPages) yield return (RadPageViewPage)p; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A page's header: its text and visibility are the page's tab.</summary>
    public class RadPageViewItem : LightVisualElement
    {
        readonly RadPageViewPage page;
        internal RadPageViewItem(RadPageViewPage page) { this.page = page; }
        public RadPageViewPage Page => page;
        public override string Text { get => page.Text; set => page.Text = value; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty && page.Parent is TabControl tabs && Visibility != ElementVisibility.Visible) tabs.TabPages.Remove(page);
        }
    }

    public class RadPageViewEventArgs : EventArgs
    {
        public RadPageViewEventArgs(RadPageViewPage page) { Page = page; }
        public RadPageViewPage Page { get; }
    }
    public class RadPageViewCancelEventArgs : RadPageViewEventArgs
    {
        public RadPageViewCancelEventArgs(RadPageViewPage page) : base(page) { }
        public bool Cancel { get; set; }
    }

    public enum PageViewMode { Strip, Stack, Outlook, ExplorerBar, Backstage }
    [Flags] public enum StripViewButtons { None = 0, Scroll = 1, Close = 2, ItemList = 4, LeftScroll = 8, RightScroll = 16, Auto = 32, Up = 64, Down = 128, Forward = 256, Backward = 512, All = 1023 }
    public enum StripViewAlignment { Top, Bottom, Left, Right }

    /// <summary>A page view: a TabControl whose pages are RadPageViewPages.</summary>
    public partial class RadPageView : TabControl, System.ComponentModel.ISupportInitialize
    {
        public RadPageView()
        {
            Pages = new RadPageViewPageCollection(this);
            ViewElement = new RadPageViewStripElement(this);
        }

        public event EventHandler SelectedPageChanged;
        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;
        public event EventHandler<RadPageViewEventArgs> PageAdded;
        public event EventHandler<RadPageViewEventArgs> PageRemoved;

        public RadPageViewPageCollection Pages { get; }
        public RadPageViewStripElement ViewElement { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public PageViewMode ViewMode { get; set; }
        public RadPageViewPage SelectedPage { get => SelectedTab as RadPageViewPage; set => SelectedTab = value; }
        public RadElement GetChildAt(int index) => index == 0 ? ViewElement : null;
        protected virtual void OnLoad(Size desiredSize) { }
        protected override void OnCreateControl() { base.OnCreateControl(); OnLoad(Size); }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new RadPageViewCancelEventArgs(e.TabPage as RadPageViewPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); OnSelectedPageChanged(e); }
        protected virtual void OnSelectedPageChanged(EventArgs e) => SelectedPageChanged?.Invoke(this, e);
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); PageAdded?.Invoke(this, new RadPageViewEventArgs(e.Control as RadPageViewPage)); }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); PageRemoved?.Invoke(this, new RadPageViewEventArgs(e.Control as RadPageViewPage)); }
    }

    /// <summary>The strip of page headers; its alignment places the TabControl's tabs.</summary>
    public class RadPageViewStripElement : RadPageViewElement
    {
        readonly TabControl owner;
        internal RadPageViewStripElement(TabControl owner) { this.owner = owner; }
        public StripViewButtons StripButtons { get; set; }
        public StripViewAlignment StripAlignment
        {
            get => (StripViewAlignment)(int)owner.Alignment;
            set => owner.Alignment = (TabAlignment)(int)value;
        }
        public bool ShowItemCloseButton { get; set; }
        public int ItemSpacing { get; set; }
        public PageViewItemSizeMode ItemSizeMode { get; set; }
        public PageViewContentOrientation ItemContentOrientation { get; set; }
        public RadPageViewStripItemContainer ItemContainer { get; } = new RadPageViewStripItemContainer();
    }

    public enum PageViewItemSizeMode { Individual, EqualWidth, EqualHeight, EqualSize }
    public enum PageViewContentOrientation { Auto, Horizontal, Vertical90, Vertical270 }
    public class RadPageViewStripItemContainer : LightVisualElement
    {
        public StripViewButtonsPanel ButtonsPanel { get; } = new StripViewButtonsPanel();
    }
    public class StripViewButtonsPanel : LightVisualElement
    {
        public LightVisualElement ScrollLeftButton { get; } = new LightVisualElement();
        public LightVisualElement ScrollRightButton { get; } = new LightVisualElement();
    }
}
