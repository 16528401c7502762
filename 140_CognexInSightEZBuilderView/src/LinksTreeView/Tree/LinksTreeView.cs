/*
 * Shows tools and their properties as a two-level tree and paints link lines between linked
 * properties over the tree. Changes to tools, links, expansion or selection mark the cached
 * drawing data dirty and invalidate the tree. The next paint rebuilds the draw data, moves lines
 * from different sources into separate columns, and draws verticals, connectors and end markers in
 * three passes. Drag-and-drop and key handling feed link creation and removal back out through
 * events, and selection is put back afterwards. SuspendUpdates and ResumeUpdates bracket bulk
 * changes to the control and its tree collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Tools;
using Cognex.InSight.EZBuilderView.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.TreeViewHelpers;
using Tree;
using Cognex.Common;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
  /// <summary>
  /// Acts as its own level adapter: at level 0 tools supply their properties as children, and at
  /// level 1 property nodes have no children.
  /// </summary>
  internal class LinksTreeView : UserControl,
                                 INodeLevelAdapter<Tool, Property>,
                                 INodeLevelAdapter<Property, object>
  {
    /// <summary>
    /// Set by any change to mLinkPairs, so CacheDrawData rebuilds mCachedLinks and the properties'
    /// linked images. mDirty alone only recomputes positions for the existing lines.
    /// </summary>
    private bool mLinksChanged = false;
    /// <summary>
    /// The temporary link shown during a drag. It sits in mLinkPairs like a real link, but
    /// UpdatePropertyImages ignores it when marking properties as linked.
    /// </summary>
    private PropertyLink mDragLink;
    /// <summary>
    /// Both background pens stay null until OnLoad, which creates them in the tree's back colour.
    /// They are wider than the link pens so they can paint over lines that a connector crosses.
    /// </summary>
    private Pen mBackgroundPen;
    private Pen mBackgroundSelectedPen;
    private readonly Pen mLinkPen;
    private readonly Pen mSelectedLinkPen;
    private const int LinkWidth = 1;
    private const int LinkWidthSelected = 2;
    /// <summary>
    /// Pixels per link column; column n is drawn at x = (n + 2) * 10, so column 0 sits at x = 20.
    /// </summary>
    private const int LinkSpacing = 10;
    private const int ArrowOffset = 3;
    private const int IndicatorWidth = 3;
    private const int SelectedIndicatorWidth = 4;
    /// <summary>
    /// Tool images keyed by ImageCacheKey, seeded with the default tool image under the empty key.
    /// Every value is disposed in DoDispose.
    /// </summary>
    private readonly Dictionary<string, Image> mImageCache = new Dictionary<string, Image>
    {
      { string.Empty, Resources.ToolType16x16 }
    };
    private readonly ObservableCollection<Tool> mTools;
    private readonly ObservableCollection<PropertyLink> mLinkPairs;
    private readonly List<LinkLine> mCachedLinks;
    private readonly LinksViewDragdropHelper mDragHelper;
    private readonly LinksViewContextMenuHelper mContextHelper;
    private readonly TreeViewCollection mTreeCollection;
    /// <summary>
    /// Built with ResumeUpdates as its callback; SuspendUpdates relies on that callback to undo its
    /// suspension of the control and the tree collection.
    /// </summary>
    private readonly RefreshSuspensionCounter mRefreshSuspensionCounter;
    /// <summary>
    /// Starts true so the first paint computes draw data.
    /// </summary>
    private bool mDirty = true;

    private System.ComponentModel.IContainer components = null;
    private Cognex.InSight.Controls.UI.TreeView treLinksView;
    private Cognex.InSight.Controls.UI.ScrollPanel pnlScrollPane;

    public LinksTreeView()
    {
      InitializeComponent();

      mTools = new ObservableCollection<Tool>();
      mCachedLinks = new List<LinkLine>();
      mLinkPairs = new ObservableCollection<PropertyLink>();
      mLinkPen = new Pen(Color.Blue, LinkWidth);
      mSelectedLinkPen = new Pen(Color.Blue, LinkWidthSelected);

      mDragHelper = new LinksViewDragdropHelper(treLinksView, mLinkPairs);
      mContextHelper = new LinksViewContextMenuHelper(treLinksView, this);

      treLinksView.ShowLines = true;
      treLinksView.FullRowSelect = true;
      treLinksView.ShowNodeToolTips = true;
      treLinksView.AllowDragDrop = false;
      treLinksView.AllowDrop = true;

      treLinksView.AllowDefaultContextMenu = true;
      treLinksView.FullRowSelect = false;
      treLinksView.AutoSize = true;

      SubscribeToEvents();

      // Binds mTools to the tree so tool and property collection changes become node changes
      // through the adapters registered below.
      mTreeCollection = new TreeViewCollection(treLinksView, mTools);

      mTreeCollection.PutLevelAdapter<Tool, Property>(0, this);
      mTreeCollection.PutLevelAdapter<Property, object>(1, this);

      mTreeCollection.Freeze(2);

      mRefreshSuspensionCounter = new RefreshSuspensionCounter(ResumeUpdates);
    }

    private void SubscribeToEvents()
    {
      treLinksView.Paint += HandlePaint;
      treLinksView.ToolTipTextNeeded += HandleToolTip;
      treLinksView.NodeExpandedChanged += HandleNodeExpanded;
      treLinksView.SelectedNodeChanged += HandleSelectedNodeChanged;
      treLinksView.HScrollBar.RadPropertyChanged += HandleScrollBarPropertyChanged;
      treLinksView.VScrollBar.RadPropertyChanged += HandleScrollBarPropertyChanged;
      treLinksView.KeyUp += HandleKeyUp;
      mLinkPairs.CollectionChanged += HandleLinkPairsCollectionChanged;
      mTools.CollectionChanged += HandleCollectionChanged;
      mDragHelper.DisplayDragLink += CreateTemporaryLink;
      mDragHelper.CreateLink += OnCreateLink;
      // The cast throws if the scroll panel's container is not a RadScrollablePanelContainer.
      RadScrollablePanelContainer panelContainer = (RadScrollablePanelContainer)pnlScrollPane.PanelContainer;
      panelContainer.ScrollToRequest += HandleScrollToRequest;
    }

    /// <summary>
    /// Replaces the requested scroll target with the current display location, so a child's request
    /// to scroll itself into view leaves the scroll position unchanged.
    /// </summary>
    private void HandleScrollToRequest(object sender, PanelContainerScrollToRequestEventArgs e)
    {
        e.Location = pnlScrollPane.PanelContainer.DisplayRectangle.Location;
    }

    private void HandleNodeExpanded(object owner, RadTreeViewEventArgs args)
    {
      // Only tool nodes carry IsExpanded; the state is stored on the tool so UpdateNode can
      // reapply it when the node is rebuilt. A redraw is needed because rows below the node move.
      Tool tool = TreeViewCollection.GetFromNode<Tool>(args.Node);
      if (tool!= null)
      {
        tool.IsExpanded = args.Node.Expanded;
      }
      RequestRedraw();
    }

    /// <summary>
    /// This event is raised when the user drags one property onto another.
    /// </summary>
    public event Action<PropertyLink> CreateLink;

    internal virtual void OnCreateLink(PropertyLink obj)
    {
      // The selection is captured before the handlers run, because handling the new link may
      // change the tree; it is put back afterwards.
      object selectedItem = mTreeCollection.SelectedItem;
      var createLink = CreateLink;
      if (createLink != null)
        createLink(obj);
      RestorePreviouslySelectedItem(selectedItem);
    }

    /// <summary>
    /// This event is raised when the user requests that a link be removed.
    /// </summary>
    internal event Action<PropertyLink> RemoveLink;

    internal virtual void OnRemoveLink(PropertyLink obj)
    {
      object selectedItem = mTreeCollection.SelectedItem;
      var removeLink = RemoveLink;
      if (removeLink != null)
        removeLink(obj);
      RestorePreviouslySelectedItem(selectedItem);
    }

    /// <summary>
    /// The restore is queued through InvokerLater instead of running inline, so it comes after the
    /// handlers' own changes.
    /// </summary>
    private void RestorePreviouslySelectedItem(object selectedItem)
    {
      this.InvokerLater(() =>
      {
        mTreeCollection.SelectedItem = selectedItem;
        //even though we've set the selected item, it won't raise the event again since
        //the selection hasn't changed using its eyes. So we need to make it happen. 
        this.HandleSelectedNodeChanged(treLinksView, new RadTreeViewEventArgs(treLinksView.SelectedNode));
      });
    }

    /// <summary>
    /// This event is raised when the selected property in the view changes.
    /// </summary>
    internal event EventHandler<EventArgs<object>> SelectionChanged;

    public event EventHandler<EventArgs> VisiblePropertiesSelected;

    internal virtual void OnVisiblePropertiesSelected()
    {
      EventHandler<EventArgs> visiblePropertiesSelected = VisiblePropertiesSelected;
      if (visiblePropertiesSelected != null)
        visiblePropertiesSelected(this, EventArgs.Empty);

    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      if (disposing)
      {
        DoDispose();
      }

      base.Dispose(disposing);
    }


    /// <summary>
    /// Unhooks every handler that SubscribeToEvents attached, clears outside subscribers, then
    /// disposes pens, helpers, the tree collection and cached images. It runs only on an explicit
    /// Dispose, so GC.SuppressFinalize is reached only on that path.
    /// </summary>
    private void DoDispose()
    {
      treLinksView.Paint -= HandlePaint;
      treLinksView.ToolTipTextNeeded -= HandleToolTip;
      treLinksView.NodeExpandedChanged -= HandleNodeExpanded;
      treLinksView.SelectedNodeChanged -= HandleSelectedNodeChanged;
      treLinksView.HScrollBar.RadPropertyChanged -= HandleScrollBarPropertyChanged;
      treLinksView.VScrollBar.RadPropertyChanged -= HandleScrollBarPropertyChanged;
      treLinksView.KeyUp -= HandleKeyUp;
      mLinkPairs.CollectionChanged -= HandleLinkPairsCollectionChanged;
      mTools.CollectionChanged -= HandleCollectionChanged;
      mDragHelper.DisplayDragLink -= CreateTemporaryLink;
      mDragHelper.CreateLink -= OnCreateLink;
      RemoveLink = null;
      SelectionChanged = null;
      VisiblePropertiesSelected = null;

      if (mBackgroundPen != null)
      {
        mBackgroundPen.Dispose();
        mBackgroundPen = null;
      }
      if (mBackgroundSelectedPen != null)
      {
        mBackgroundSelectedPen.Dispose();
        mBackgroundSelectedPen = null;
      }
      if (mLinkPen != null)
      {
        mLinkPen.Dispose();
      }
      if (mSelectedLinkPen != null)
      {
        mSelectedLinkPen.Dispose();
      }
      if (mTreeCollection != null)
      {
        mTreeCollection.Dispose();
      }
      if (mImageCache != null)
      {
        mImageCache.Values.ForEach(i => i.Dispose());
        mImageCache.Clear();
      }
      if (mTools != null)
      {
        mTools.Clear();
      }
      if (mLinkPairs != null)
      {
        mLinkPairs.Clear();
      }
      if (mCachedLinks != null)
      {
        mCachedLinks.Clear();
      }
      if (mDragHelper!= null)
      {
        mDragHelper.Dispose();
      }
      if (mContextHelper != null)
      {
        mContextHelper.Dispose();
      }

      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Calls Dispose(false), which skips DoDispose and releases no managed objects.
    /// </summary>
    ~LinksTreeView()
    {
      Dispose(false);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The back colour is read here, after the tree's theme is in place, so the scroll panel and
      // the background pens match the tree.
      pnlScrollPane.BackColor = treLinksView.TreeViewElement.BackColor;
      mBackgroundPen = new Pen(treLinksView.TreeViewElement.BackColor, IndicatorWidth);
      mBackgroundSelectedPen = new Pen(treLinksView.TreeViewElement.BackColor, SelectedIndicatorWidth);
    }

    private void RequestRedraw()
    {
      // Invalidating alone would repaint stale positions; mDirty makes the next paint call
      // CacheDrawData first.
      mDirty = true;
      treLinksView.Invalidate();
    }

    public void ExpandOrCollapseAll(bool shouldExpand)
    {
      if (shouldExpand)
      {
        treLinksView.ExpandAll();
      }
      else
      {
        treLinksView.CollapseAll();
      }
    }

    /// <summary>
    /// Rebuilds the lines only when links changed, and recalculates every line's positions on each
    /// dirty paint. It then widens the tree's minimum size to clear the rightmost column; for
    /// example, a highest drawn column of 1 gives (1 + 2) * 10 + 10 = 40 px.
    /// </summary>
    private void CacheDrawData()
    {
      if (mLinksChanged)
      {
        UpdatePropertyImages();
        mCachedLinks.Clear();
        foreach (var pair in mLinkPairs)
        {
          mCachedLinks.Add(new LinkLine(pair.Output, pair.Input));
        }
        mLinksChanged = false;
      }

      if (mCachedLinks.Count > 0)
      {
        mCachedLinks.ForEach(l => l.CacheDrawData(treLinksView));
        RemoveOverlaps();
      }

      // With no drawn lines, DefaultIfEmpty supplies default draw data so Max does not throw on an
      // empty sequence.
      int width = mCachedLinks.Where(l => l.ShouldDraw).Select(l => l.DrawData).DefaultIfEmpty(new LinkLineDrawData()).Max(d => (d.LineColumn + 2) * LinkSpacing) + LinkSpacing;
      treLinksView.MinimumSize = new Size(width, 0);
    }

    /// <summary>
    /// A property counts as linked if any link other than the drag link contains it. The result is
    /// pushed to the property through SetLinkedStatus.
    /// </summary>
    private void UpdatePropertyImages()
    {
      bool hasLink;
      foreach (var property in mTools.SelectMany(t => t.Properties))
      {
        // Copies the loop variable into a local before the lambda below captures it.
        var lambdaProperty = property;
        hasLink = mLinkPairs.Any(link => !link.Equals(mDragLink) && link.Contains(lambdaProperty));
        property.SetLinkedStatus(hasLink);
      }
    }
    /// <summary>
    /// Lines coming from the same property are overlapping. We rearrange them here for better presentation.
    /// Each source property is assigned an OverlapDetector object, which contains a collection of LinkLines whose Source
    /// is this property. The Overlap detector works out which linklines take precedence. This information is deposited in the
    /// DrawData property of each link, for use when drawing ( see CacheDrawData() ).
    /// </summary>
    private void RemoveOverlaps()
    {
      // Groups the drawn lines by source property, with one OverlapDetector per source.
      var overlappers = mCachedLinks.Where(l => l.ShouldDraw).GroupBy(l => l.Source).Select(g => new OverlapDetector(g)).ToList();

      //lines that are too close together get moved apart.  In some cases it's necessary to iterate so 50 is an arbitrary
      //limit to prevent a runaway loop.
      bool done = false;
      int count = 0;
      // Compares every pair of detectors on each pass. It repeats while any pass found a conflict,
      // up to 50 passes, then writes each detector's result into its lines' draw data through
      // Commit.
      while (!done && count < 50)
      {
        done = true;
        for (int i = 0; i < overlappers.Count; i++)
        {
          for (int j = i + 1; j < overlappers.Count; j++)
          {
            var current = overlappers[i];
            var other = overlappers[j];
            if (current.Conflict(other))
            {
              OverlapDetector.PushBackTheBiggerOne(current, other);
              done = false; //need to go back and recheck for conflicts
            }
          }
        }
        ++count;
      }
      overlappers.ForEach(o => o.Commit());
    }

    /// <summary>
    /// An invalid link ends the drag preview by removing the current drag link; a valid one becomes
    /// the drag link and is added to mLinkPairs, which triggers a redraw.
    /// </summary>
    private void CreateTemporaryLink(PropertyLink link)
    {
      if (!link.IsValid)
      {
        mLinkPairs.Remove(mDragLink);
        mDragLink = PropertyLink.Empty;
      }
      else
      {
        mDragLink = link;
        mLinkPairs.Add(mDragLink);
      }
    }

    /// <summary>
    /// A reset of the tools drops all links. Add and Batch changes only redraw. Any other change
    /// that reports old items removes every link whose output or input tool is among them.
    /// </summary>
    private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      if (args.Action == NotifyCollectionChangedAction.Reset)
      {
        mLinkPairs.Clear();
        RequestRedraw();
      }
      else if (args.Action == NotifyCollectionChangedAction.Batch || args.Action == NotifyCollectionChangedAction.Add)
      {
        RequestRedraw();
      }
      else if (args.OldItems != null)
      {
        // For removals, any link whose output or input belongs to one of the removed tools is dropped. The
        // resulting change to mLinkPairs triggers the redraw.
        mLinkPairs.Remove(pair => args.OldItems.Contains(pair.Output.Tool) || args.OldItems.Contains(pair.Input.Tool));
      }
    }

    /// <summary>
    /// Whenever either scrollbar's visibility changes, both are forced back to collapsed. The tree
    /// auto-sizes, so scrolling is left to the surrounding scroll panel.
    /// </summary>
    private void HandleScrollBarPropertyChanged(object sender, RadPropertyChangedEventArgs e)
    {
      if (e.Property == RadElement.VisibilityProperty)
      {
        treLinksView.HScrollBar.Visibility = ElementVisibility.Collapsed;
        treLinksView.VScrollBar.Visibility = ElementVisibility.Collapsed;
      }
    }

    private void HandleKeyUp(object sender, KeyEventArgs e)
    {
      // Acts only on a plain Delete with a property node selected; tool nodes and modified keys
      // are ignored.
      if (treLinksView.SelectedNode == null || e.KeyCode != Keys.Delete || e.Control || e.Shift || e.Alt || TreeViewCollection.GetFromNode<Tool>(treLinksView.SelectedNode) != null)
        return;

      var selectedProperty = TreeViewCollection.GetFromNode<Property>(treLinksView.SelectedNode);

      // Only a link whose Input is the selected property is looked for, and only the first match
      // is removed. Links where the property is the output are not affected by the key.
      PropertyLink? nullableSelectedLink = mLinkPairs.FirstOrNull(p => p.Input == selectedProperty);
      if (nullableSelectedLink != null)
      {
        OnRemoveLink(nullableSelectedLink.Value);
      }
    }

    private void HandleSelectedNodeChanged(object sender, RadTreeViewEventArgs args)
    {
      // Sets mDirty without invalidating, so the next paint recomputes draw data, including which
      // lines use the selected pens.
      mDirty = true;
      if (args.Node != null)
      {
        GuiEventHelper.Invoke<EventArgs<object>>(SelectionChanged, this, TreeViewCollection.GetObjectFromNode(args.Node));
      }
    }

    private void HandleLinkPairsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      mLinksChanged = true;
      RequestRedraw();
    }

    private void HandleToolTip(object sender, ToolTipTextNeededEventArgs e)
    {
      // Only property nodes get a tooltip, showing the property's current value; tool nodes get
      // none.
      var node = sender as TreeNodeElement;

      if (node == null)
        return;

      var property = TreeViewCollection.GetFromNode<Property>(node.Data);
      if (property != null)
      {
        e.ToolTipText = property.GetValue();
      }
    }

    private void PrePaint()
    {
      if (mDirty)
      {
        mDirty = false;
        CacheDrawData();
      }

    }

    /// <summary>
    /// Paints in three passes so a connector's background stroke covers verticals drawn earlier,
    /// and the link-coloured connector and markers are drawn on top. Any exception is written to
    /// the console so a failed paint does not escape the handler.
    /// </summary>
    private void HandlePaint(object sender, PaintEventArgs e)
    {
      try
      {
        PrePaint();

        Graphics gfx = e.Graphics;
        gfx.SmoothingMode = SmoothingMode.HighQuality;

        foreach (var line in mCachedLinks.Where(l => l.ShouldDraw))
        {
          Point lineLeft = line.DrawData.Start;
          Point lineRight = line.DrawData.End;
          // Column to x: column 0 gives 20 and column 3 gives 50.
          int x = (line.DrawData.LineColumn + 2) * LinkSpacing;
          Pen drawPen = line.DrawData.Selected ? mSelectedLinkPen : mLinkPen;
          gfx.DrawLine(drawPen, x, lineLeft.Y, x, lineRight.Y);
        }

        foreach (var line in mCachedLinks.Where(l => l.ShouldDraw))
        {
          Point lineLeft = line.DrawData.Start;
          Point lineRight = line.DrawData.End;
          int x = (line.DrawData.LineColumn + 2) * LinkSpacing;
          Pen drawPen = line.DrawData.Selected ? mBackgroundSelectedPen : mBackgroundPen;

          // The background stroke starts 5 px past the endpoint (ArrowOffset plus 2) and stops 2
          // px short of this link's own vertical, so its own line is not covered. For example,
          // Start.X = 100 in column 0 spans x = 105 to 18.
          gfx.DrawLine(drawPen, lineLeft.X + ArrowOffset + LinkWidthSelected, lineLeft.Y, x - LinkWidthSelected, lineLeft.Y);
          gfx.DrawLine(drawPen, lineRight.X + ArrowOffset + LinkWidthSelected, lineRight.Y, x - LinkWidthSelected, lineRight.Y);
        }

        foreach (var line in mCachedLinks.Where(l => l.ShouldDraw))
        {
          Point lineLeft = line.DrawData.Start;
          Point lineRight = line.DrawData.End;
          int x = (line.DrawData.LineColumn + 2) * LinkSpacing;
          Pen drawPen = line.DrawData.Selected ? mSelectedLinkPen : mLinkPen;

          // The connector itself runs all the way to x so it meets its vertical.
          gfx.DrawLine(drawPen, lineLeft.X + ArrowOffset + LinkWidthSelected, lineLeft.Y, x, lineLeft.Y);
          gfx.DrawLine(drawPen, lineRight.X + ArrowOffset + LinkWidthSelected, lineRight.Y, x, lineRight.Y);

          DrawIndicator(gfx, lineLeft, lineRight, line.DrawData.Selected ? SelectedIndicatorWidth : IndicatorWidth);
        }

      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }
    }

    /// <summary>
    /// Fills a circle at the start point and a triangle at the end point. The circle's diameter is
    /// 2 * size - 2, which gives 4 px for normal lines and 6 px for selected ones. The triangle's
    /// tip sits at end.X + 3, its base lies 2 * size px further along x, and its half-height is
    /// size + 1.
    /// </summary>
    private static void DrawIndicator(Graphics graphics, Point start, Point end, int indicatorSize)
    {
      using (var brush = new SolidBrush(Color.Blue))
      {
        graphics.FillEllipse(
          brush,
          start.X,
          start.Y - indicatorSize + 1,
          (indicatorSize * 2) - LinkWidthSelected,
          (indicatorSize * 2) - LinkWidthSelected);

        var polygon = new PointF[] 
           { 
              new Point(end.X + ArrowOffset, end.Y),
              new Point(end.X + ArrowOffset + (indicatorSize * 2), end.Y + indicatorSize + LinkWidth),
              new Point(end.X + ArrowOffset + (indicatorSize * 2), end.Y - indicatorSize - LinkWidth)
           };

        graphics.FillPolygon(brush, polygon);
      }
    }

    public ObservableCollection<Tool> Tools { get { return mTools; } }

    public IList<PropertyLink> Links { get { return mLinkPairs; } }

    /// <summary>
    /// A selected node that is not a tool is taken to be a property, and its owning tool is
    /// returned; with no selection the result is null.
    /// </summary>
    public Tool SelectedTool
    {
      get
      {
        var node = treLinksView.SelectedNode;
        if (node == null)
        {
          return null;
        }
        // A selected node that is not a tool is taken to be a property, and its owning tool is
        // returned.
        return TreeViewCollection.GetFromNode<Tool>(node) ?? TreeViewCollection.GetFromNode<Property>(node).Tool;
      }
      set
      {
        // A value with no node leaves the selection unchanged.
        var node = treLinksView.GetNodeForData(value);
        if (node != null)
        {
          node.Selected = true;
        }
      }
    }

    public Dictionary<string, Image> ImageCache { get { return mImageCache; } }
    #region INodeLevelAdapter<Tool, Property> Members

    void INodeLevelAdapter<Tool, Property>.UpdateNode(Tool tool, RadTreeNode node)
    {
      node.Text = tool.Name;
      // Loads each tool's image once per ImageCacheKey; tools sharing a key share the cached
      // image.
      node.Image = mImageCache.GetOrAdd(tool.ImageCacheKey, tool.LoadImage);
      node.Expanded = tool.IsExpanded;
      RequestRedraw();

    }

    void INodeLevelAdapter<Property, object>.UpdateNode(Property property, RadTreeNode node)
    {
      node.Text = property.Name;
      node.Visible = property.IsVisible;
      node.Image = property.Image;
      RequestRedraw();
    }

    ObservableCollection<Property> INodeLevelAdapter<Tool, Property>.GetCollectionFromElement(Tool element)
    {
      return element.Properties;
    }

    Tool INodeLevelAdapter<Tool, Property>.GetParent(Property child)
    {
      return child.Tool;
    }

    /// <summary>
    /// Returning null here makes property nodes leaves.
    /// </summary>
    ObservableCollection<object> INodeLevelAdapter<Property, object>.GetCollectionFromElement(Property element)
    {
      return null;
    }

    Property INodeLevelAdapter<Property, object>.GetParent(object child)
    {
      return null;
    }
    #endregion

    /// <summary>
    /// Only the first, unnested suspension suspends the control and the tree collection; every call
    /// returns a handle from the counter.
    /// </summary>
    public IDisposable SuspendUpdates()
    {
      if (!mRefreshSuspensionCounter.IsSuspended)
      {
        this.SuspendAll();
        mTreeCollection.RefreshSuspensionCounter.Suspend();
      }
      return mRefreshSuspensionCounter.Suspend();
    }

    public void ResumeUpdates()
    {
      // Resumes the control and unsuspends the tree collection, undoing what the first
      // SuspendUpdates did.
      this.ResumeAll(true);
      mTreeCollection.RefreshSuspensionCounter.Unsuspend(true);
    }

    /// <summary>
    /// The tree sits inside the scroll panel's container, and the panel fills the control. Node
    /// spacing is set to -1 on both the tree and its element.
    /// </summary>
    private void InitializeComponent()
    {
      this.treLinksView = new Cognex.InSight.Controls.UI.TreeView();
      this.pnlScrollPane = new Cognex.InSight.Controls.UI.ScrollPanel();
      ((System.ComponentModel.ISupportInitialize)(this.treLinksView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlScrollPane)).BeginInit();
      this.pnlScrollPane.PanelContainer.SuspendLayout();
      this.pnlScrollPane.SuspendLayout();
      this.SuspendLayout();
      // 
      // treLinksView
      // 
      this.treLinksView.Location = new System.Drawing.Point(0, 0);
      this.treLinksView.Name = "treLinksView";
      this.treLinksView.Size = new System.Drawing.Size(374, 397);
      this.treLinksView.SpacingBetweenNodes = -1;
      this.treLinksView.TabIndex = 0;
      this.treLinksView.Text = "radTreeView1";
      ((Telerik.WinControls.UI.RadTreeViewElement)(this.treLinksView.GetChildAt(0))).NodeSpacing = -1;
      ((Telerik.WinControls.UI.RadTreeViewElement)(this.treLinksView.GetChildAt(0))).DrawBorder = false;
      // 
      // pnlScrollPane
      // 
      this.pnlScrollPane.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlScrollPane.Location = new System.Drawing.Point(0, 0);
      this.pnlScrollPane.Name = "pnlScrollPane";
      // 
      // pnlScrollPane.PanelContainer
      // 
      this.pnlScrollPane.PanelContainer.Controls.Add(this.treLinksView);
      this.pnlScrollPane.RootElement.Padding = new System.Windows.Forms.Padding(1);
      this.pnlScrollPane.Size = new System.Drawing.Size(393, 416);
      this.pnlScrollPane.TabIndex = 1;
      this.pnlScrollPane.Text = "radScrollablePanel1";
      // 
      // LinksTreeView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlScrollPane);
      this.Name = "LinksTreeView";
      this.Size = new System.Drawing.Size(393, 416);
      ((System.ComponentModel.ISupportInitialize)(this.treLinksView)).EndInit();
      this.pnlScrollPane.PanelContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnlScrollPane)).EndInit();
      this.pnlScrollPane.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
