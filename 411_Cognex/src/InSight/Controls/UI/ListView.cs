/*
 * A list control built on RadListView. It offers view modes (Details, LargeIcon, List, SmallIcon,
 * Tile, SmallList, LargeList), separate small and large image lists, type-ahead search, drag
 * detection and automatic column sizing. Setting View or an image list calls UpdateListView, which
 * picks the base view type, orientation, spacing and ItemSize for the mode. In Details view each
 * data cell reports width changes. Those reports, resizes and double-clicks on a header divider
 * lead to AdjustColumns, which spreads the control width over the visible columns using remembered
 * per-column percentages.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.InSight.Controls.UI.Tools;

namespace Cognex.InSight.Controls.UI
{
  public partial class ListView : RadListView, ICognexControl
  {
    // -------------------------------------------------------------------
    // Public Members

    #region Public Members

    static ListView()
    {
      // The theme class name is fixed to the full name of the base RadListView, so this control
      // uses the base control's theme styles. The ThemeClassName setter ignores changes.
      var type = typeof(RadListView);
      ListView.sThemeClassName = type.FullName;

      try
      {
        // The base element's ProcessSelection is looked up by reflection, including non-public
        // members, and bound as an open instance delegate whose first parameter is the element. If
        // the lookup or the binding throws, the exception is ignored and sProcessSelection stays
        // null.
        MethodInfo method = typeof(BaseListViewElement).GetMethod(
          "ProcessSelection", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
        );

        ListView.sProcessSelection = (ProcessSelectionDelegate)Delegate.CreateDelegate(typeof(ProcessSelectionDelegate), method);
      }
      catch
      {
        ; // ignore
      }
    }

    public ListView()
    {
      // Runs before any handlers are attached, so the default List mode sets the view type,
      // orientation and item size first.
      this.UpdateListView();

      this.AllowRemove = false;

      this.ItemEditing += this.ListView_ItemEditing;
      this.VisualItemFormatting += this.ListView_VisualItemFormatting;
      this.VisualItemCreating += this.ListView_VisualItemCreating;
      this.EditorInitialized += this.ListView_EditorInitialized;
      this.CellCreating += this.ListView_CellCreating;
      this.CurrentItemChanged += this.ListViewCurrentItemChanged;

      // Any change to Items checks the current item again, so AlwaysHaveCurrentItem can pick the
      // first item once items are added.
      this.Items.CollectionChanged += this.ItemsCollectionChanged;
    }

    /// <summary>
    /// Raised when items are dragged in the list.
    /// </summary>
    public event EventHandler ItemsDragged;

    /// <summary>
    /// Gets or sets ListView's ThemeClassName property.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override string ThemeClassName
    {
      get
      {
        return ListView.sThemeClassName;
      }
      set
      {
        // do nothing
      }
    }

    /// <summary>
    /// Gets or sets the view type.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("This property has been replaced with View", true)]
    public new ListViewType ViewType
    {
      get
      {
        return base.ViewType;
      }
      set
      {
        base.ViewType = value;
      }
    }

    /// <summary>
    /// Gets or sets the image list.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("This property should not be referenced directly. Use the SmallImageList and LargeImageList properties.", true)]
    public new ImageList ImageList
    {
      get
      {
        return base.ImageList;
      }

      set
      {
        base.ImageList = value;
      }
    }

    /// <summary>
    /// Gets or sets the list of images to use with small versions of icons (Details, List, and Small Icons).
    /// </summary>
    public ImageList SmallImageList
    {
      get
      {
        return this.mSmallImageList;
      }

      set
      {
        // Only a real change rebuilds the view, because UpdateListView clears caches and resets
        // the item size.
        if(this.mSmallImageList != value)
        {
          this.mSmallImageList = value;
          this.UpdateListView();
        }
      }
    }

    /// <summary>
    /// Gets or sets the list of images to use with large versions of icons (Large Icon and Tile).
    /// </summary>
    public ImageList LargeImageList
    {
      get
      {
        return this.mLargeImageList;
      }

      set
      {
        if(this.mLargeImageList != value)
        {
          this.mLargeImageList = value;
          this.UpdateListView();
        }
      }
    }

    /// <summary>
    /// Gets or sets the view.
    /// </summary>
    [DefaultValue(ViewMode.List)]
    public ViewMode View
    {
      get
      {
        return this.mView;
      }

      set
      {
        if(this.mView != value)
        {
          this.mView = value;
          this.UpdateListView();
        }
      }
    }

    /// <summary>
    /// Gets or sets whether items can have an arbitrary width.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("AllowArbitraryItemWidth should not be used", true)]
    new public bool AllowArbitraryItemWidth
    {
      get
      {
        return base.AllowArbitraryItemWidth;
      }
      set
      {
        base.AllowArbitraryItemWidth = value;
      }
    }

    /// <summary>
    /// Gets or sets whether items can have an arbitrary height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Obsolete("AllowArbitraryItemHeight should not be used", true)]
    new public bool AllowArbitraryItemHeight
    {
      get
      {
        return base.AllowArbitraryItemHeight;
      }
      set
      {
        base.AllowArbitraryItemHeight = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the selection is cleared when the user doesn't click on an item.
    /// </summary>
    [Browsable(true)]
    [Description("Controls whether the selection will be cleared when the user clicks the empty area within the ListView.")]
    [DefaultValue(true)]
    public bool ClearSelectionOnEmptyAreaClick
    {
      get
      {
        return this.mClearSelectionOnEmptyAreaClick;
      }

      set
      {
        this.mClearSelectionOnEmptyAreaClick = value;
      }
    }

    /// <summary>
    /// Gets or sets whether there's always a current item even if the selection is cleared.
    /// </summary>
    [Browsable(true)]
    [Description("Controls whether there will be a current item even if the selection is cleared.")]
    public bool AlwaysHaveCurrentItem 
    { 
      get
      {
        return this.mAlwaysHaveCurrentItem;
      }

      set
      {
        this.mAlwaysHaveCurrentItem = value;
        // Turning this on applies at once: if items exist and there is no current item, the first
        // item becomes current.
        this.ValidateFocusedItem();
      }
    }

    /// <summary>
    /// Gets or sets whether to allow edit for all columns, or for the first column only.
    /// </summary>
    [Browsable(true)]
    [Description("Controls whether the user can edit all the columns, or only the first column within the ListView.")]
    [DefaultValue(true)]
    public bool AllowEditForFirstColumnOnly
    {
      get
      {
        return this.mAllowEditForFirstColumnOnly;
      }

      set
      {
        this.mAllowEditForFirstColumnOnly = value;
      }
    }

    /// <summary>
    /// Gets or sets whether to autoresize columns to fill the entire width.
    /// </summary>
    [Browsable(true)]
    [Description("Controls whether the columns fill the available width of the ListView.")]
    [DefaultValue(true)]
    public bool ColumnsAutoResize
    {
      get
      {
        return this.mColumnsAutoResize;
      }

      set
      {
        if(this.mColumnsAutoResize != value)
        {
          this.mColumnsAutoResize = value;

          // Only turning this on triggers a resize; turning it off leaves the current widths as
          // they are.
          if(this.mColumnsAutoResize)
          {
            this.AdjustColumns();
          }
        }
      }
    }

    /// <summary>
    /// Searches the collection of items for matches using the predicate.
    /// </summary>
    /// <param name="items">
    /// The collection of items to search.
    /// </param>
    /// <param name="match">
    /// A predicate that returns <c>true</c> when the specified item satisfies the specified criteria.
    /// </param>
    /// <returns>
    /// The collection of <see cref="ListViewDataItem"/> objects that match the specified criteria.
    /// </returns>
    public static IEnumerable<ListViewDataItem> FindAll(IEnumerable<ListViewDataItem> items, Predicate<ListViewDataItem> match)
    {
      // The filter is lazy, so match runs only as the result is enumerated.
      foreach(ListViewDataItem item in items)
      {
        if(match(item))
        {
          yield return item;
        }
      }
    }

    /// <summary>
    /// Prevents the control from drawing until <see cref="EndUpdate"/> is called.
    /// </summary>
    public new void BeginUpdate()
    {
      // Clears the element cache and the type-ahead state before suspending updates, so a later
      // search builds its pool from the new set of items.
      this.ClearCache();

      this.ResetKeystrokeMatches();
      base.BeginUpdate();
    }

    /// <summary>
    /// Returns an item at the specified window screen coordinates.
    /// </summary>
    /// <param name="x">
    /// The x-coordinate, in device units, relative to the control.
    /// </param>
    /// <param name="y">
    /// The y-coordinate, in device units, relative to the control.
    /// </param>
    /// <returns>
    /// A <see cref="ListViewDataItem"/> that represents the item that corresponds to the
    /// specified coordinates of the <see cref="ListView"/> control.
    /// </returns>
    public ListViewDataItem GetItemAt(int x, int y)
    {
      // Hit-tests the element tree. GetItemFrom returns the data item for a visual item or a
      // details cell, and null for anything else, such as headers or empty space.
      RadElement element = this.ElementTree.GetElementAtPoint(new Point(x, y));
      return GetItemFrom(element);
    }

    #endregion Public Members


    // -------------------------------------------------------------------
    // Protected Members

    #region Protected Members

    protected override void Dispose(bool disposing)
    {
      // Set before anything else, so a pending UpdateItemSize continuation that resumes during or
      // after disposal skips its work.
      this.mDisposeCalled = true;

      if(!this.IsDisposed)
      {
        if(disposing)
        {
          // Removes the same handlers the constructor added.
          this.mItemPool.Clear();

          this.ItemEditing -= this.ListView_ItemEditing;
          this.VisualItemFormatting -= this.ListView_VisualItemFormatting;
          this.VisualItemCreating -= this.ListView_VisualItemCreating;
          this.EditorInitialized -= this.ListView_EditorInitialized;
          this.CellCreating -= this.ListView_CellCreating;
          this.CurrentItemChanged -= this.ListViewCurrentItemChanged;

          this.Items.CollectionChanged -= this.ItemsCollectionChanged;
        }
      }

      base.Dispose(disposing);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);

      RadElement element = this.ElementTree.GetElementAtPoint(e.Location);

      // A drag can begin only from a left press on an item or a details cell. Any other press
      // clears the stored point, so OnMouseMove will not start a drag.
      if(e.Button == MouseButtons.Left && IsValidListItem(element))
      {
        this.mLastMouseDownLocation = new Point(e.X, e.Y);
      }
      else
      {
        this.mLastMouseDownLocation = null;
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      try
      {
        // The drag origin is cleared on every release, so each drag must begin with a new press.
        this.mLastMouseDownLocation = null;

        var item = this.GetItemAt(e.Location.X, e.Location.Y);

        // Clicking empty space clears the selection. The current item is cleared as well unless
        // AlwaysHaveCurrentItem is set.
        if(mClearSelectionOnEmptyAreaClick && item == null)
        {
          if(!this.mAlwaysHaveCurrentItem)
          {
            this.CurrentItem = null;
          }

          this.SelectedIndex = -1;
          this.SelectedItems.Clear();
        }

        // A right click on an unselected item selects it first, and the current modifier keys are
        // passed to the base selection routine.
        if((e.Button & MouseButtons.Right) != 0 && item != null && !this.SelectedItems.Contains(item))
        {
          this.ProcessSelection(item);
        }
      }
      catch(NullReferenceException)
      {
        ; // ignore
      }

      // The base handler runs after the custom handling, even when that handling threw a
      // NullReferenceException.
      base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);

      var item = this.GetItemAt(e.Location.X, e.Location.Y);

      if(e.Button == MouseButtons.Left && this.mLastMouseDownLocation != null && item != null)
      {
        var location = this.mLastMouseDownLocation.Value;

        // A drag begins once the pointer has moved past the helper's large threshold from the
        // press point. The item under the pointer is selected if needed, ItemsDragged is raised,
        // and the origin is cleared so the event fires only once per press.
        if(DragDropHelper.ShouldInitiateDragDrop(location, e.Location, large: true))
        {
          if(!item.Selected)
          {
            this.ProcessSelection(item);
          }

          if(this.ItemsDragged != null)
          {
            this.ItemsDragged(this, EventArgs.Empty);
          }

          this.mLastMouseDownLocation = null;
        }
      }
    }

    protected override void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
    {
      var header = sender as DetailListViewHeaderCellElement;

      if(header != null)
      {
        // Header cells use their own text as the tooltip.
        e.ToolTipText = header.Text;
      }

      base.OnToolTipTextNeeded(sender, e);
    }

    protected override RadListViewElement CreateListViewElement()
    {
      // Substitutes the element subclass, so icon views use the custom element and container.
      return new ListViewElementEx();
    }

    protected override bool IsInputChar(char charCode)
    {
      // Letters and digits are claimed as input characters, so they reach OnKeyPress for
      // type-ahead instead of being preprocessed by the form.
      if(char.IsLetterOrDigit(charCode))
      {
        return true;
      }

      return base.IsInputChar(charCode);
    }

    private void ResetKeystrokeMatches()
    {
      // Resets all type-ahead state: the typed buffer, the matching mode, the match pool and its
      // cycling index.
      this.mBuffer.Clear();
      this.mMatchEntireBuffer = false;
      this.mItemPool.Clear();
      this.mPoolIndex = -1;
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);

      if(this.Items.Count == 0)
      {
        return;
      }

      if(!char.IsControl(e.KeyChar))
      {
        var interval = DateTime.UtcNow - this.mLastStamp;

        // Keystrokes more than 500 ms apart normally start a new search. The exception is
        // repeating the same key while in first-letter mode: the pool is kept, so pressing b,
        // pausing and pressing b again moves to the next item that starts with b.
        if(interval.TotalMilliseconds > 500)
        {
          // Either clear what we have or do a new lookup with the last keystroke.
          if(this.mMatchEntireBuffer || this.mBuffer.Count <= 0 || this.mBuffer[this.mBuffer.Count - 1] != e.KeyChar)
          {
            this.ResetKeystrokeMatches();
          }
        }

        // If this keystroke differs from the last one then give up on the first letter match
        // and instead search for a match over the entire buffer.
        if(!this.mMatchEntireBuffer && this.mBuffer.Count > 0 && this.mBuffer[this.mBuffer.Count - 1] != e.KeyChar)
        {
          this.mMatchEntireBuffer = true;
        }

        this.mBuffer.Add(e.KeyChar);
        ListViewDataItem item = null;

        if(!this.mMatchEntireBuffer)
        {
          // Start by updating the match pool with a first character match...
          var match = e.KeyChar.ToString();

          // The pool is built on the first keystroke from items whose text starts with that
          // character, ignoring case in the current culture. Later presses of the same key cycle
          // through it with wrap-around; three matches give indexes 0, 1, 2, 0.
          if(this.mItemPool.Count == 0)
          {
            this.mItemPool.AddRange(FindAll(this.Items, n => StartsWith(n, match)));
            this.mPoolIndex = 0;
          }
          else
          {
            this.mPoolIndex = ((this.mPoolIndex + 1) % this.mItemPool.Count);
          }

          if(this.mItemPool.Count > 0)
          {
            item = this.mItemPool[this.mPoolIndex];
          }
        }
        else if(this.mItemPool.Count > 0)
        {
          // ...continue by filtering the original search matches using the entire buffer.
          var match = new string(this.mBuffer.ToArray());
          // Prefix mode only narrows the pool built from the first letter and never widens it.
          // Once nothing matches, later keys keep failing until a pause resets the buffer.
          this.mItemPool.RemoveAll(n => !StartsWith(n, match));
          item = this.mItemPool.FirstOrDefault();
        }

        if(item != null)
        {
          // The selection is replaced, not extended: the match is scrolled into view and selected
          // on its own.
          this.SelectedItems.Clear();

          if(item != null)
          {
            try
            {
              this.ListViewElement.EnsureItemVisible(item);
              this.Select(new[] { item });
            }
            catch(Exception)
            {
              ; // ignore
            }
          }
        }
        else if(!this.mBuffer.All(char.IsWhiteSpace))
        {
          System.Media.SystemSounds.Beep.Play();
        }
      }

      // The stamp is also updated for control characters, so they count as activity for the 500 ms
      // window.
      this.mLastStamp = DateTime.UtcNow;
    }



    #endregion Protected Members


    // -------------------------------------------------------------------
    // Private Members

    #region Private Members

    private static readonly string sThemeClassName;
    /// <summary>
    /// Bound in the static constructor; it stays null if the reflection lookup failed.
    /// </summary>
    private static readonly ProcessSelectionDelegate sProcessSelection;

    /// <summary>
    /// Padding in pixels, added to computed item heights, text widths and the space reserved beside
    /// the scroll bar.
    /// </summary>
    private const int Pad = 2;
    /// <summary>
    /// Point of the last left press on an item. Null means no drag can start.
    /// </summary>
    private Point? mLastMouseDownLocation = null;
    private ImageList mSmallImageList = null;
    private ImageList mLargeImageList = null;
    private bool mAlwaysHaveCurrentItem = false;
    private bool mMatchEntireBuffer = false;
    private bool mDisposeCalled;
    /// <summary>
    /// mDisposeCalled stops the deferred UpdateItemSize from working on a disposed control.
    /// mUpdateItemSizePending keeps at most one deferred call queued at a time.
    /// </summary>
    private bool mUpdateItemSizePending;

    private ViewMode mView = ViewMode.List;
    private bool mClearSelectionOnEmptyAreaClick = true;
    private bool mAllowEditForFirstColumnOnly = true;
    private bool mColumnsAutoResize = true;
    private DateTime mLastStamp = DateTime.UtcNow;
    /// <summary>
    /// Per-column width share and last seen width, used by automatic column sizing.
    /// </summary>
    private readonly ExtraPropertyCollection mProperties = new ExtraPropertyCollection();

    private static void ProcessSelection(BaseListViewElement list, ListViewDataItem item, Keys keys)
    {
      // Calls the base element's selection routine through the reflected delegate, passing true as
      // its final argument.
      ListView.sProcessSelection(list, item, keys, true);
    }

    private static bool IsValidListItem(RadElement element)
    {
      return element is BaseListViewVisualItem || element is DetailListViewDataCellElement;
    }

    private static ListViewDataItem GetItemFrom(RadElement element)
    {
      var visualItem = element as BaseListViewVisualItem;

      if(visualItem != null)
      {
        return visualItem.Data;
      }

      var cell = element as DetailListViewDataCellElement;

      if(cell != null)
      {
        // For a details cell, the data item is the row the cell belongs to.
        return cell.Row;
      }

      return null;
    }


    #region View Member

    private void UpdateListView()
    {
      // Drawing is suspended and the provider cache cleared so elements sized for the old mode are
      // not reused. The list element stays in update mode so the settings for the mode are applied
      // together.
      ControlExtensions.SuspendDrawing(this);

      this.ListViewElement.ViewElement.ViewElement.ElementProvider.ClearCache();
      this.ListViewElement.BeginUpdate();

      switch(this.mView)
      {
      case ViewMode.Details:
        // Details view uses small image list.
        base.ImageList = this.mSmallImageList;

        // The listview should draw rows as details.
        this.SetViewType(ListViewType.DetailsView);

        // In Details view, items are in vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // This allows changing the column width if desired.
        base.AllowArbitraryItemWidth = true;
        base.AllowArbitraryItemHeight = false;

        // Allow bands of color.
        this.ItemSpacing = -1;
        // SetItemSize runs with its default force, so ItemSize is reassigned even when the size
        // has not changed.
        this.SetItemSize();
        break;

      case ViewMode.LargeIcon:
        // Large Icon View uses large image list.
        base.ImageList = this.mLargeImageList;

        // Use icon-based arrangement.
        this.SetViewType(ListViewType.IconsView);

        // Use vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // Column width is the result of item size.
        base.AllowArbitraryItemWidth = false;
        base.AllowArbitraryItemHeight = false;

        // Space between items.
        this.ItemSpacing = 12;
        this.SetItemSize();
        break;

      case ViewMode.List:
        // List View uses small image list.
        base.ImageList = this.mSmallImageList;

        // Use icon-based arrangement.
        this.SetViewType(ListViewType.IconsView);

        // Use horizontal orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Horizontal;

        // Column width is result of arrangement.
        base.AllowArbitraryItemWidth = true;
        base.AllowArbitraryItemHeight = false;

        // No spacing between items.
        this.ItemSpacing = 0;
        this.SetItemSize();
        break;

      case ViewMode.SmallIcon:
        // Small Icon View uses small image list.
        base.ImageList = this.mSmallImageList;

        // Use icon-based arrangement.
        this.SetViewType(ListViewType.IconsView);

        // Use vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // Column width is the result of item size.
        base.AllowArbitraryItemWidth = false;
        base.AllowArbitraryItemHeight = false;

        // Space between items.
        this.ItemSpacing = 6;
        this.SetItemSize();
        break;

      case ViewMode.Tile:
        // Tile View uses large image list.
        base.ImageList = this.mLargeImageList;

        // Use icon-based arrangement.
        this.SetViewType(ListViewType.IconsView);

        // Use vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // Column width is the result of item size.
        base.AllowArbitraryItemWidth = false;
        base.AllowArbitraryItemHeight = false;

        // Space between items.
        this.ItemSpacing = 4;
        this.SetItemSize();
        break;

      case ViewMode.SmallList:
        // Small List View uses small image list.
        base.ImageList = this.mSmallImageList;

        // Use list-based arrangement.
        this.SetViewType(ListViewType.ListView);

        // Use vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // Column width is the result of item size.
        base.AllowArbitraryItemWidth = false;
        base.AllowArbitraryItemHeight = false;

        // No space between items.
        this.ItemSpacing = 0;
        this.SetItemSize();
        break;

      case ViewMode.LargeList:
        // Large List View uses large image list.
        base.ImageList = this.mLargeImageList;

        // Use list-based arrangement.
        this.SetViewType(ListViewType.ListView);

        // Use vertical orientation.
        this.ListViewElement.ViewElement.Orientation = Orientation.Vertical;

        // Column width is the result of item size.
        base.AllowArbitraryItemWidth = false;
        base.AllowArbitraryItemHeight = false;

        // No space between items.
        this.ItemSpacing = 0;
        this.SetItemSize();
        break;
      }

      this.ListViewElement.EndUpdate();
      // After the batch ends, the visual items are synchronized again so each one picks up the new
      // image list, spacing and size.
      this.ListViewElement.SynchronizeVisualItems();

      ControlExtensions.ResumeDrawing(this);
    }

    public bool ClearCache()
    {
      // Returns false instead of throwing when clearing the cache or resetting the element fails;
      // BeginUpdate ignores the result.
      var rc = true;

      try
      {
        this.ListViewElement.ViewElement.ViewElement.ElementProvider.ClearCache();
        this.ListViewElement.Update(RadListViewElement.UpdateModes.Reset);
      }
      catch(Exception)
      {
        rc = false;
      }

      return rc;
    }

    /// <summary>
    /// Type-ahead state: the index used to cycle through the pool, the typed characters, and the
    /// items that matched the first character.
    /// </summary>
    private int mPoolIndex = -1;
    private readonly List<char> mBuffer = new List<char>();
    private readonly List<ListViewDataItem> mItemPool = new List<ListViewDataItem>();

    private async void UpdateItemSize()
    {
      // Allow other events to be processed before calculating size.
      await Task.Yield();
      // Task.Yield resumes on the UI synchronization context once pending messages have run. The
      // pending flag is cleared first so a later formatting event can queue another call, and the
      // size is not forced, so ItemSize is assigned only when it differs.
      this.mUpdateItemSizePending = false;

      if(!this.IsDisposed && !this.mDisposeCalled)
      {
        try
        {
          this.SetItemSize(force: false);
        }
        catch(Exception)
        {
          ; // ignore
        }
      }
    }

    private Size GetImageSize(ImageList imageList)
    {
      // Starts from the image list size and grows to fit the largest image set directly on any
      // item. For example, a 16x16 list and one item image of 24x20 give 24x20.
      var size = ControlExtensions.GetImageSize(imageList);

      foreach(var item in this.Items)
      {
        if(item.Image != null)
        {
          var imageSize = item.Image.Size;
          size.Width = Math.Max(imageSize.Width, size.Width);
          size.Height = Math.Max(imageSize.Height, size.Height);
        }
      }

      return size;
    }

    private Size GetItemSize()
    {
      // A width of 0 leaves the width to the layout. For example, in Details and List, a font
      // height of 13 with 16-pixel images gives a height of max(13, 16) + 2 = 18.
      var size = Size.Empty;

      switch(this.mView)
      {
      case ViewMode.Details:
        {
          var imageSize = this.GetImageSize(this.mSmallImageList);
          size = new Size(0, Math.Max(ControlExtensions.GetFontHeight(this), imageSize.Height) + ListView.Pad);
        }
        break;

      case ViewMode.LargeIcon:
        {
          var imageSize = this.GetImageSize(this.mLargeImageList);
          // The image sits above the text, so the width is the wider of image and longest text,
          // and the height stacks the image and one text line.
          size = new Size(
            Math.Max(imageSize.Width, GetMaxTextWidth(this)) + ListView.Pad,
            imageSize.Height + ControlExtensions.GetFontHeight(this) + ListView.Pad
          );
        }
        break;

      case ViewMode.List:
        {
          var imageSize = this.GetImageSize(this.mSmallImageList);
          size = new Size(0, Math.Max(ControlExtensions.GetFontHeight(this), imageSize.Height) + ListView.Pad);
        }
        break;

      case ViewMode.SmallIcon:
        {
          var imageSize = this.GetImageSize(this.mSmallImageList);
          // The image sits beside the text, so the widths add.
          size = new Size(
            imageSize.Width + GetMaxTextWidth(this) + ListView.Pad,
            Math.Max(ControlExtensions.GetFontHeight(this), imageSize.Height) + ListView.Pad
          );
        }
        break;

      case ViewMode.Tile:
        {
          var imageSize = this.GetImageSize(this.mLargeImageList);
          // The text width gets 10% extra, rounded up, and the height allows two text lines for
          // the two rows of TileVisualItem. For example, a text width of 100 and a 48-pixel image
          // give 48 + 110 + 2 = 160.
          size = new Size(
            imageSize.Width + (int)Math.Ceiling(GetMaxTextWidth(this) * 1.1) + ListView.Pad,
            Math.Max(ControlExtensions.GetFontHeight(this) * 2, imageSize.Height) + ListView.Pad
          );
        }
        break;

      case ViewMode.SmallList:
        {
          var imageSize = this.GetImageSize(this.mSmallImageList);
          // List modes use a fixed width of 200 and a height of at least MinimumWidth. For
          // example, 16-pixel images give max(20, 18) = 20.
          size = new Size(200, Math.Max(ListView.MinimumWidth, imageSize.Height + ListView.Pad));
        }
        break;

      case ViewMode.LargeList:
        {
          var imageSize = this.GetImageSize(this.mLargeImageList);
          size = new Size(200, Math.Max(ListView.MinimumWidth, imageSize.Height + ListView.Pad));
        }
        break;
      }

      return size;
    }

    private void SetItemSize(bool force = true)
    {
      var oldSize = this.ItemSize;
      var newSize = this.GetItemSize();

      // Without force, ItemSize is assigned only when the new size differs from the old one.
      if(force || !oldSize.Equals(newSize))
      {
        this.ItemSize = newSize;
      }
    }

    private void SetViewType(ListViewType type)
    {
      // When the requested type equals the current one, the view is first switched to DetailsView,
      // so setting the requested type is always a real change of type.
      if(base.ViewType == ListViewType.IconsView && type == ListViewType.IconsView)
      {
        base.ViewType = ListViewType.DetailsView;
      }

      if(base.ViewType == ListViewType.ListView && type == ListViewType.ListView)
      {
        base.ViewType = ListViewType.DetailsView;
      }

      base.ViewType = type;
    }

    #endregion View Member


    #region Event Handlers

    private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      this.ValidateFocusedItem();
    }

    private void ListViewCurrentItemChanged(object sender, ListViewItemEventArgs e)
    {
      this.ValidateFocusedItem();
    }

    private void ListView_ItemEditing(object sender, ListViewItemEditingEventArgs e)
    {
      if(this.CurrentColumn != null)
      {
        // With AllowEditForFirstColumnOnly set, editing is cancelled for every column after the
        // first. With no current column, editing is allowed.
        e.Cancel = this.mAllowEditForFirstColumnOnly && this.Columns.IndexOf(this.CurrentColumn) > 0;
      }
    }

    private void ListView_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
    {
      e.VisualItem.AutoToolTip = true;

      switch(this.mView)
      {
      case Cognex.InSight.Controls.UI.ViewMode.Details:
        e.VisualItem.TextImageRelation = TextImageRelation.ImageBeforeText;
        break;

      case Cognex.InSight.Controls.UI.ViewMode.LargeIcon:
        e.VisualItem.TextImageRelation = TextImageRelation.ImageAboveText;
        break;

      case Cognex.InSight.Controls.UI.ViewMode.List:
        e.VisualItem.TextImageRelation = TextImageRelation.ImageBeforeText;
        e.VisualItem.TextWrap = false;
        e.VisualItem.AutoEllipsis = true;
        break;

      case Cognex.InSight.Controls.UI.ViewMode.SmallIcon:
        e.VisualItem.TextImageRelation = TextImageRelation.ImageBeforeText;
        break;

      case Cognex.InSight.Controls.UI.ViewMode.Tile:
        e.VisualItem.TextImageRelation = TextImageRelation.ImageBeforeText;
        break;
      }

      if(!this.mUpdateItemSizePending)
      {
        // When changing from one ViewMode to another a call to update the item size
        // at that time will not work because most of the elements are not available yet.
        // So we'll use a SynchronizationContext to schedule a delegate as a one shot that
        // will calculate the size after the changes happen and no further ViewMode switches
        //  occur.
        this.mUpdateItemSizePending = true;
        this.UpdateItemSize();
      }
    }

    private void ListView_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
    {
      // Tile mode uses a custom visual item that shows the image, the first column text and the
      // second column text.
      if(this.mView == Cognex.InSight.Controls.UI.ViewMode.Tile)
      {
        e.VisualItem = new TileVisualItem();
      }
    }

    private void ListView_EditorInitialized(object sender, ListViewItemEditorInitializedEventArgs e)
    {
      var editor = e.Editor as ListViewTextBoxEditor;

      if(editor != null)
      {
        var element = editor.EditorElement as BaseTextBoxEditorElement;

        if(element != null)
        {
          element.Padding = new Padding(0);
          element.MinSize = new Size(0, 23);
          element.Fill.BackColor = Color.White;
          element.TextBoxItem.HostedControl.MinimumSize = new Size(width: 0, height: 14);
        }
      }
    }

    private void ListView_CellCreating(object sender, ListViewCellElementCreatingEventArgs e)
    {
      if(e.CellElement is DetailListViewDataCellElement)
      {
        // Each details data cell is replaced with the subclass that calls OnColumnWidthChanged
        // whenever its column's Width changes, for example when the user drags a divider.
        e.CellElement = new DetailListViewDataCellElementEx(e, this.OnColumnWidthChanged);
      }
    }

    #endregion Event Handlers


    #region Autosize

    private void ValidateFocusedItem()
    {
      // Only fills in a missing current item; it never replaces an existing one.
      if(this.mAlwaysHaveCurrentItem && this.CurrentItem == null && this.Items.Count > 0)
      {
        this.CurrentItem = this.Items[0];
      }
    }

    private static int GetMaxTextWidth(RadListView list)
    {
      // Falls back to the theme's default font, then to the system default font.
      var font = list.Font;

      if(font == null)
      {
        var theme = ThemeManager.CurrentTheme;

        if(theme != null)
        {
          font = theme.DefaultFont;
        }
      }

      if(font == null)
      {
        font = SystemFonts.DefaultFont;
      }

      int width = 0;

      foreach(var item in list.Items)
      {
        width = Math.Max(width, TextRenderer.MeasureText(item.Text, font).Width);
      }

      // With no items, or only empty texts, 64 is used. The result adds 3 x Pad, so a longest text
      // of 80 gives 86.
      if(width == 0)
      {
        width = 64;
      }

      return width + ListView.Pad * 3;
    }

    private static bool StartsWith(ListViewDataItem item, string text)
    {
      // Null text counts as an empty string, which matches only an empty prefix.
      return (item.Text ?? "").StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>
    /// Guards AdjustColumns against reentry while it sets widths, because each width change reports
    /// back through OnColumnWidthChanged.
    /// </summary>
    private bool adjustingColumns = false;
    /// <summary>
    /// Width shared by AdjustColumns and CalculatePercentage; the stored percentages are relative
    /// to it.
    /// </summary>
    private float availableWidth;

    private void ProcessSelection(ListViewDataItem item)
    {
      if(this.ListViewElement == null)
      {
        return;
      }

      if(this.ListViewElement.ViewElement == null)
      {
        return;
      }

      ProcessSelection(this.ListViewElement.ViewElement, item, ModifierKeys);
    }

    public void AutoSizeColumns()
    {
      this.AdjustColumns();
    }

    private bool ColumnsExist()
    {
      // Columns are sized only once the window handle exists and the element is in details view.
      if(!this.IsHandleCreated)
      {
        return false;
      }

      if(this.ListViewElement.ViewType != ListViewType.DetailsView)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Counts completed AdjustColumns runs. OnMouseDoubleClick compares it to tell whether setting
    /// a width has already caused an adjustment.
    /// </summary>
    private ulong adjustColumnsCalls = 0;

    /// <summary>
    /// Spreads the control width over the visible columns, after taking off the vertical scroll bar
    /// width and Pad when the bar is visible. A locked column keeps its width and is removed from
    /// the share. Every other column gets its stored percentage of the full width, or an equal
    /// share when that percentage is 0, capped at what is left and never below MinimumWidth.
    /// </summary>
    private void AdjustColumns(ListViewDetailColumn locked = null)
    {
      if(adjustingColumns)
      {
        return;
      }

      this.adjustingColumns = true;
      base.BeginUpdate();

      this.availableWidth = this.Width;

      if(this.ListViewElement.ViewElement.VScrollBar.Visibility == ElementVisibility.Visible)
      {
        this.availableWidth -= this.ListViewElement.ViewElement.VScrollBar.Size.Width + ListView.Pad;
      }

      var columns = this.Columns.Where(c => c.Visible).ToArray();

      float availableWidthForUnlockedColumns = this.availableWidth;
      float numberOfUnlockedColumns = columns.Length;

      if(locked != null && locked.Visible)
      {
        availableWidthForUnlockedColumns -= locked.Width;
        --numberOfUnlockedColumns;
      }

      if(numberOfUnlockedColumns > 0)
      {
        // For example, with 400 available and three unlocked columns at percentages 0.5, 0 and 0,
        // the first gets 200, the second gets the equal share of 133.3, and the third gets only
        // the 66.7 that remains.
        var numBiasedWidth   = availableWidthForUnlockedColumns / numberOfUnlockedColumns;
        var numNextAvailable = 0f;
        var numAvail         = availableWidthForUnlockedColumns;
        var numAssignable    = 0f;

        foreach(var column in columns)
        {
          if(column == locked)
          {
            continue;
          }

          numNextAvailable = this.availableWidth * this.mProperties[column].Percentage;

          if(numNextAvailable == 0)
          {
            numNextAvailable = numBiasedWidth;
          }

          numAssignable = Math.Min(numAvail, numNextAvailable);

          try
          {
            column.Width = Math.Max(ListView.MinimumWidth, numAssignable);
          }
          catch(NullReferenceException)
          {
            ; // ignore
          }

          numAvail -= numAssignable;
        }

        // Was some available width yet to be assigned for whatever reason?
        if(numAvail > 0.01)
        {
          // Stretch a column to take up this remaining space.
          for(int i = columns.Length - 1; i > -1; --i)
          {
            if(columns[i] != locked)
            {
              try
              {
                columns[i].Width += numAvail;
              }
              catch(NullReferenceException)
              {
                ; // ignore
              }

              i = -1; // Don't add more than once.
            }
          }
        }
      }

      // The guard is cleared only after EndUpdate, so width notifications raised while the update
      // ends are still ignored.
      this.EndUpdate();
      this.adjustingColumns = false;
      ++(this.adjustColumnsCalls);
    }

    private const int MinimumWidth = 20;
    private const int MeasurePadding = 4;

    /// <summary>
    /// Returns the widest of the header text and every cell text in the column, each plus
    /// MeasurePadding, and never less than MinimumWidth. In the first column the item image width
    /// is added. For example, a header of 50, a longest cell of 90 and a 16-pixel image give
    /// max(20, 54, 94 + 20) = 114.
    /// </summary>
    private int GetPreferredWidth(ListViewDetailColumn column)
    {
      var result = ListView.MinimumWidth;

      try
      {
        result = Math.Max(
          result,
          TextRenderer.MeasureText(column.HeaderText, this.Font).Width + ListView.MeasurePadding
        );

        bool isFirst = IsFirstColumn(column);

        foreach(var item in this.Items)
        {
          int imageWidth = 0;
          int textWidth  = 0;
          object text    = item[column];

          if(text != null)
          {
            try
            {  
               textWidth = TextRenderer.MeasureText(
                text.ToString(),
                this.Font
              ).Width +ListView.MeasurePadding;
            }
            catch
            {
              textWidth = 0;
            }
          }

          if(isFirst && item.Image != null)
          {
            try
            {
              imageWidth = item.Image.Width + ListView.MeasurePadding;
            }
            catch
            {
              imageWidth = 0;
            }
          }

          result = Math.Max(result, textWidth + imageWidth);
        }
      }
      catch(NullReferenceException)
      {
        ; // ignore
      }

      return result;
    }

    private bool IsFirstColumn(ListViewDetailColumn column)
    {
      bool result = false;

      if(column == null)
      {
        return result;
      }

      try
      {
        // Any failure in IndexOf counts as not first.
        result = this.Columns.IndexOf(column) == 0;
      }
      catch
      {
        result = false;
      }

      return result;
    }

    private void CalculatePercentage()
    {
      var columns = this.Columns.Where(c => c.Visible).ToArray();

      foreach(var column in columns)
      {
        // Stores each visible column's share of availableWidth; for example, 120 of 400 gives 0.3.
        // AdjustColumns reapplies these shares when the control is resized.
        this.mProperties[column].Percentage = column.Width / this.availableWidth;
      }
    }

    /// <summary>
    /// Runs only in details view with auto-resize on and, when a column is given, only if it is
    /// visible. That column is locked at its new width while the others share the rest, and then
    /// the percentages are recorded.
    /// </summary>
    private void AdjustAndCalculate(ListViewDetailColumn column)
    {
      if(!this.ColumnsExist())
      {
        return;
      }

      if(column != null && !column.Visible)
      {
        return;
      }

      if(!this.mColumnsAutoResize)
      {
        return;
      }

      this.AdjustColumns(column);
      this.CalculatePercentage();
    }

    #endregion Autosize


    #region Autosize events

    private static bool IsNearDivider(DetailListViewHeaderCellElement header, Point point)
    {
      // A point within 10 pixels of either edge of the header cell counts as being on a divider.
      const int Threshold = 10;

      return
        Math.Abs(header.ControlBoundingRectangle.Right - point.X) < Threshold ||
        Math.Abs(header.ControlBoundingRectangle.Left - point.X) < Threshold;
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      base.OnMouseDoubleClick(e);

      if(!this.mColumnsAutoResize)
      {
        return;
      }

      // Double-clicking a header divider fits that column to its content. The other columns are
      // then refit around it, unless setting the width already triggered an adjustment, which
      // shows as a change in the call counter.
      var header = this.ElementTree.GetElementAtPoint(e.Location) as DetailListViewHeaderCellElement;

      if(header != null && IsNearDivider(header, e.Location))
      {
        var column = header.Data;

        if(!column.Visible)
        {
          return;
        }

        var count = this.adjustColumnsCalls;
        var adjust = false;

        try
        {
          var newWidth = Math.Max(ListView.MinimumWidth, GetPreferredWidth(column));

          if(column.Width != newWidth)
          {
            column.Width = newWidth;
            adjust = true;
          }
        }
        catch(NullReferenceException)
        {
          adjust = false;
        }

        if(adjust && count == this.adjustColumnsCalls)
        {
          if(!this.adjustingColumns)
          {
            this.AdjustAndCalculate(column);
          }
        }
      }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);

      if(!this.ColumnsExist())
      {
        return;
      }

      if(!this.mColumnsAutoResize)
      {
        return;
      }

      // A resize reapplies the stored percentages without locking any column and without
      // recomputing them.
      this.AdjustColumns();
    }

    private void OnColumnWidthChanged(ListViewDetailColumn column)
    {
      if(adjustingColumns)
      {
        return;
      }

      // An entry is created on first access with Width -1, so the first notification for a column
      // always counts as a change. Changes made inside AdjustColumns return early and are not
      // recorded, so Width holds the last width seen outside an adjustment.
      var extra = this.mProperties[column];
      var oldWidth = extra.Width;
      var newWidth = column.Width;

      if(newWidth != oldWidth)
      {
        this.AdjustAndCalculate(column);
      }

      extra.Width = newWidth;
    }

    #endregion Autosize events


    /// <summary>
    /// Tile visual item with an image docked on the left and two stacked text lines on the right.
    /// The base Text and Image are blanked, so only these child elements draw the content.
    /// </summary>
    class TileVisualItem : SimpleListViewVisualItem
    {
      private LightVisualElement imageElement;
      private LightVisualElement contentElement;
      private LightVisualElement descriptionElement;
      private DockLayoutPanel dockLayout;
      private StackLayoutPanel stackLayout;

      public TileVisualItem()
        : base()
      {
        this.TextWrap = false;
      }

      protected override void CreateChildElements()
      {
        base.CreateChildElements();

        dockLayout = new DockLayoutPanel();
        dockLayout.StretchHorizontally = false;
        dockLayout.ShouldHandleMouseInput = false;

        imageElement = new LightVisualElement();
        imageElement.ShouldHandleMouseInput = false;

        dockLayout.Children.Add(imageElement);

        stackLayout = new StackLayoutPanel();
        stackLayout.Orientation = Orientation.Vertical;
        stackLayout.EqualChildrenHeight = true;
        stackLayout.CanFocus = false;
        stackLayout.ShouldHandleMouseInput = false;

        dockLayout.Children.Add(stackLayout);

        DockLayoutPanel.SetDock(imageElement, Telerik.WinControls.Layouts.Dock.Left);
        DockLayoutPanel.SetDock(stackLayout, Telerik.WinControls.Layouts.Dock.Right);

        contentElement = new LightVisualElement();
        contentElement.StretchHorizontally = true;
        stackLayout.Children.Add(contentElement);
        contentElement.ShouldHandleMouseInput = false;
        contentElement.StretchHorizontally = false;
        contentElement.TextAlignment = ContentAlignment.MiddleLeft;

        descriptionElement = new LightVisualElement();
        descriptionElement.StretchHorizontally = true;
        descriptionElement.ShouldHandleMouseInput = false;
        descriptionElement.TextAlignment = ContentAlignment.MiddleLeft;
        // The description is drawn in a much lighter shade of the default fore color.
        descriptionElement.ForeColor = ControlPaint.LightLight(descriptionElement.ForeColor);

        stackLayout.Children.Add(descriptionElement);

        this.Children.Add(dockLayout);
      }

      protected override void SynchronizeProperties()
      {
        base.SynchronizeProperties();

        this.Text = "";
        this.Image = null;

        var imageList = ((RadControl)this.Data.ListView).ImageList;

        // The image is taken from the control's ImageList by index, and a negative or out-of-range
        // index shows no image. In Tile mode UpdateListView has set that list to the large image
        // list.
        if(imageList != null && 0 <= this.Data.ImageIndex && this.Data.ImageIndex < imageList.Images.Count)
        {
          imageElement.Image = imageList.Images[this.Data.ImageIndex];
        }
        else
        {
          imageElement.Image = null;
        }

        // The first column value becomes the title and the tooltip. The second column value
        // becomes the description when a second column exists.
        var text = Convert.ToString(this.Data[0]);

        contentElement.Text = text;
        this.ToolTipText = text;

        if(this.Data.ListView.Columns.Count > 1)
        {
          descriptionElement.Text = Convert.ToString(this.Data[1]);
        }
        else
        {
          descriptionElement.Text = "";
        }
      }

      protected override Type ThemeEffectiveType
      {
        get
        {
          return typeof(SimpleListViewVisualItem);
        }
      }
    }

    /// <summary>
    /// Matches the reflected base ProcessSelection, with the element as an explicit first
    /// parameter, as an open instance delegate needs.
    /// </summary>
    private delegate void ProcessSelectionDelegate(
      BaseListViewElement list, ListViewDataItem item, Keys modifierKeys, bool value
    );

    #endregion Private Members
  }
}
