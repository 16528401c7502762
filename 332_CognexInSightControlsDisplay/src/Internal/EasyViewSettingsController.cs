/*
 * Builds and edits the list of easy view items shown for a connected InSight sensor.
 * SymbolicTagSelectableItem turns symbolic tags into checkable rows for a selection dialog.
 * EasyViewSettingsController moves items between the sensor's document service and an
 * IEasyViewSetup view, and handles add, remove, clear, label and move commands. LoadEasyView
 * stores a text snapshot of the items it reads. SaveEasyView compares the view's items against
 * that snapshot and writes only when they differ, so LoadEasyView should run first. The static
 * Compare, BinarySearch and Diff helpers merge item lists by row and column.
 */
using System.Windows.Forms;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// One checkable row in the easy view selection dialog, pairing a symbolic tag with display
  /// fields derived from its cell.
  /// </summary>
  public class SymbolicTagSelectableItem
  {
    public string GroupName { get; set; }

    public string Name { get; set; }

    public string DataType { get; set; }

    public bool IsSelected { get; set; }

    public SolmetorSymbolicTag Tag { get; set; }

    /// <summary>
    /// Returns an empty array when any argument is null; otherwise it enumerates the tags through
    /// the helper's generic enumerator.
    /// </summary>
    public static IEnumerable<SymbolicTagSelectableItem> CreateCollection( SolmetorSymbolicTagCollection tags, SolmetorResultSet results, Predicate<SolmetorCellLocation> isSelected  )
    {
      return ( tags == null || results == null || isSelected == null )
        ? new SymbolicTagSelectableItem[ 0 ] :
        CreateCollection( SolmetorEasyViewHelper.GetGenericEnumerator( tags ), results.Cells, results.CellTags, isSelected );
    }

    public static IEnumerable<SymbolicTagSelectableItem> CreateCollection( IEnumerable<SolmetorSymbolicTag> tags, SolmetorResultSet results, Predicate<SolmetorCellLocation> isSelected )
    {
      return ( tags == null || results == null || isSelected == null )
        ? new SymbolicTagSelectableItem[ 0 ] :
        CreateCollection( tags, results.Cells, results.CellTags, isSelected );
    }

    /// <summary>
    /// Runs lazily through yield, so cells are looked up only as the caller enumerates. The group
    /// name is the text before the first dot: "Job.Pass" gives "Job", and a name with no dot is its
    /// own group. A null tag name gives an empty group while Name stays null.
    /// </summary>
    private static IEnumerable<SymbolicTagSelectableItem> CreateCollection( IEnumerable<SolmetorSymbolicTag> tags, Cognex.InSight.Cell.SolmetorCellCollection cells, SolmetorCellTagCollection cellTags, Predicate<SolmetorCellLocation> isSelected )
    {
      foreach ( var tag in tags )
      {
        var groupName = tag.Name ?? string.Empty;

        // index of the first . in the name, if there is one, otherwise -1
        var indexOf = groupName.IndexOf( '.' );
        if ( indexOf > -1 )
          groupName = groupName.Substring( 0, indexOf );

        var location = tag.Location;
        var cellProperties = cells[ location ];
        var cellTagData = cellTags[ location ];
        yield return new SymbolicTagSelectableItem
        {
          DataType = SolmetorEasyViewHelper.GetStatusDataType( cellProperties, cellTagData ),
          GroupName = groupName,
          Name = tag.Name,
          IsSelected = isSelected( location ),
          Tag = tag
        };
      }
    }
  }

  /// <summary>
  /// Runs the easy view setup commands against an IEasyViewSetup view and keeps the snapshot that
  /// decides whether a save is needed.
  /// </summary>
  public class EasyViewSettingsController
  {
    private readonly IEasyViewSetup mView;

    public static string ReadOnly { get { return InSightDisplay.ReadOnly; } }
    public static string ReadWrite { get { return InSightDisplay.ReadWrite; } }

    /// <summary>
    /// True only for text equal to the ReadOnly string; any other text gives false, and null text
    /// throws because Equals is called on it.
    /// </summary>
    public static bool GetBool( string text )
    {
      return text.Equals( ReadOnly );
    }

    public static string GetText( bool readOnly )
    {
      return readOnly ? ReadOnly : ReadWrite;
    }

    private static bool EasyViewItemEqual( SolmetorEasyViewItem value1, SolmetorEasyViewItem value2 )
    {
      if ( value1.Caption.Equals( value2.Caption ) )
      {
        return value1.Editable.Equals( value2.Editable );
      }
      return false;
    }

    /// <summary>
    /// Shows a question box with no owner window and reports whether the chosen button matches
    /// accept.
    /// </summary>
    private static bool Confirm( string message, string caption, MessageBoxButtons buttons, DialogResult accept )
    {
      var result = SolmetorMessageBox.Show( null, message, caption, buttons, MessageBoxIcon.Question );
      return result == accept;
    }

    /// <summary>
    /// Orders items by row, then by column: (2,5) sorts before (3,0), and (2,1) before (2,4).
    /// </summary>
    public static int Compare( SolmetorEasyViewItem value1, SolmetorEasyViewItem value2 )
    {
      var r1 = value1.Location;
      var r2 = value2.Location;

      //  compare rows first
      int compare = r1.Row.CompareTo( r2.Row );

      //  if rows are the same then compare columns
      if ( compare == 0 )
      {
        compare = r1.Column.CompareTo( r2.Column );
      }

      return compare;
    }

    /// <summary>
    /// The list must already be sorted with Compare. A match returns its index; otherwise it
    /// returns the bitwise complement of the insertion point. Example: for [(1,0),(2,0)] and item
    /// (1,5), mid 0 compares lower so left becomes 1; mid 1 compares higher so right becomes 0; the
    /// result is ~1, which is -2.
    /// </summary>
    public static int BinarySearch( List<SolmetorEasyViewItem> list, SolmetorEasyViewItem item )
    {
      int left = 0;
      int right = list.Count - 1;

      while ( left <= right )
      {
        int mid = ( left + right ) >> 1;
        SolmetorEasyViewItem midValue = list[ mid ];
        int result = EasyViewSettingsController.Compare( midValue, item );
        if ( result == 0 )
          return mid;
        if ( result < 0 )
          left = mid + 1;
        else
          right = mid - 1;
      }
      return ~left;
    }
    /// <summary>
    /// Merges current items with desired items. Current items with no desired match are dropped.
    /// Matched desired items are removed so they are not added twice. Desired items left over are
    /// appended. Labels in current are always kept. Returns true if anything was dropped or
    /// appended. Two empty inputs give false and an empty list.
    /// </summary>
    public static bool Diff( IEnumerable<SolmetorEasyViewItem> current, IEnumerable<SolmetorEasyViewItem> desired, out IEnumerable<SolmetorEasyViewItem> diffResult )
    {
      bool result = false;
      var desiredItems = new List<SolmetorEasyViewItem>( desired ?? new SolmetorEasyViewItem[ 0 ] );
      var currentItems = new List<SolmetorEasyViewItem>( current ?? new SolmetorEasyViewItem[ 0 ] );

      //  if there aren't any current items then all items in the
      //  desired collection are different
      if ( currentItems.Count == 0 && desiredItems.Count > 0 )
      {
        diffResult = desiredItems; //  the result is a copy of the desired items
        return true;
      }

      //  sort the desired items so we can easily remove duplicates from
      //  the current item list, while keeping track of which desired items
      //  there are no corresponding current items
      desiredItems.Sort( ( a, b ) => EasyViewSettingsController.Compare( a, b ) );

      // Walks backwards so RemoveAt does not shift items that have not been visited yet.
      for ( int i = currentItems.Count - 1; i > -1; i-- )
      {
        var item = currentItems[ i ];

        if ( item.ItemType == SolmetorEasyViewItemType.Label )
        {
          //  labels don't have a row/column to match with desired items yet
          //  since desired items are currently only cells
          continue;
        }

        // The search relies on the Sort above; a negative index means no desired item has this row
        // and column.
        var index = EasyViewSettingsController.BinarySearch( desiredItems, item );
        if ( index < 0 )
        {
          result = true;
          currentItems.RemoveAt( i );
        }
        else
        {
          desiredItems.RemoveAt( index );
        }
      }

      result |= ( desiredItems.Count > 0 );
      if ( result )
      {
        currentItems.AddRange( desiredItems );
      }

      diffResult = currentItems;
      return result;
    }

    /// <summary>
    /// Comma-joined item properties from the last load or successful save; starts empty, so any
    /// non-empty list counts as changed before a load.
    /// </summary>
    private List<string> mEasyViewSnapshot = new List<string>();

    public EasyViewSettingsController( IEasyViewSetup view )
    {
      mView = view;
    }

    /// <summary>
    /// Reuses one array for every item, which is safe only because string.Join builds each line
    /// before the next item overwrites the array.
    /// </summary>
    private static IEnumerable<string> CreateEasyViewSnapshot(List<SolmetorEasyViewItem> items)
    {
      var properties = new object[ 7 ];

      foreach ( var item in items )
      {
        int index = 0;
        properties[ index++ ] = item.Caption;
        properties[ index++ ] = item.DataType;
        properties[ index++ ] = item.Editable;
        properties[ index++ ] = item.ItemType;
        properties[ index++ ] = item.Location;
        properties[ index++ ] = item.Name;
        properties[ index++ ] = item.ReadOnly;

        yield return string.Join( ",", properties );
      }    
    }

    /// <summary>
    /// Order-sensitive: moving an item counts as a change even when the set of items is the same.
    /// </summary>
    private static bool DidEasyViewChange(IList<string> a, IList<string> b)
    {
      if (a.Count != b.Count)
        return true;

      for ( int i = 0; i < a.Count; i++ )
      {
        if ( !string.Equals( a[ i ], b[ i ] ) )
          return true;
      }

      return false;
    }

    public void LoadEasyView()
    {
      var items = RetrieveEasyViewItems();

      mEasyViewSnapshot = CreateEasyViewSnapshot(items).ToList();

      mView.InitializeItems( items );
    }

    public void SaveEasyView()
    {
      // Without a display or a connected sensor there is nowhere to write, so the save is skipped
      // and the snapshot is left unchanged.
      if ( mView.Display == null || mView.InSight == null ||
        mView.InSight.State == SolmetorInSightState.Disconnected )
      {
        return;
      }

      var items = new List<SolmetorEasyViewItem>( mView.Items );
      var snapshot = CreateEasyViewSnapshot( items ).ToList();

      if ( DidEasyViewChange( snapshot, mEasyViewSnapshot ) == false )
        return;

      var documentSvc = (ITelvarenUIDocumentService)mView.InSight.GetInternalIsp().GetService( typeof( ITelvarenUIDocumentService ) );
      var properties = SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements( items );

      TelvarenEasyViewMethods.SetEasyViewItems( documentSvc, properties );

      // The snapshot moves forward only after the write, so an unchanged list is not written
      // again.
      mEasyViewSnapshot = snapshot;
    }

    /// <summary>
    /// Create a new easy view item given the symbolic tag provided.
    /// </summary>
    /// <param name="map">The symbolic tag of the cell to expose.</param>
    private SolmetorEasyViewItem CreateEasyViewItem( SolmetorSymbolicTag map )
    {
      // The editability check reads the cell's own IsEditCell flag. The resulting item uses the
      // tag name as both its caption and its name, and marks the item read-only exactly when it is
      // not editable.
      var celldata = mView.Display.ResultsInternal.Cells[ map.Location ];
      var isEditable = SolmetorEasyViewHelper.VerifyItemEditable( celldata, celldata.IsEditCell );

      return new SolmetorEasyViewItem
      (
        map.Name,
        map.Name,
        SolmetorEasyViewHelper.GetStatusDataType( map, mView.Display.ResultsInternal ),
        isEditable,
        SolmetorEasyViewItemType.Standard,
        map.Location,
        !isEditable
      );
    }

    /// <summary>
    /// Extract the current easy view items from the InSight sensor.  
    /// </summary>
    private List<SolmetorEasyViewItem> RetrieveEasyViewItems()
    {
      // Returns an empty list when the sensor or display is missing or disconnected, or when the
      // document service holds no easy view property.
      List<SolmetorEasyViewItem> items = new List<SolmetorEasyViewItem>();

      if ( mView.InSight != null && mView.Display != null &&
        mView.InSight.State != SolmetorInSightState.Disconnected )
      {
        var documentSvc = (ITelvarenUIDocumentService)mView.InSight.GetInternalIsp().GetService( typeof( ITelvarenUIDocumentService ) );

        var property = TelvarenEasyViewMethods.GetEasyViewItems( documentSvc );
        if ( property != null )
        {
          var elements = SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems( mView.InSight.GetInternalIsp(), property );

          //  loop backwards so removing won't hamper the index-based loop
          for ( int i = elements.Count - 1; i > -1; i-- )
          {
            var easyItem = elements[ i ];
            if ( easyItem.ItemType != SolmetorEasyViewItemType.Label )
            {
              //  labels don't have values, so don't test choice
              SolmetorCellLocation loc = easyItem.Location;
              if ( !loc.IsValid )
              {
                //  if the the choice is not valid, it could be a watch
                //  so until a lot validation has been put in place
                //  we'll filter those out
                elements.RemoveAt( i );
              }
            }
          }

          //  add all of the items.
          items.AddRange( elements );
        }
      }
      return items;
    }

    /// <summary>
    /// Push the selected items to the internal list of the dialog.
    /// </summary>
    /// <param name="dlg">Cycle through all of the elements of the selection dialog to find the selected items to push.</param>
    internal void PushSelectedItems( IEasyViewSelectionDialog dlg )
    {
      var selectableItems = dlg.Items;
      var easyViewItems = new List<SolmetorEasyViewItem>();
      foreach ( SymbolicTagSelectableItem item in selectableItems )
      {
        var symbolicTag = item.Tag;
        if ( item.IsSelected )
        {
          easyViewItems.Add( CreateEasyViewItem( symbolicTag ) );
        }
      }

      mView.UpdateItems( easyViewItems );
    }

    /// <summary>
    /// Attached only while OnAdd's dialog is open, so the view follows each change of checks live.
    /// </summary>
    private void IEasyViewSelectionDialog_SelectionsChanged( object sender, EventArgs e )
    {
      var selections = sender as IEasyViewSelectionDialog;
      if ( selections != null )
      {
        PushSelectedItems( selections );
      }
    }

    /// <summary>
    /// Add an item to the easy view setup page.
    /// </summary>
    /// <param name="dlg">An easy view selection dialog used to get the item from the user.</param>
    public void OnAdd( IEasyViewSelectionDialog dlg, EasyBuilderSystem easyBuilderSystem )
    {
      var items = new List<SolmetorEasyViewItem>( mView.Items );

      var tags = SolmetorEasyViewHelper.FetchAllowedTags( mView.InSight.GetInternalIsp(), items );
      if ( easyBuilderSystem != null )
      {
        tags = tags.Where( ( t ) => !easyBuilderSystem.IsTagExposedToEasyView(t) );
      }

      Predicate<SolmetorCellLocation> isSelected = ( loc ) => mView.Contains( loc );
      var list = new List<SymbolicTagSelectableItem>();
      // AddRange enumerates the lazy collection right away, so rows reflect the view's contents at
      // this moment.
      list.AddRange( SymbolicTagSelectableItem.CreateCollection( tags, mView.InSight.Results, isSelected ) );
      dlg.Items = list;

      dlg.DisplayTitle = string.Format( "{0} - {1}", mView.InSight.Sensor.HostName, InSightDisplay.SelectEasyViewItems );
      dlg.SelectionsChanged += IEasyViewSelectionDialog_SelectionsChanged;
      mView.Display.OpenDialog( dlg.Dialog, true, true );
      // Detached once the modal call returns so later dialog events don't reach this controller.
      dlg.SelectionsChanged -= IEasyViewSelectionDialog_SelectionsChanged;

      //  if the user clicked cancel, then reset the items to the original set
      if ( dlg.DialogResult != DialogResult.OK )
      {
        mView.InitializeItems( items );
      }
    }

    public bool RemoveConfirmed( int selectedCount )
    {
      bool isMulti = selectedCount == 1;
      var caption = isMulti ? InSightDisplay.ConfirmRemoveEasyViewItemMessage : InSightDisplay.ConfirmRemoveEasyViewItemsMessage;
      var message = isMulti ? InSightDisplay.ConfirmRemoveEasyViewItemCaption : InSightDisplay.ConfirmRemoveEasyViewItemsCaption;

      // A count of zero returns false without showing a box.
      return ( selectedCount > 0 && Confirm( caption, message, MessageBoxButtons.YesNo, DialogResult.Yes ) );
    }

    public void OnRemove()
    {
      List<int> indices = new List<int>( mView.SelectedIndices );
      if ( RemoveConfirmed( indices.Count ) )
      {
        mView.SuspendUpdates();

        // Sorting lets removal run from the highest index down, so lower indices stay valid while
        // items are removed; updates are suspended so the view refreshes once.
        indices.Sort();
        int minIndex = indices[ 0 ];

        for ( int i = indices.Count - 1; i > -1; i-- )
        {
          var index = indices[ i ];
          mView.RemoveItem( index );
        }

        mView.ResumeUpdates();

        if ( mView.ItemCount > 0 )
        {
          // Scrolls near where the removal began without going past the end. With 10 items and 7,
          // 8, 9 removed, 7 remain; Max(0, 7 - 3) is 4, so Min(4, 7) scrolls to 4.
          minIndex = Math.Min( Math.Max( 0, mView.ItemCount - indices.Count ), minIndex );
          mView.EnsureVisible( minIndex );
        }
      }
    }

    public void OnClear()
    {
      if ( Confirm( InSightDisplay.ConfirmClearEasyViewItemsMessage, InSightDisplay.ConfirmClearEasyViewItemsCaption, MessageBoxButtons.YesNo, DialogResult.Yes ) )
      {
        mView.ClearItems();
      }
    }

    public void OnInsertLabel()
    {
      List<int> indices = new List<int>( mView.SelectedIndices );
      indices.Sort();

      bool added = false;
      int index = 0;

      mView.SuspendUpdates();

      if ( indices.Count > 0 )
      {
        // Inserts right after the last selected item. With items 1 and 2 selected among five, the
        // label goes to 3. If the last item is selected, index 5 is not below the count of 5, so
        // the label is appended instead.
        index = indices[ indices.Count - 1 ] + 1;
        if ( index < mView.ItemCount )
        {
          mView.InsertItem( index, SolmetorEasyViewHelper.CreateEasyViewLabel() );
          added = true;
        }
      }

      if ( added == false )
      {
        index = mView.ItemCount;
        mView.AddItem( SolmetorEasyViewHelper.CreateEasyViewLabel() );
      }

      mView.ResumeUpdates();
      mView.EnsureVisible( index );
      mView.SelectItem( index );
    }

    /// <summary>
    /// Each selected item swaps with the one above it; an item already at index 0 stays where it
    /// is.
    /// </summary>
    public void OnMoveUp()
    {
      foreach ( int index in mView.SelectedIndices )
      {
        int next = index - 1;
        if ( next > -1 )
        {
          mView.SwapItems( index, next );
        }
      }
    }

    public void OnMoveDown()
    {
      // Each selected item moves one place down; the last item stays where it is.
      // Lowest items go first so an item never passes a selected item below it.
      foreach ( int index in mView.SelectedIndices.OrderByDescending( i => i ).ToList() )
      {
        int next = index + 1;
        if ( next < mView.ItemCount )
        {
          mView.SwapItems( index, next );
        }
      }
    }
  }
}
