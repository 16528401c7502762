/*
 * A WinForms user control that lists tools and their properties in a two-level tree and draws
 * property links as bracket-shaped lines on top of the tree's own painting. Tool changes reach the
 * tree through a TreeViewCollection that uses this control as its level adapter, while changes to
 * the link list only set flags and invalidate the tree. On the next paint, LinkLine data is
 * rebuilt or re-measured only if it is dirty, overlapping line columns are pushed apart, and the
 * links are drawn in three passes. During a drag, the drag-drop helper puts a temporary link into
 * the same link list. Create and remove requests go out as events, after which the previous
 * selection is restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Controls.Theming;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.InSight.Controls.UI.Tools;
using Cognex.InSight.Controls.UI.TreeViewHelpers;
using Cognex.InSight.EZBuilderView.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    /// <summary>
    /// The control is its own adapter for both tree levels: level 0 maps a tool to its properties,
    /// and level 1 maps a property to nothing, so the tree stops at two levels.
    /// </summary>
    internal class LinksTreeView : UserControl, INodeLevelAdapter<Tool, Property>, INodeLevelAdapter<Property, object>
    {
        #region Fields

        private const int LinkWidth = 1;
        private const int LinkWidthSelected = 2;
        /// <summary>
        /// Pixel step between line columns: column c draws its vertical segment at x = (c + 2) *
        /// 10, so column 0 is at 20 and column 1 at 30.
        /// </summary>
        private const int LinkSpacing = 10;
        /// <summary>
        /// Gap between a node's anchor point and the arrow tip; horizontal segments start at anchor
        /// + ArrowOffset + 2, which is 5 px.
        /// </summary>
        private const int ArrowOffset = 3;
        /// <summary>
        /// Half-size of the start dot and the arrowhead; the unselected dot is 3 * 2 - 2 = 4 px
        /// across, the selected one 6 px.
        /// </summary>
        private const int IndicatorWidth = 3;
        private const int SelectedIndicatorWidth = 4;

        /// <summary>
        /// Keeps UpdateBackgroundColors from running before OnLoad; DoDispose clears it again.
        /// </summary>
        private bool mLoaded = false;
        /// <summary>
        /// Set whenever the link list changes, so that CacheDrawData rebuilds the LinkLine list and
        /// the linked status of every property.
        /// </summary>
        private bool mLinksChanged = false;

        /// <summary>
        /// Starts true so the first paint computes draw data; any change that moves nodes or links
        /// sets it again.
        /// </summary>
        private bool mDirty = true;

        /// <summary>
        /// The link currently shown while dragging; it sits in mLinkPairs but is ignored when
        /// linked status is computed.
        /// </summary>
        private PropertyLink mDragLink;
        /// <summary>
        /// Background-colored pens, recreated in UpdateBackgroundColors, used to blank out a strip
        /// under each horizontal segment.
        /// </summary>
        private Pen mBackgroundPen;
        private Pen mBackgroundSelectedPen;

        private readonly Pen mLinkPen;
        private readonly Pen mSelectedLinkPen;

        /// <summary>
        /// Keyed by a tool's ImageCacheKey, with the empty key preloaded with the default tool
        /// icon; DoDispose disposes every cached image.
        /// </summary>
        private readonly Dictionary<string, Image> mImageCache;

        private readonly ObservableCollection<Tool> mTools;

        private readonly ObservableCollection<PropertyLink> mLinkPairs;

        /// <summary>
        /// One LinkLine per entry in mLinkPairs, rebuilt when the links change and re-measured on
        /// every dirty paint.
        /// </summary>
        private readonly List<LinkLine> mCachedLinks;

        private readonly LinksViewDragdropHelper mDragHelper;

        private readonly LinksViewContextMenuHelper mContextHelper;

        private readonly TreeViewCollection mTreeCollection;

        /// <summary>
        /// Takes ResumeUpdates as its callback; SuspendUpdates hands out suspensions from it.
        /// </summary>
        private readonly RefreshSuspensionCounter mRefreshSuspensionCounter;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Constructor for LinksTreeView
        /// </summary>
        public LinksTreeView()
        {
            // required to initialize our components
            InitializeComponent();

            // setup the tool collection
            mTools = new ObservableCollection<Tool>();
            mCachedLinks = new List<LinkLine>();
            mLinkPairs = new ObservableCollection<PropertyLink>();

            mLinkPen = new Pen(Color.Blue, LinkWidth);
            mSelectedLinkPen = new Pen(Color.Blue, LinkWidthSelected);

            mImageCache = new Dictionary<string, Image>
            {
                { string.Empty, Properties.Resources.ToolType16x16 }
            };

            // The drag helper shares the live link list, so temporary and created links both land
            // in mLinkPairs.
            mDragHelper = new LinksViewDragdropHelper(treLinksView, mLinkPairs);
            mContextHelper = new LinksViewContextMenuHelper(treLinksView, this);

            //set up our tree
            treLinksView.ShowLines = true;
            treLinksView.FullRowSelect = true;
            treLinksView.ShowNodeToolTips = true;
            // Built-in node dragging stays off while drops are still accepted, so dragging is left
            // to mDragHelper.
            treLinksView.AllowDragDrop = false;
            treLinksView.AllowDrop = true;
            treLinksView.AllowDefaultContextMenu = true;

            treLinksView.FullRowSelect = false;
            treLinksView.AutoSize = true;

            SubscribeToEvents();

            //create our tree view collection
            mTreeCollection = new TreeViewCollection(treLinksView, mTools);
            // Level 0 turns each tool into a node with property children, and level 1 turns each
            // property into a leaf node.
            mTreeCollection.PutLevelAdapter<Tool, Property>(0, this);
            mTreeCollection.PutLevelAdapter<Property, object>(1, this);
            mTreeCollection.Freeze(2);
            mRefreshSuspensionCounter = new RefreshSuspensionCounter(ResumeUpdates);
        }

        /// <summary>
        /// DoDispose removes each subscription made here.
        /// </summary>
        private void SubscribeToEvents()
        {
            //Let us be handled
            treLinksView.Paint += HandlePaint;
            treLinksView.ToolTipTextNeeded += HandleToolTip;
            treLinksView.NodeExpandedChanged += HandleNodeExpanded;
            treLinksView.SelectedNodeChanged += HandleSelectedNodeChanged;
            // Both scroll bars are kept collapsed, so scrolling comes only from the outer
            // pnlScrollPane.
            treLinksView.HScrollBar.RadPropertyChanged += HandleScrollBarPropertyChanged;
            treLinksView.VScrollBar.RadPropertyChanged += HandleScrollBarPropertyChanged;
            treLinksView.KeyUp += HandleKeyUp;

            mLinkPairs.CollectionChanged += HandleLinkPairsCollectionChanged;
            mTools.CollectionChanged += HandleCollectionChanged;

            mDragHelper.DisplayDragLink += CreateTemporaryLink;
            mDragHelper.CreateLink += OnCreateLink;

            var container = (RadScrollablePanelContainer)pnlScrollPane.PanelContainer;

            // circumvent the RadControl's auto-scrolling, which results in a poor experience
            container.ScrollToRequest += HandleScrollToRequest;
        }

        /// <summary>
        /// Replaces the requested scroll target with the current display location, so the panel
        /// stays where it is when a child asks to be scrolled into view.
        /// </summary>
        private void HandleScrollToRequest(object sender, PanelContainerScrollToRequestEventArgs e)
        {
            e.Location = pnlScrollPane.PanelContainer.DisplayRectangle.Location;
        }

        /// <summary>
        /// Copies the node's expanded state back into the Tool, so a later UpdateNode applies the
        /// same state again; expanding or collapsing moves property rows, so the links need new
        /// positions.
        /// </summary>
        private void HandleNodeExpanded(object owner, RadTreeViewEventArgs args)
        {
            var toolNode = TreeViewCollection.GetFromNode<Tool>(args.Node);
            if (toolNode != null)
            {
                toolNode.IsExpanded = args.Node.Expanded;
            }

            RequestRedraw();
        }

        #endregion Public Constructors

        #region Events

        public event Action<PropertyLink> CreateLink;

        /// <summary>
        /// Takes the selection before raising the event, because handlers may rebuild the tree and
        /// lose it.
        /// </summary>
        internal virtual void OnCreateLink(PropertyLink obj)
        {
            object selectedItem = mTreeCollection.SelectedItem;
            
            var handler = CreateLink;
            handler?.Invoke(obj);

            RestorePreviouslySelectedItem(selectedItem);
        }

        internal event Action<PropertyLink> RemoveLink;

        internal virtual void OnRemoveLink(PropertyLink obj)
        {
            object selectedItem = mTreeCollection.SelectedItem;
            
            var handler = RemoveLink;
            handler?.Invoke(obj);

            RestorePreviouslySelectedItem(selectedItem);
        }

        /// <summary>
        /// Queued through InvokerLater, then HandleSelectedNodeChanged is called again so that link
        /// colors are recomputed and SelectionChanged listeners see the restored selection.
        /// </summary>
        private void RestorePreviouslySelectedItem(object selectedItem)
        {
            this.InvokerLater(() =>
            {
                mTreeCollection.SelectedItem = selectedItem;
                HandleSelectedNodeChanged(treLinksView, new RadTreeViewEventArgs(treLinksView.SelectedNode));
            });
        }

        /// <summary>
        /// Raised with the tool or property behind the newly selected node.
        /// </summary>
        internal event EventHandler<EventArgs<object>> SelectionChanged;

        public event EventHandler<EventArgs> VisiblePropertiesSelected;

        internal virtual void OnVisiblePropertiesSelected()
        {
            var handler = VisiblePropertiesSelected;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Runs only from Dispose(true); it unhooks every handler added in SubscribeToEvents before
        /// freeing pens, images and helpers.
        /// </summary>
        private void DoDispose()
        {
            mLoaded = false;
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

            mBackgroundPen?.Dispose();
            mBackgroundPen = null;
            mBackgroundSelectedPen?.Dispose();
            mBackgroundSelectedPen = null;

            mLinkPen?.Dispose();
            mSelectedLinkPen?.Dispose();

            mTreeCollection?.Dispose();

            // Disposes every cached image, including the preloaded default icon.
            mImageCache?.Values.ForEach(i => i.Dispose());
            mImageCache?.Clear();

            mTools?.Clear();

            mLinkPairs?.Clear();

            mCachedLinks?.Clear();

            mDragHelper?.Dispose();
            mContextHelper?.Dispose();

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~LinksTreeView()
        {
            // Dispose(false) skips DoDispose, so finalization does not touch managed objects.
            Dispose(false);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Background colors depend on the loaded tree element, so they are set only after mLoaded
        /// is true.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            mLoaded = true;

            UpdateBackgroundColors();
        }

        /// <summary>
        /// Switches between the tree's back color and the theme's disabled color.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateBackgroundColors();
        }

        #endregion Protected methods

        #region Private Drawing Methods

        /// <summary>
        /// mDirty makes the next paint recompute draw data, and Invalidate schedules that paint.
        /// </summary>
        private void RequestRedraw()
        {
            mDirty = true;
            treLinksView.Invalidate();
        }

        /// <summary>
        /// Each node that changes state raises NodeExpandedChanged, which records the state and
        /// asks for a redraw.
        /// </summary>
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
        /// The link list and property link status are rebuilt only when the links changed, but
        /// endpoints are re-measured on every dirty paint because node positions may have moved.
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
                // Each line measures its endpoints against the current tree layout.
                mCachedLinks.ForEach(l => l.CacheDrawData(treLinksView));

                RemoveOverlaps();
            }

            // With no drawable lines, the default draw data supplies the column.
            var maxColumn = mCachedLinks.Where(l => l.ShouldDraw).Select(l => l.DrawData).DefaultIfEmpty(new LinkLineDrawData()).Max(d => d.LineColumn);
            // Reserves room for the rightmost column plus a margin: a maximum column of 3 gives (3
            // + 2) * 10 + 10 = 60 px of minimum width.
            treLinksView.MinimumSize = new Size((maxColumn + 2) * LinkSpacing + LinkSpacing, 0);
        }

        /// <summary>
        /// Cost grows with properties times links, since every property scans the whole link list.
        /// </summary>
        private void UpdatePropertyImages()
        {
            //for the dragged property, we need to handle the link manually (not from model), thats why we need to call this first

            //Clear out linked status on all properties
            foreach (var prop in mTools.SelectMany(t => t.Properties))
            {
                var localProp = prop;
                // The drag link is left out, so the dragged property shows as linked only once a
                // real link exists.
                bool linked = mLinkPairs.Any(link => !link.Equals(mDragLink) && link.Contains(localProp));
                prop.SetLinkedStatus(linked);
            }
        }

        /// <summary>
        /// Drawable lines are grouped by source into one detector per group, and the detectors are
        /// compared in pairs; in each conflicting pair the bigger one is pushed back, and once a
        /// full pass finds no conflict, Commit writes the results.
        /// </summary>
        private void RemoveOverlaps()
        {
            var detectors = (from line in mCachedLinks where line.ShouldDraw group line by line.Source into g select new OverlapDetector(g)).ToList();

            bool conflictFound = true;
            // Capping the loop at 50 passes bounds the work if pushes keep producing new
            // conflicts.
            for (int i = 0; conflictFound && i < 50; i++)
            {
                conflictFound = false;
                for (int ii = 0; ii < detectors.Count; ii++)
                {
                    for (int jj = ii + 1; jj < detectors.Count; jj++)
                    {
                        var first = detectors[ii];
                        var second = detectors[jj];

                        if (first.Conflict(second))
                        {
                            OverlapDetector.PushBackTheBiggerOne(first, second);
                            conflictFound = true;
                        }
                    }
                }
            }

            detectors.ForEach(o => o.Commit());
        }

        /// <summary>
        /// An invalid link removes the current drag link and resets it to Empty; a valid one
        /// becomes the drag link and is added. Either change raises
        /// HandleLinkPairsCollectionChanged, which leads to a redraw.
        /// </summary>
        private void CreateTemporaryLink(PropertyLink link)
        {
            //need to gather the drag link and create a link line. This is ugly but works
            if (!link.IsValid)
            {
                mLinkPairs.Remove(mDragLink);
                mDragLink = PropertyLink.Empty;
                return;
            }

            mDragLink = link;

            mLinkPairs.Add(mDragLink);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Pens are recreated on every call, and the old ones are disposed first.
        /// </summary>
        private void UpdateBackgroundColors()
        {
            if (!mLoaded)
            {
                return;
            }

            mBackgroundPen?.Dispose();
            mBackgroundPen = null;

            mBackgroundSelectedPen?.Dispose();
            mBackgroundSelectedPen = null;

            var color = treLinksView.TreeViewElement.BackColor;
            if (!Enabled)
            {
                color = ThemeManager.GetColorFor(ThemeColorId.DisabledColor);
            }
            pnlScrollPane.BackColor = color;

            // Widths 3 and 4 are wider than the link pens (1 and 2), so the strip fully covers any
            // other link's vertical segment that it crosses.
            mBackgroundPen = new Pen(color, 3);
            mBackgroundSelectedPen = new Pen(color, 4);
        }

        #endregion Private Methods

        #region Handlers

        /// <summary>
        /// Handles changes to the tool list: Reset drops every link, Batch and Add only redraw, and
        /// other actions drop the links that touch the old tools.
        /// </summary>
        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // the following actions are the ones we should always bail on
            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                mLinkPairs.Clear();
                RequestRedraw();
                return;
            }
            if (args.Action == NotifyCollectionChangedAction.Batch)
            {
                RequestRedraw();
                return;
            }

            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                // we're not concerned with the links until an item is removed
                RequestRedraw();
                return;
            }

            // Links that touch a removed tool are dropped. That change raises
            // HandleLinkPairsCollectionChanged, which marks the links changed and requests a
            // redraw.
            if (args.OldItems != null)
            {
                //This will cascade to the other event which will redraw and fix up existing links
                foreach (var pair in mLinkPairs.Where(p => args.OldItems.Contains(p.Output.Tool) || args.OldItems.Contains(p.Input.Tool)).ToList()) mLinkPairs.Remove(pair);
            }

            // don't redraw, because they'll get auto-removed when this is called
        }

        /// <summary>
        /// Any visibility change on either bar collapses both bars again.
        /// </summary>
        private void HandleScrollBarPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property != RadElement.VisibilityProperty)
                return;

            treLinksView.HScrollBar.Visibility = ElementVisibility.Collapsed;
            treLinksView.VScrollBar.Visibility = ElementVisibility.Collapsed;
        }

        /// <summary>
        /// Only a plain Delete on a property node does anything; it removes the first link whose
        /// input is that property, and links where it is only the output stay.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (treLinksView.SelectedNode == null || e.KeyCode != Keys.Delete || e.Control || e.Shift || e.Alt)
            {
                return;
            }

            if (TreeViewCollection.GetFromNode<Tool>(treLinksView.SelectedNode) != null)
            {
                //Tools aren't allowed to have links
                return;
            }

            var inputProp = TreeViewCollection.GetFromNode<Property>(treLinksView.SelectedNode);
            // FirstOrNull yields a nullable, so a match is unwrapped with Value.
            var link = mLinkPairs.FirstOrNull(p => p.Input.Equals(inputProp));
            if (link != null)
            {
                OnRemoveLink(link.Value);
            }
        }

        /// <summary>
        /// Selected links are drawn with thicker pens, so a selection change needs new draw data.
        /// </summary>
        private void HandleSelectedNodeChanged(object sender, RadTreeViewEventArgs args)
        {
            //Mark dirty if selection changes, since we need to update colors for selected links.
            mDirty = true;
            if (args.Node != null)
            {
                SelectionChanged?.SafeInvoke(this, TreeViewCollection.GetObjectFromNode(args.Node));
            }
        }

        private void HandleLinkPairsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            mLinksChanged = true;
            RequestRedraw();
        }

        /// <summary>
        /// Property nodes get the property's value as their tooltip; tool nodes get none.
        /// </summary>
        private void HandleToolTip(object sender, ToolTipTextNeededEventArgs e)
        {
            var element = sender as TreeNodeElement;
            if (element == null)
                return;

            var property = TreeViewCollection.GetFromNode<Property>(element.Data);
            if (property != null)
                e.ToolTipText = property.GetValue();
        }

        #endregion Handlers

        #region Drawing
        /// <summary>
        /// Clears mDirty before caching, so one change leads to at most one recomputation.
        /// </summary>
        private void PrePaint()
        {
            if (mDirty)
            {
                mDirty = false;
                CacheDrawData();
            }
        }

        /// <summary>
        /// Exceptions are written to the console and not rethrown out of the paint handler.
        /// </summary>
        private void HandlePaint(object sender, PaintEventArgs e)
        {
            try
            {
                PrePaint();

                var graphics = e.Graphics;

                graphics.SmoothingMode = SmoothingMode.HighQuality;

                // draw the vertical lines first, so that the half-cut horizontal lines will always be drawn on top
                foreach (var link in mCachedLinks.Where(l => l.ShouldDraw))
                {
                    var start = link.DrawData.Start;
                    var end = link.DrawData.End;

                    // Column to x: column 2 gives (2 + 2) * 10 = 40.
                    int x = (link.DrawData.LineColumn + 2) * LinkSpacing;

                    var pen = link.DrawData.Selected ? mSelectedLinkPen : mLinkPen;
                    graphics.DrawLine(pen, x, start.Y, x, end.Y);
                }

                // draw a background-colored line before going line-by-line
                foreach (var link in mCachedLinks.Where(l => l.ShouldDraw))
                {
                    var start = link.DrawData.Start;
                    var end = link.DrawData.End;

                    int x = (link.DrawData.LineColumn + 2) * LinkSpacing;

                    var pen = link.DrawData.Selected ? mBackgroundSelectedPen : mBackgroundPen;
                    // Ends 2 px short of this link's own vertical segment, so the segment is left
                    // intact while other links' verticals crossing the row are blanked out.
                    graphics.DrawLine(pen, start.X + ArrowOffset + 2, start.Y, x - LinkWidthSelected, start.Y);
                    graphics.DrawLine(pen, end.X + ArrowOffset + 2, end.Y, x - LinkWidthSelected, end.Y);
                }

                // draw each link's horizontal segments
                foreach (var link in mCachedLinks.Where(l => l.ShouldDraw))
                {
                    var start = link.DrawData.Start;
                    var end = link.DrawData.End;

                    int x = (link.DrawData.LineColumn + 2) * LinkSpacing;

                    var pen = link.DrawData.Selected ? mSelectedLinkPen : mLinkPen;
                    // Drawn over the blanked strip, so each horizontal segment appears to pass in
                    // front of any vertical it crosses.
                    graphics.DrawLine(pen, start.X + ArrowOffset + 2, start.Y, x, start.Y);
                    graphics.DrawLine(pen, end.X + ArrowOffset + 2, end.Y, x, end.Y);

                    DrawIndicator(graphics, start, end, link.DrawData.Selected ? SelectedIndicatorWidth : IndicatorWidth);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Draws a dot centered on the start point and an arrowhead pointing left at the end point.
        /// With size 3, the dot is 4×4 starting at start.Y - 2, and the triangle has its tip at
        /// end.X + 3 and its base at end.X + 9, spanning end.Y ± 4.
        /// </summary>
        private static void DrawIndicator(Graphics graphics, Point start, Point end, int indicatorSize)
        {
            var brush = new SolidBrush(Color.Blue);

            graphics.FillEllipse(brush, start.X, start.Y - indicatorSize + 1, indicatorSize * 2 - 2, indicatorSize * 2 - 2);

            PointF[] points =
            {
                new PointF(end.X + ArrowOffset, end.Y),
                new PointF(end.X + ArrowOffset + indicatorSize * 2, end.Y + indicatorSize + 1),
                new PointF(end.X + ArrowOffset + indicatorSize * 2, end.Y - indicatorSize - 1)
            };

            graphics.FillPolygon(brush, points);
            brush.Dispose();
        }

        #endregion Drawing

        #region Public Properties

        public ObservableCollection<Tool> Tools => mTools;

        public IList<PropertyLink> Links => mLinkPairs;

        /// <summary>
        /// A tool node yields its tool and a property node yields the property's owning tool; with
        /// nothing selected, the result is null.
        /// </summary>
        public Tool SelectedTool
        {
            get
            {
                var node = treLinksView.SelectedNode;
                return node == null ? null : (TreeViewCollection.GetFromNode<Tool>(node) ?? TreeViewCollection.GetFromNode<Property>(node).Tool);
            }
            set
            {
                // If no node holds the value, the selection is left unchanged.
                var node = treLinksView.GetNodeForData(value);
                if (node != null)
                {
                    node.Selected = true;
                }
            }
        }

        public Dictionary<string, Image> ImageCache => mImageCache;

        #endregion

        #region INodeLevelAdapter<Tool,Property> Members

        /// <summary>
        /// A tool's image is loaded once per cache key and reused after that; every node update
        /// requests a redraw because the row layout may change.
        /// </summary>
        void INodeLevelAdapter<Tool, Property>.UpdateNode(Tool tool, RadTreeNode node)
        {
            node.Text = tool.Name;
            node.Image = mImageCache.GetOrAdd(tool.ImageCacheKey, tool.LoadImage);
            node.Expanded = tool.IsExpanded;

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

        #endregion

        #region INodeLevelAdapter<Property,Object> Members

        /// <summary>
        /// Hiding a property hides its node, which moves the rows below it and so the link
        /// endpoints.
        /// </summary>
        void INodeLevelAdapter<Property, object>.UpdateNode(Property property, RadTreeNode node)
        {
            node.Text = property.Name;
            node.Visible = property.IsVisible;
            node.Image = property.Image;

            RequestRedraw();
        }

        /// <summary>
        /// Properties have no children, so both the child collection and the parent are null at
        /// this level.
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
        /// Only the outermost suspension suspends the control, the tree and the collection's
        /// counter; nested calls just add to mRefreshSuspensionCounter.
        /// </summary>
        public IDisposable SuspendUpdates()
        {
            // the first suspension should do a lot of work
            if (!mRefreshSuspensionCounter.IsSuspended)
            {
                this.SuspendAll();
                treLinksView.BeginUpdate();
                
                mTreeCollection.RefreshSuspensionCounter.Suspend();
            }

            return mRefreshSuspensionCounter.Suspend();
        }

        /// <summary>
        /// Reverses the three suspensions made by the first SuspendUpdates call; this is the
        /// callback given to mRefreshSuspensionCounter.
        /// </summary>
        public void ResumeUpdates()
        {
            treLinksView.EndUpdate();
            this.ResumeAll(true);
            mTreeCollection.RefreshSuspensionCounter.Unsuspend();
        }

        #region Component Designer generated code

        private IContainer components;
        /// <summary>
        /// Hosted inside pnlScrollPane, which provides the visible scrolling.
        /// </summary>
        private Cognex.InSight.Controls.UI.TreeView treLinksView;
        private ScrollPanel pnlScrollPane;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            treLinksView = new Cognex.InSight.Controls.UI.TreeView();
            pnlScrollPane = new ScrollPanel();
            ((ISupportInitialize)treLinksView).BeginInit();
            ((ISupportInitialize)pnlScrollPane).BeginInit();
            pnlScrollPane.PanelContainer.SuspendLayout();
            pnlScrollPane.SuspendLayout();
            SuspendLayout();
            // 
            // treLinkView
            // 
            treLinksView.Location = new Point(2, 2);
            treLinksView.Name = "treLinksView";
            treLinksView.Size = new Size(374, 397);
            treLinksView.SpacingBetweenNodes = -1;
            treLinksView.TabIndex = 0;
            treLinksView.Text = "radTreeView1";
            ((RadTreeViewElement)treLinksView.GetChildAt(0)).NodeSpacing = -1;
            ((UIItemBase)(RadTreeViewElement)treLinksView.GetChildAt(0)).DrawBorder = false;
            // 
            // pnlScrollPane
            // 
            pnlScrollPane.Dock = DockStyle.Fill;
            pnlScrollPane.Location = new Point(0, 0);
            pnlScrollPane.Name = "pnlScrollPane";
            // 
            // pnlScrollPane.PanelContainer
            // 
            pnlScrollPane.PanelContainer.Controls.Add(treLinksView);
            pnlScrollPane.RootElement.Padding = new Padding(1);
            pnlScrollPane.Size = new Size(393, 416);
            pnlScrollPane.TabIndex = 1;
            pnlScrollPane.Text = "radScrollablePanel1";
            // 
            // LinksTreeView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlScrollPane);
            Name = "LinksTreeView";
            Size = new Size(393, 416);
            ((ISupportInitialize)treLinksView).EndInit();
            pnlScrollPane.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)pnlScrollPane).EndInit();
            pnlScrollPane.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
