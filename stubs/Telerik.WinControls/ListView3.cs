// Stands in for the commercial WinForms control suite Telerik.WinControls: the list view's view element parts
// (scroller, visual item lookup, scroll bars, container), built on the ListView, which places and scrolls its own items.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A container that shows a window of a long list of items.</summary>
    public class VirtualizedStackContainer<T> : LightVisualElement
    {
        /// <summary>The area the items are placed in.</summary>
        protected RectangleF clientRect;
        /// <summary>How far the items are scrolled.</summary>
        public SizeF ScrollOffset { get; set; }
        protected virtual bool BeginMeasure(SizeF availableSize) => true;
    }

    /// <summary>Scrolls a list view to an item; Traverser walks the items in order.</summary>
    public class ListViewScroller
    {
        readonly BaseListViewElement view;
        internal ListViewScroller(BaseListViewElement view) { this.view = view; }
        public RadScrollBarElement Scrollbar => view.VScrollBar;
        public void ScrollToItem(ListViewDataItem item) { if (item?.LvItem.ListView != null) item.LvItem.EnsureVisible(); }
        public IEnumerable<ListViewDataItem> Traverser => new ItemWalk(view);
        sealed class ItemWalk : IEnumerable<ListViewDataItem>
        {
            readonly BaseListViewElement view;
            public ItemWalk(BaseListViewElement view) { this.view = view; }
            public IEnumerator<ListViewDataItem> GetEnumerator() => new ListViewTraverser(view.Owner?.DataView?.ToList() ?? new List<ListViewDataItem>());
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    public partial class BaseListViewElement
    {
        ListViewScroller scroller;
        public ListViewScroller Scroller => scroller ?? (scroller = new ListViewScroller(this));
        public RadScrollBarElement HScrollBar { get; } = new RadScrollBarElement();
        protected void SetScrollValue(RadScrollBarElement scrollBar, int value) => scrollBar.Value = System.Math.Max(scrollBar.Minimum, System.Math.Min(scrollBar.Maximum, value));
        /// <summary>The visual item of an item that is in view (its bounds are the ListView item's), or null.</summary>
        public BaseListViewVisualItem GetElement(ListViewDataItem item)
        {
            var list = item?.LvItem.ListView;
            if (list == null || !list.IsHandleCreated) return null;
            var bounds = item.LvItem.Bounds;
            return list.ClientRectangle.IntersectsWith(bounds) ? new IconListViewVisualItem { Data = item, Bounds = bounds } : null;
        }
    }

    public partial class IconListViewElement
    {
        /// <summary>Makes the container of the view's items.</summary>
        protected virtual VirtualizedStackContainer<ListViewDataItem> CreateViewElement() => new IconListViewContainer(this);
    }

    public partial class RadListViewElement
    {
        public bool ShowGroups { get => owner?.ShowGroups ?? false; set { if (owner != null) owner.ShowGroups = value; } }
        public bool EnableGrouping { get; set; }
        public bool EnableCustomGrouping { get; set; }
        public bool FullRowSelect { get => owner?.FullRowSelect ?? false; set { if (owner != null) owner.FullRowSelect = value; } }
        public int GroupIndent { get; set; }
        public ICollection Groups => (ICollection)owner?.Groups ?? new ListViewGroup[0];
    }
}

namespace Telerik.WinControls.Layouts
{
    public static class LayoutUtils
    {
        /// <summary>Mirrors a rectangle inside its container, for right-to-left layout.</summary>
        public static RectangleF RTLTranslateNonRelative(RectangleF rect, RectangleF container) =>
            new RectangleF(container.Right - (rect.X - container.X) - rect.Width, rect.Y, rect.Width, rect.Height);
    }
}
