/*
 * Shows the devices reported by a set of device enumerators as a filterable, sortable tree in a
 * RadGridView, where each enumerator, custom group and FENVAVEL server folder becomes a parent
 * row. When an enumerator signals a list change, FetchSensorList moves onto the UI thread, waits
 * out cell edits and drops superseded calls. UpdateTree then rebuilds or patches mDevices,
 * mGroups, mFenvavelRoots and the bound mDataSource, and SaveGridState restores expansion and
 * scrolling afterwards. Rows are filtered and sorted by this control's own handlers, using the
 * tokens in txtFilter and per-column value sets set through INetworkGridProvider. Context menus
 * group, ungroup, move or firmware-update devices, which reshuffles nodes and edits the custom
 * GroupDeviceEnumerator layouts that Write saves and Read restores.
 */
using Cognex.CogNamer.Client;
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.Explorer.Resources;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Extensions;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Button = Cognex.InSight.Controls.UI.Button;
using Timer = System.Windows.Forms.Timer;

namespace Cognex.Explorer
{
	[CLSCompliant(false)]
    public partial class NetworkGridView : UserControl,
        ICollection<ISolmetorDeviceEnumerator>, INetworkGridProvider
    {
        #region Constants

        /// <summary>
        /// Name cells being edited are capped at this length by gridDevices_CellEditorInitialized;
        /// the filter box gets the 256 limit in the constructor.
        /// </summary>
        private const int MaxNameCharacters = 64;
        private const int MaxFilterCharacters = 256;

		/// <summary>
		/// Row, group-header and table-header heights follow the icon size: 22 pixels with small
		/// icons, 44 with large, switched by UpdateRowHeight.
		/// </summary>
		private const int SmallRowHeight = 22;
		private const int LargeRowHeight = 44;

		private const int SmallImageSize = 16;
		private const int LargeImageSize = 32;

        #endregion
        #region Fields

        /// <summary>
        /// Captured in the constructor on the creating thread; FetchSensorList, SetFilters,
        /// SetColumns and SetGroups post back through it when called from another thread.
        /// </summary>
        private readonly System.Threading.SynchronizationContext mSyncContext;
		/// <summary>
		/// The enumerators this control holds as an ICollection; being a HashSet, adding the same
		/// enumerator twice is ignored by Add.
		/// </summary>
		private readonly HashSet<ISolmetorDeviceEnumerator> mEnumerators = new HashSet<ISolmetorDeviceEnumerator>();
		/// <summary>
		/// Every device node in the tree; searched with IsMatch so nodes are reused across fetches.
		/// </summary>
		private readonly List<NetworkGridDeviceNode> mDevices = new List<NetworkGridDeviceNode>();
		/// <summary>
		/// Maps each enumerator, custom GroupDeviceEnumerator instances included, to its group row
		/// so one enumerator never gets two group nodes.
		/// </summary>
		private readonly Dictionary<ISolmetorDeviceEnumerator, NetworkGridDeviceGroupNode> mGroups = new Dictionary<ISolmetorDeviceEnumerator, NetworkGridDeviceGroupNode>();
		/// <summary>
		/// FENVAVEL root nodes keyed by server host, so devices on the same server share one root.
		/// </summary>
		private readonly Dictionary<string, NetworkGridFenvavelRootNode> mFenvavelRoots = new Dictionary<string, NetworkGridFenvavelRootNode>();
		/// <summary>
		/// Flat list bound to the grid; the self-reference relation on Key and ParentKey displays
		/// it as a tree. Every change schedules a scroll-range update through
		/// mDataSource_ListChanged.
		/// </summary>
		private readonly BindingList<NetworkGridNode> mDataSource = new BindingList<NetworkGridNode>();
		/// <summary>
		/// Per column field name, the set of values left selected in the column filter popup; a
		/// missing key means the column does not filter.
		/// </summary>
		private readonly Dictionary<string, HashSet<string>> mVisibleColumnValues = new Dictionary<string, HashSet<string>>();

		/// <summary>
		/// Sensor snapshot applied by UpdateTree; setting it to null makes the next DidModelsChange
		/// report a change.
		/// </summary>
		private SolmetorInSightSensorModel[] mModels;

		private bool mLargeIcons;

		/// <summary>
		/// Debounce counters: each async caller increments its counter, waits, and proceeds only if
		/// no later call has incremented it meanwhile, so only the last call of a burst does the
		/// work.
		/// </summary>
		private int mCurrentRowFilterSlot = int.MinValue;
		private int mCurrentVScrollSlot = int.MinValue;
		private int mCurrentRestoreScrollSlot = int.MinValue;
		private int mCurrentFetchSlot = int.MinValue;
        /// <summary>
        /// Refresh requests since the last completed UpdateTree, so a refresh requested by a fetch
        /// that a later non-refresh fetch supersedes is still carried out.
        /// </summary>
        private int mCurrentRefreshRequests = 0;
        /// <summary>
        /// Debounce counter per registered custom group; only enumerators present here can be
        /// refreshed by RefreshGroupEnumerator.
        /// </summary>
        private readonly Dictionary<GroupDeviceEnumerator, int> mCurrentRefreshSlots = new Dictionary<GroupDeviceEnumerator, int>();

        /// <summary>
        /// Host table sensor IDs seen by the last UpdateGroupEnumerators call, used to find entries
        /// removed since.
        /// </summary>
        private readonly HashSet<String> mLastHostTableIds = new HashSet<String>();

        /// <summary>
        /// Nodes waiting to be expanded, drained one per tick by mFlushQueueTimer_Tick; nodes that
        /// fail to expand are queued again.
        /// </summary>
        private readonly ConcurrentQueue<NetworkGridNode> mExpandQueue = new ConcurrentQueue<NetworkGridNode>();

		/// <summary>
		/// Items this control added to each host-supplied drop-down, kept so they can be removed
		/// before the menu is filled again on its next opening.
		/// </summary>
		private readonly Dictionary<RadDropDownMenu, List<RadMenuItemBase>> mInjectedItemsByMenu = new Dictionary<RadDropDownMenu, List<RadMenuItemBase>>();

		/// <summary>
		/// Caret position in txtFilter saved when the box loses focus, so btnApply_Click knows
		/// where typing stopped.
		/// </summary>
		private int mPrevCaretIndex;

		private GridViewDataColumn clmnName;
		private GridViewDataColumn clmnModel;
		private GridViewDataColumn clmnIPAddress;
		private GridViewDataColumn clmnVersion;
		private GridViewDataColumn clmnMacId;
		private GridViewDataColumn clmnConnection;
		/// <summary>
		/// Name column width saved when every chooser column is hidden and the grid switches to
		/// fill mode; restored and cleared once a chooser column is shown again.
		/// </summary>
		private int? mPreviousNameColumnWidth;
        /// <summary>
        /// Columns the user may show or hide; Name and the hidden Key and ParentKey columns are not
        /// in it.
        /// </summary>
        private GridViewDataColumn[] mColumnChooserColumns;
		private RadContextMenu mColumnChooser;
		/// <summary>
		/// Set while SetScrollPosition scrolls, so vScrollBar_Changed schedules no range update for
		/// those steps.
		/// </summary>
		private bool mIgnoreVScrollChange;

		private ISolmetorExplorer mExplorer;
        private readonly Timer mFlushQueueTimer;
        /// <summary>
        /// True inside a DeferFetch scope; FetchSensorList returns at once while it is set.
        /// </summary>
        private bool mIsSuspended;

		#endregion
		#region Initialization

		public NetworkGridView()
		{
			// Later posts from background threads go to this context, so the control is expected
			// to be constructed on the UI thread.
			mSyncContext = System.Threading.SynchronizationContext.Current;
			mDataSource.ListChanged += mDataSource_ListChanged;

			InitializeComponent();

            // Drives mExpandQueue; it starts disabled, is started by QueueExpandNode and ticks
            // every 50 ms until the queue is empty.
            mFlushQueueTimer = new Timer();
            mFlushQueueTimer.Enabled = false;
            mFlushQueueTimer.Interval = 50;
            mFlushQueueTimer.Tick += mFlushQueueTimer_Tick;

			// Filter tokens are separated by the character with code 3, so Filters can split the
			// text into tokens and SetFilters can join them back.
			txtFilter.Delimiter = Convert.ToChar(3);
			txtFilter.MaxLength = MaxFilterCharacters;

			// InitializeGridView has to run first because it creates mColumnChooserColumns, which
			// the column chooser iterates.
			InitializeGridView();
			InitializeColumnChooser();
		}

		/// <summary>
		/// Stops and unhooks the expand timer before disposing it so no further tick reaches the
		/// grid, then disposes the designer components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (mFlushQueueTimer != null)
                {
                    mFlushQueueTimer.Stop();
                    mFlushQueueTimer.Tick -= mFlushQueueTimer_Tick;
                    mFlushQueueTimer.Dispose();
                }

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Splits the filter text on the delimiter and drops empty pieces, so "cam", delimiter,
		/// "10.0", delimiter gives ["cam", "10.0"] and an empty box gives no filters.
		/// </summary>
		private string[] Filters
        {
            get { return txtFilter.Text.Split(new char[] { txtFilter.Delimiter }, StringSplitOptions.RemoveEmptyEntries); }
        }

        internal IEnumerable<GridViewDataColumn> Columns
        {
            get { return mColumnChooserColumns; }
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISolmetorExplorer Explorer
        {
			get
			{
				return mExplorer;
			}
            // Moves the HostTableChanged subscription from the old explorer to the new one;
            // assigning a non-null explorer also reconciles custom groups with the current host
            // table at once.
            set
			{
				if(mExplorer != null)
					mExplorer.HostTableChanged -= Explorer_HostTableChanged;

				mExplorer = value;
				
				if (mExplorer != null)
				{
					mExplorer.HostTableChanged += Explorer_HostTableChanged;
					UpdateGroupEnumerators();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LargeIcons
		{
			get
			{
				return mLargeIcons;
			}
			// Sets every group node's icon size inside BeginUpdate/EndUpdate so the grid redraws
			// once, then invalidates the table and switches row heights to match.
			set
			{
				mLargeIcons = value;

				try
				{
					gridDevices.BeginUpdate();
					foreach (var group in mGroups.Values)
						group.IsLarge = mLargeIcons;
				}
				finally
				{
					gridDevices.EndUpdate(false);
					gridDevices.TableElement.Invalidate();
				}

				UpdateRowHeight();
			}
		}

		/// <summary>
		/// The node bound to the current row, or null when there is no current row or it is bound
		/// to something else.
		/// </summary>
		public NetworkGridNode SelectedItem
		{
			get { return GetNode(gridDevices.CurrentRow); }
		}

		public IEnumerable<ISolmetorDevice> Devices
		{
			get { return mDevices.Select(d => d.Device); }
		}

		private IEnumerable<GridViewRowInfo> AllRows
		{
			get { return gridDevices.Rows; }
		}

		/// <summary>
		/// Returns a snapshot array, so callers can keep iterating while Add or Remove change
		/// mEnumerators.
		/// </summary>
		private ISolmetorDeviceEnumerator[] Enumerators
		{
			get { return mEnumerators.ToArray(); }
		}

		public event EventHandler SelectionChanged;
		public event NetworkGridViewEventHandler NodeActivated;
		public event NetworkGridViewContextMenuNeededEventHandler ContextMenuNeeded;

		/// <summary>
		/// Default group entries already in the options stay; every other group entry is replaced
		/// by the non-default layouts of the current custom groups. Filter tokens and the field
		/// names of visible chooser columns are saved alongside.
		/// </summary>
		public void Write(ExplorerOptions options)
		{
			options.Groups.RemoveAll(g => !g.IsDefault);
			options.Groups.AddRange(mEnumerators.OfType<GroupDeviceEnumerator>()
				.Select(g => g.LayoutOptions)
				.Where(g => !g.IsDefault));

			options.NetworkFilters = Filters.ToList();
			options.NetworkColumns = mColumnChooserColumns?
				.Where(c => c != null && c.IsVisible)
				.Select(c => c?.FieldName)
				.ToList();
		}

		/// <summary>
		/// Filters and columns are applied before groups; SetGroups runs one deferred fetch when it
		/// finishes.
		/// </summary>
		public void Read(ExplorerOptions options)
		{
			SetFilters(options.NetworkFilters);
			SetColumns(options.NetworkColumns);
			SetGroups(options.Groups);
		}

		/// <summary>
		/// Sets up a multi-select tree grid whose filtering and sorting are done entirely by this
		/// control's handlers.
		/// </summary>
		private void InitializeGridView()
		{
            #region General

			gridDevices.GridBehavior = new NetworkGridViewBehavior(this);
            gridDevices.AllowAddNewRow = false;
            gridDevices.AllowCellContextMenu = true;
			gridDevices.AllowColumnChooser = false;
            gridDevices.AllowColumnHeaderContextMenu = true;
            gridDevices.AllowColumnReorder = true;
            gridDevices.AllowDeleteRow = false;
            gridDevices.AllowDragToGroup = true;
            // Editing is enabled grid-wide, but only the Name column allows edits and
            // gridDevices_CellBeginEdit limits them further to custom group rows.
            gridDevices.AllowEditRow = true;
            gridDevices.AllowMultiColumnSorting = true;
            gridDevices.AllowRowReorder = false;
            gridDevices.AllowRowResize = false;
            gridDevices.AutoGenerateColumns = false;
            gridDevices.AutoGenerateHierarchy = false;
			gridDevices.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.None;
			gridDevices.AutoSizeRows = false;
			gridDevices.EnableHotTracking = false;
			// Custom filtering and sorting send every row through gridDevices_CustomFiltering and
			// gridDevices_CustomSorting.
			gridDevices.EnableFiltering = true;
			gridDevices.EnableCustomFiltering = true;
	        gridDevices.EnableCustomSorting = true;
            // Enter is left to gridDevices_BeforeProcessDialogKey, which activates the selected
            // node.
            gridDevices.EnterKeyMode = RadGridViewEnterKeyMode.None;
            gridDevices.MasterTemplate.SelectLastAddedRow = false;
			gridDevices.MultiSelect = true;
			gridDevices.ReadOnly = false;
            gridDevices.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gridDevices.ShowColumnHeaders = true;
            gridDevices.ShowFilteringRow = false;
            gridDevices.ShowGroupPanel = false;
			gridDevices.ShowItemToolTips = true;
            gridDevices.ShowRowHeaderColumn = false;

			#endregion
			#region Events

			gridDevices.SelectionChanged += gridDevices_SelectionChanged;
			gridDevices.MouseDoubleClick += gridDevices_MouseDoubleClick;
			gridDevices.BeforeProcessDialogKey += gridDevices_BeforeProcessDialogKey;
			gridDevices.ContextMenuOpening += gridDevices_ContextMenuOpening;
			gridDevices.ViewCellFormatting += gridDevices_ViewCellFormatting;
			gridDevices.CellBeginEdit += gridDevices_CellBeginEdit;
			gridDevices.CellEditorInitialized += gridDevices_CellEditorInitialized;
			gridDevices.CustomFiltering += gridDevices_CustomFiltering;
            gridDevices.CustomSorting += gridDevices_CustomSorting;
            gridDevices.CellValidating += gridDevices_CellValidating;
            
			// Header filter buttons and the value-list popup exist only in extended mode;
			// otherwise mVisibleColumnValues changes only through INetworkGridProvider.
			if(AppConfigSettings.ExtendedNetworkGrid)
			{
				gridDevices.MasterTemplate.ShowHeaderCellButtons = true;
				gridDevices.FilterPopupRequired += gridDevices_FilterPopupRequired;
			}

			#endregion
			#region Columns

			 //keys
			gridDevices.Columns.Add(NetworkGridColumns.TextBox("Key", visible: false));
			// Key and ParentKey carry the parent-child link used by the self-reference relation
			// set up below; they are never shown.
			gridDevices.Columns.Add(NetworkGridColumns.TextBox("ParentKey", visible: false));

			 //data
			clmnName = NetworkGridColumns.TextBox("Name", Resources.Explorer.NetworkGridColumnName, width: 200, visible: true, allowEdit: true);
			clmnModel = NetworkGridColumns.TextBox("Type", Resources.Explorer.NetworkGridColumnModel, width: 120);
			clmnIPAddress = NetworkGridColumns.TextBox("IP", Resources.Explorer.NetworkGridColumnIP, width: 120);
			clmnVersion = NetworkGridColumns.TextBox("MAC", Resources.Explorer.NetworkGridColumnMAC, width: 120);
			clmnMacId = NetworkGridColumns.TextBox("Version", Resources.Explorer.NetworkGridColumnVersion, width: 120);
			clmnConnection = NetworkGridColumns.TextBox("Connection", Resources.Explorer.NetworkGridColumnConnection, width: 100);
            // Name is kept out of the chooser, so it cannot be hidden by the user.
            mColumnChooserColumns = new GridViewDataColumn[] { clmnModel, clmnIPAddress, clmnVersion, clmnMacId, clmnConnection };

			gridDevices.Columns.Add(clmnName);
			gridDevices.Columns.Add(clmnModel);
			gridDevices.Columns.Add(clmnIPAddress);
			gridDevices.Columns.Add(clmnVersion);
			gridDevices.Columns.Add(clmnMacId);
			gridDevices.Columns.Add(clmnConnection);
			 
            #endregion
			#region Scrolling

			// With synchronous, discrete scrolling the grid moves row by row, so a
			// VScrollBar.Value stored by SaveGridState can be set back later.
			gridDevices.TableElement.RowScroller.AsynchronousScrolling = false;
			gridDevices.TableElement.RowScroller.ScrollMode = ItemScrollerScrollModes.Discrete;

			// Both user scrolling and value changes schedule a debounced scroll-range update.
			gridDevices.TableElement.VScrollBar.Scroll += vScrollBar_Changed;
			gridDevices.TableElement.VScrollBar.ValueChanged += vScrollBar_Changed;

			#endregion
			#region Grouping

            // Name ascending is the default sort; the comparison itself still happens in
            // gridDevices_CustomSorting.
            gridDevices.SortDescriptors.Add(clmnName.FieldName, ListSortDirection.Ascending);
			// Rows whose ParentKey equals another row's Key become its children, turning the flat
			// mDataSource into a tree.
			gridDevices.Relations.AddSelfReference(gridDevices.MasterTemplate, "Key", "ParentKey");

			#endregion
			#region Height

			UpdateRowHeight();

			#endregion
		}


		/// <summary>
		/// Builds the header context menu from a title plus one toggle item per chooser column;
		/// each column's visibility change then refilters and adjusts fill mode.
		/// </summary>
		private void InitializeColumnChooser()
		{
			mColumnChooser = new RadContextMenu();
			mColumnChooser.Items.Add(new RadMenuHeaderItem(Resources.Explorer.ColumnChooserHeaderText));

			foreach (GridViewDataColumn c in mColumnChooserColumns)
			{
				mColumnChooser.Items.Add(new Cognex.InSight.Controls.UI.GridViewColumnChooseMenuItem(c));
				c.RadPropertyChanged += column_RadPropertyChanged;
			}
		}

		#endregion
		#region Fetching

		/// <summary>
		/// Suspends fetching until the returned object is disposed, then clears the flag and runs
		/// one refresh fetch, so a batch of Add and Remove calls rebuilds the tree once.
		/// </summary>
		private IDisposable DeferFetch()
		{
			mIsSuspended = true;
			return new Cognex.Common.UsingStatement(() =>
			{
				mIsSuspended = false;
				FetchSensorList(true);
			});
		}

		/// <summary>
		/// With every chooser column hidden only Name shows, so the grid fills its width with it;
		/// the fixed Name width from before is saved and put back once any chooser column is
		/// visible again.
		/// </summary>
		private void UpdateColumnFillStyle()
		{
            if(mColumnChooserColumns.All(c => !c.IsVisible))
			{
				mPreviousNameColumnWidth = clmnName.Width;
                gridDevices.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			}
			else
			{
				if (mPreviousNameColumnWidth.HasValue)
					clmnName.Width = mPreviousNameColumnWidth.Value;

				mPreviousNameColumnWidth = null;
				gridDevices.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.None;
			}
		}

        #endregion
        #region Grid Helpers

		private void UpdateRowHeight()
		{
			SetRowHeight(LargeIcons ? LargeRowHeight : SmallRowHeight);
		}

		/// <summary>
		/// All three heights are set together so group headers, rows and the column header stay the
		/// same size.
		/// </summary>
		private void SetRowHeight(int height)
		{
			gridDevices.TableElement.GroupHeaderHeight = height;
			gridDevices.TableElement.RowHeight = height;
			gridDevices.TableElement.TableHeaderHeight = height;
		}

		/// <summary>
		/// A null row, or a row bound to something that is not a NetworkGridNode, yields false and
		/// a null node.
		/// </summary>
		private bool TryGetNode(GridViewRowInfo row, out NetworkGridNode node)
		{
			node = (row?.DataBoundItem as NetworkGridNode);
			return node != null;
		}

		private NetworkGridNode GetNode(GridViewRowInfo row)
		{
			NetworkGridNode node;
			if (!TryGetNode(row, out node))
				node = null;
			return node;
		}

		/// <summary>
		/// Any exception from recomputing the scroll range is swallowed and the caller continues.
		/// </summary>
		private void UpdateVScrollRange()
		{
            try
            {
                gridDevices.TableElement.RowScroller.UpdateScrollRange();
            }
            catch
            {
                //ignore
            }
		}

		/// <summary>
		/// Each call waits a yield plus 100 ms, and only the last call of a burst recomputes the
		/// range; ten list changes in quick succession give one update.
		/// </summary>
		private async void UpdateVScrollRangeAsync()
		{
            var id = ++mCurrentVScrollSlot;
            await Task.Yield();
            await Task.Delay(100);
            if (id != mCurrentVScrollSlot)
                return;

            UpdateVScrollRange();
        }

        #endregion
        #region Filtering

        private bool IsRowVisible(GridViewRowInfo row)
        {
            return IsNodeVisible(GetNode(row));
        }

		private bool IsNodeVisible(NetworkGridNode node)
		{
			var filters = Filters;
			if(filters.Length > 0 || mVisibleColumnValues.Any())
			{			
				if (node.IsGroup)
                {
					return node.Children.Any(IsNodeVisible);
                }
                
				var deviceNode = node as NetworkGridDeviceNode;
				if(deviceNode != null)
				{
                    if (filters.Length > 0)
					{
						// Only visible text columns are searched, so hiding a column also stops
						// tokens matching it; column_RadPropertyChanged refilters for that reason.
						var columns = gridDevices.Columns
							.Where(c => c is GridViewTextBoxColumn && c.IsVisible);

						foreach (var column in columns)
						{
							var value = node[column.FieldName]?.ToString() ?? "";
							if (filters.Any(filter => value.Contains(filter, StringComparison.OrdinalIgnoreCase)))
								return true;
						}
					}

					// Also reached when only value sets are active. A device whose value is null
					// matches only if the set holds null, and GetAllUniqueColumnValues never adds
					// null or blank values.
					foreach(var kvp in mVisibleColumnValues)
					{
						var value = node[kvp.Key]?.ToString();
						if (kvp.Value.Contains(value))
							return true;	//host column values return true if device's column value is found in set
					}

					// A device that passed neither test is hidden.
					return false;
				}
            }
            else if (node.IsGroup)
            {
				return node.Children.Any();
			}

            return true;
		}

		/// <summary>
		/// Debounced to 60 ms after the last call; Refresh then reruns gridDevices_CustomFiltering
		/// over every row.
		/// </summary>
		private async void InvokeRowFilter()
		{
			var slot = ++mCurrentRowFilterSlot;
			await Task.Yield();
			await Task.Delay(60);
			if (slot != mCurrentRowFilterSlot)
				return;

			gridDevices.MasterTemplate.Refresh();
		}

		#endregion
        #region Missing Sensors

		/// <summary>
		/// Snapshots the FENVAVEL roots before clearing the map so each can be cleaned up, then
		/// empties every node list; registered enumerators stay.
		/// </summary>
		private void ClearNodes()
		{
			var oldRoots = mFenvavelRoots.Values.ToArray();
			mFenvavelRoots.Clear();

			oldRoots.ForEach(r => r.Cleanup());

			mGroups.Clear();
			mDevices.Clear();
			mDataSource.Clear();
		}

		/// <summary>
		/// Captures the scroll position and the nodes of expanded rows now; disposing re-expands
		/// those nodes, recomputes the scroll range and restores the position. Nodes recreated by a
		/// refresh are new objects, so the saved ones are no longer in mDataSource and
		/// AttemptToExpandNode skips them.
		/// </summary>
		private IDisposable SaveGridState()
		{
			var position = gridDevices.TableElement.VScrollBar.Value;
			var expanded = gridDevices.Rows
				.Where(r => r.IsExpanded)
				.Select(GetNode)
				.ToArray();

			return new UsingStatement(() =>
			{
				Array.ForEach(expanded, n => AttemptToExpandNode(n));
				UpdateVScrollRange();
				SetScrollPosition(position);
			});
		}

		/// <summary>
		/// Coalesces calls from INetworkGridProvider: only the last position requested before the
		/// yield resumes is applied.
		/// </summary>
		private async void SetScrollPositionAsync(int position)
		{
			var slot = ++mCurrentRestoreScrollSlot;
			await Task.Yield();
			if(slot == mCurrentRestoreScrollSlot)
				SetScrollPosition(position);
		}

		/// <summary>
		/// Clamps to the highest position that still fills a page: with Minimum 0, Maximum 99 and
		/// LargeChange 10, a request of 95 becomes 90.
		/// </summary>
		private void SetScrollPosition(int position)
		{
            var scrollBar = gridDevices.TableElement.VScrollBar;

			position = SolmetorMath.Clamp(position, scrollBar.Minimum, scrollBar.Maximum - scrollBar.LargeChange + 1);
			
            // The scroll-to-row steps run with mIgnoreVScrollChange set, so vScrollBar_Changed
            // schedules no range updates for them; the requested value is assigned only after the
            // flag is cleared.
            mIgnoreVScrollChange = true;
            for (int i = 0; i < 2; i++)
			{
				gridDevices.TableElement.ScrollToRow(0);
				gridDevices.TableElement.ScrollToRow(1);
			}
			mIgnoreVScrollChange = false;

            scrollBar.Value = position;
		}

		/// <summary>
		/// Polls about every 20 ms until the grid leaves edit mode; returns at once when nothing is
		/// being edited.
		/// </summary>
		private async Task WaitForEditCompleteAsync()
		{
			while (gridDevices.IsInEditMode)
			{
				await Task.Yield();
				await Task.Delay(20);
			}
		}

		/// <summary>
		/// Off-thread calls are posted to the UI thread. A later call supersedes earlier ones still
		/// waiting for edits to finish, but the refresh counter keeps a superseded refresh alive:
		/// refresh=true followed by refresh=false during the wait still runs one refresh.
		/// </summary>
		private async void FetchSensorList(bool refresh)
        {
			if(InvokeRequired)
			{
				mSyncContext.Post(x => FetchSensorList(refresh), null);
				return;
			}

			if (mIsSuspended)
				return;

            if (refresh)
                mCurrentRefreshRequests++;

			var slot = ++mCurrentFetchSlot;
		
			//NOTE: there is some strange behavior (bug) in the RadGridView RowLayout implementation which makes us wait for edits to complete
			//      otherwise we will end up getting a NRE in the RowLayout.NavigateLinks function while it iterates over Rows
			await WaitForEditCompleteAsync();

			if (slot != mCurrentFetchSlot)
				return;

            // A refresh discards mModels so DidModelsChange reloads and reports a change, and
            // UpdateTree rebuilds every node.
            refresh = mCurrentRefreshRequests > 0;
            if (refresh)
                mModels = null;

			if (DidModelsChange() || refresh)
			{
				// Nesting order matters: DeferRefresh is disposed first, so the grid has rebuilt
				// its rows before SaveGridState re-expands nodes and restores scrolling.
				using (SaveGridState())
				{
					using (gridDevices.DeferRefresh())
					{
						UpdateTree(refresh);
                        // Reset only after a completed update, so refresh requests from superseded
                        // calls are not lost.
                        mCurrentRefreshRequests = 0;
					}
				}
			}
		}

		/// <summary>
		/// Builds a model for every SolmetorInSightSensor of the non-group enumerators. Reports a
		/// change when there was no snapshot, or when the new list holds a model, by the model
		/// type's equality, that the old one lacks; a list that only lost models keeps the old
		/// mModels and reports no change.
		/// </summary>
		private bool DidModelsChange()
		{
			var enumerators = Enumerators.Where(e => !(e is GroupDeviceEnumerator));
			var models = enumerators.SelectMany(enumerator => enumerator.GetSensorList().OfType<SolmetorInSightSensor>(), (enumerator, sensor) => new SolmetorInSightSensorModel(enumerator, sensor)).ToArray();

			if (mModels == null)
			{
				mModels = models;
				return true;
			}
			else if (models.Except(mModels).Any())
			{
				mModels = models;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the existing group row or creates one, adds it to the bound list and queues it
		/// for expansion, so new groups appear open.
		/// </summary>
		private NetworkGridDeviceGroupNode GetOrAddEnumeratorNode(ISolmetorDeviceEnumerator enumerator)
		{
			NetworkGridDeviceGroupNode node;
			if (!mGroups.TryGetValue(enumerator, out node))
			{
				node = new NetworkGridDeviceGroupNode(enumerator, LargeIcons);
				mGroups[enumerator] = node;
				mDataSource.Add(node);

				ExpandNode(node);
			}

			return node;
		}

        /// <summary>
        /// Returns false for FTP-server hosts or when the status call throws; a true result can
        /// still carry a null status, which the caller checks.
        /// </summary>
        private static bool TryGetFenvavelStatus(NetworkGridDeviceNode device, out ISolmetorFenvavelDeviceStatus status)
        {
            status = null;
            var bGoodCall = false;
            try
            {
                if (device.HostType != SolmetorHostType.FtpServer)
                {
                    status = device.Device.GetFenvavelStatus(false);
                    bGoodCall = true;
                }
            }
            catch
            {
                //ignore
            }

            return bGoodCall;
        }

        /// <summary>
        /// Places the device under its server root and folder chain, creating missing nodes. The
        /// first path element gets no folder; the root stands for that level. A path [X, Line1,
        /// Cell2] yields root, Line1, Cell2 and returns Cell2. An empty path returns null so the
        /// caller uses the enumerator group; an exception returns the deepest node reached so far.
        /// </summary>
        private NetworkGridNode GetOrAddFenvavelStructure(NetworkGridDeviceNode device, ISolmetorFenvavelDeviceStatus status)
        {
            NetworkGridNode node = null;
            try
            {
                var path = SolmetorUserAccessFactory.GetFenvavelDevicePath(device.HostSensor);
                if (path.Count > 0)
                {
                    NetworkGridFenvavelRootNode root;
                    var key = status.FenvavelServer.Host;
                    if (!mFenvavelRoots.TryGetValue(key, out root))
                    {
                        root = new NetworkGridFenvavelRootNode(status.FenvavelServer, LargeIcons);
                        mFenvavelRoots[key] = root;
                        mDataSource.Add(root);
                        ExpandNode(root);
                    }
                    node = root;

                    for (var i = 1; i < path.Count; i++)
                    {
                        var folder = path[i];
                        var groups = node.Children.OfType<NetworkGridFenvavelGroupNode>().ToDictionary(n => n.Name);
                        NetworkGridFenvavelGroupNode groupNode;
                        if (!groups.TryGetValue(folder, out groupNode))
                        {
                            groupNode = new NetworkGridFenvavelGroupNode(folder, LargeIcons);
                            node.Add(groupNode);
                            mDataSource.Add(groupNode);
                        }
                        node = groupNode;
                    }
                }
            }
            catch
            {
                //ignore
            }

            return node;
        }


		private void EnsureInCorrectGroup(NetworkGridDeviceNode device, GroupDeviceEnumerator[] groupEnumerators, bool isNew)
		{
			// Membership in a custom group takes precedence over the discovering enumerator. A FENVAVEL
			// placement found below overrides both.
			var enumerator = groupEnumerators.FirstOrDefault(e => e.Contains(device.Id)) ?? device.Enumerator;
			NetworkGridNode groupNode = null;
            ISolmetorFenvavelDeviceStatus status;
            // Only devices that report FENVAVEL configuration are placed under a FENVAVEL root. A failed
            // status call or an FTP-server host falls back to the enumerator group.
            if(TryGetFenvavelStatus(device, out status) && status != null && status.ConfiguredForFenvavel)
                groupNode = GetOrAddFenvavelStructure(device, status);

            if(groupNode == null)
                groupNode = GetOrAddEnumeratorNode(enumerator);

			// Reparents only when the target differs, so repeated fetches leave a correctly placed
			// device untouched.
			if (device.Parent != groupNode)
			{
				device.Parent?.Remove(device);
				groupNode.Add(device);
			}

			// New devices are appended after their group is ensured, so each child comes after its
			// parent row in mDataSource. An existing device sitting before its group is moved to
			// the end, keeping that order.
			if (isNew)
			{
				mDevices.Add(device);
				mDataSource.Add(device);
			}
			else
			{
				var groupIndex = mDataSource.IndexOf(groupNode);
				var deviceIndex = mDataSource.IndexOf(device);

				 //move device after group if it is before group
				if (deviceIndex < groupIndex)
				{
					mDataSource.Remove(device);
					mDataSource.Add(device);
				}
			}

		}

		/// <summary>
		/// A refresh records which device IDs are connected, clears all nodes and recreates them
		/// with that state carried over. Otherwise nodes matched by IsMatch are updated in place
		/// and unmatched models become new nodes. Every enumerator gets a group row even with no
		/// devices, and nodes for models no longer listed stay until a refresh.
		/// </summary>
		private void UpdateTree(bool refresh)
		{
			HashSet<string> connectedIds = null;
			if (refresh)
			{
				connectedIds = new HashSet<string>(mDevices.Where(d => d.IsConnected).Select(d => d.Id));
				ClearNodes();
			}

			foreach (var enumerator in Enumerators)
				GetOrAddEnumeratorNode(enumerator);

			var models = mModels;
			if (models == null)
				return;

			var groupEnumerators = Enumerators.OfType<GroupDeviceEnumerator>().ToArray();
			foreach (var model in models)
			{
                // Without a refresh connectedIds is null, so every node gets false here.
                var isConnected = connectedIds?.Contains(model.Id) ?? false;
				// One model can match several nodes; each is updated and re-placed.
				var existingDevices = mDevices.Where(d => d.IsMatch(model)).ToArray();
				if (existingDevices.Length > 0)
				{
					Array.ForEach(existingDevices, m =>
					{
						m.Update(model, LargeIcons, isConnected);
						EnsureInCorrectGroup(m, groupEnumerators, false);
					});
				}
				else
				{
					var newDevice = new NetworkGridDeviceNode(model, LargeIcons, isConnected);
                    EnsureInCorrectGroup(newDevice, groupEnumerators, true);
				}
			}
		}

		private async void ExpandNode(NetworkGridNode node)
		{
			//NOTE: defer the expand until the node has been added fully to the list, if we expand it immediately the grid does not update the Rows property
			await Task.Yield();
			QueueExpandNode(node);
		}

		/// <summary>
		/// Handles multi-selection only. All selected rows must be devices directly under
		/// non-custom groups to get Group, or all inside custom groups to get Ungroup. Any other
		/// mix, including group rows that become null here, returns false, and
		/// gridDevices_ContextMenuOpening then cancels the menu.
		/// </summary>
		private bool ShowMenuForSelectedDevices(ContextMenuOpeningEventArgs e)
		{
            if (gridDevices.SelectedRows.Count > 1)
            {
                var devices = gridDevices.SelectedRows
                                         .Select(r => GetNode(r) as NetworkGridDeviceNode)
                                         .ToArray();

                if (devices.All(d => CanBeGrouped(d)))
                {
                    var menu = new RadDropDownMenu();
					menu.Items.Add(new GroupDevicesMenuItem(this, devices));

					// Move is offered when at least one selected device has a custom group other
					// than its own to go to.
					if (devices.Any(d => CanBeMovedToDifferentGroup(d)))
					{
                        menu.Items.Add(new RadMenuSeparatorItem());
						menu.Items.Add(new MoveToGroupMenuItem(this, devices));
                    }

					if (AppConfigSettings.EnableNetworkGridFirmwareUpdate)
						AddFirmwareUpdateToMenu(devices, menu);

					e.ContextMenu = menu;
                    return true;
                }

                if (devices.All(d => IsPartOfGroup(d)))
                {
                    var menu = new RadDropDownMenu();
                    menu.Items.Add(new UnGroupDevicesMenuItem(this, devices));

                    if (devices.Any(d => CanBeMovedToDifferentGroup(d)))
                    {
                        menu.Items.Add(new RadMenuSeparatorItem());
                        menu.Items.Add(new MoveToGroupMenuItem(this, devices));
                    }

					if (AppConfigSettings.EnableNetworkGridFirmwareUpdate)
						AddFirmwareUpdateToMenu(devices, menu);

					e.ContextMenu = menu;
                    return true;
                }
            }

            return false;
		}

        /// <summary>
        /// Only devices that are neither host table entries nor emulators qualify; a non-InSight
        /// device, or a property that throws, gives false.
        /// </summary>
        private bool IsFirmwareUpdateSupported(NetworkGridDeviceNode node)
        {
            var sensor = (node?.Device as IInSightModel);
            if (sensor == null)
                return false;

            try
            {
                return !sensor.IsHostTableEntry && !sensor.IsEmulator;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Adds one firmware item for the supported subset and returns it so InjectMenuItemsFor can
		/// remove it later; when none qualify nothing is added and an empty array is returned.
		/// </summary>
		private RadMenuItemBase[] AddFirmwareUpdateToMenu(NetworkGridDeviceNode[] devices, RadDropDownMenu menu)
		{
			var firmware = devices.Where(d => IsFirmwareUpdateSupported(d)).ToArray();
			if (firmware.Length == 0)
				return Arrays<RadMenuItemBase>.Empty;

			var item = new FirmwareUpdateMenuItem(this, firmware);
			menu.Items.Add(item);
			return new FirmwareUpdateMenuItem[] { item };
        }

        /// <summary>
        /// With no Explorer set nothing happens.
        /// </summary>
        private void FirmwareUpdate(NetworkGridDeviceNode[] devices)
        {
            Explorer?.LaunchFirmwareUpdate(devices.Select(d => d.Device));
        }

		/// <summary>
		/// For a single selection on a custom group row, offers Ungroup of all its children and
		/// Rename of the clicked cell; other group rows fall through to the host menu.
		/// </summary>
		private bool ShowMenuForGroupNode(GridDataCellElement cell, ContextMenuOpeningEventArgs e)
		{
			if (gridDevices.SelectedRows.Count <= 1)
			{
				var node = GetNode(cell.RowInfo) as NetworkGridDeviceGroupNode;
				if (node != null)
				{
					if (node.Enumerator is GroupDeviceEnumerator)
					{
						var devices = node.Children.Cast<NetworkGridDeviceNode>().ToArray();

						var menu = new RadDropDownMenu();
                        menu.Items.Add(new UnGroupDevicesMenuItem(this, devices));
						menu.Items.Add(new RenameGroupMenuItem(cell.RowInfo.Cells[cell.ColumnIndex]));

                        if(AppConfigSettings.EnableNetworkGridFirmwareUpdate)
						    AddFirmwareUpdateToMenu(devices, menu);

						e.ContextMenu = menu;
						e.Cancel = false;
						return true;
					}
				}
			}

			return false;
		}
		
		/// <summary>
		/// Asks the host for the clicked node's menu; no node, a cancelled request or a missing
		/// menu cancels opening. The host menu gets this control's grouping items appended before
		/// it is shown.
		/// </summary>
		private void FireContextMenuNeeded(GridDataCellElement cell, ContextMenuOpeningEventArgs e)
		{
			var node = GetNode(cell.RowInfo);
			if (node == null)
			{
				e.Cancel = true;
				return;
			}

			var args = new NetworkGridViewContextMenuNeededEventArgs(node);
			ContextMenuNeeded?.Invoke(this, args);

			if (args.Cancel || args.Menu == null)
			{
				e.Cancel = true;
				return;
			}

			InjectMenuItemsFor(node, args.Menu.DropDown);

			e.Cancel = false;
			e.ContextMenu = args.Menu.DropDown;
		}

		/// <summary>
		/// A host menu may be reused across openings, so the items injected last time are removed
		/// first. Items are added only for device nodes, and a single separator is created on first
		/// need, so no separator appears when no item applies.
		/// </summary>
		private void InjectMenuItemsFor(NetworkGridNode node, RadDropDownMenu dropDown)
		{
			var injectedMenuItems = mInjectedItemsByMenu.GetOrAdd(dropDown, () => new List<RadMenuItemBase>());
			dropDown.Items.RemoveAll(injectedMenuItems);
			injectedMenuItems.Clear();

			var deviceNode = (node as NetworkGridDeviceNode);
			if(deviceNode != null)
			{
				RadMenuSeparatorItem separator = null;

				Action addSeparatorIfNeeded = () =>
				{
					if(separator == null)
					{
						separator = new RadMenuSeparatorItem();
						injectedMenuItems.Add(separator);
						dropDown.Items.Add(separator);
					}
				};

				var deviceArray = new[] { deviceNode };
				
				if(CanBeGrouped(deviceNode))
				{
					addSeparatorIfNeeded();

					var groupItem = new GroupDevicesMenuItem(this, deviceArray);
					injectedMenuItems.Add(groupItem);
					dropDown.Items.Add(groupItem);
				}

				if(IsPartOfGroup(deviceNode))
				{
					addSeparatorIfNeeded();

					var ungroupItem = new UnGroupDevicesMenuItem(this, deviceArray);
					injectedMenuItems.Add(ungroupItem);
					dropDown.Items.Add(ungroupItem);
				}

				if(CanBeMovedToDifferentGroup(deviceNode))
				{
					addSeparatorIfNeeded();

					var moveItem = new MoveToGroupMenuItem(this, deviceArray);
					injectedMenuItems.Add(moveItem);
					dropDown.Items.Add(moveItem);
				}

				if(AppConfigSettings.EnableNetworkGridFirmwareUpdate)
				{
					var firmwareItems = AddFirmwareUpdateToMenu(deviceArray, dropDown);
					injectedMenuItems.AddRange(firmwareItems);
				}
			}
		}

		#endregion
		#region Grid Actions

		/// <summary>
		/// Queues the node and starts the 50 ms timer; nodes are expanded one per tick.
		/// </summary>
		private void QueueExpandNode(NetworkGridNode node)
		{
            mExpandQueue.Enqueue(node);
            mFlushQueueTimer.Restart();
        }
		
		/// <summary>
		/// Skips nodes no longer bound. Sets the row expanded, waits 10 ms and checks the flag
		/// held; a missing row, a collapsed result or an exception puts the node back on the queue
		/// for a later tick.
		/// </summary>
		private async void AttemptToExpandNode(NetworkGridNode node)
		{
			if (!mDataSource.Contains(node))
                return;

            var succeeded = false;
			try
			{
				var row = GetRow(node);
				if(row != null)
				{
					row.IsExpanded = true;
					await Task.Delay(10);

					succeeded = row.IsExpanded;
				}
			}
			catch(Exception ex)
			{
				SolmetorTrace.TraceException(ex, "AttemptToExpandNode");
			}

			if(!succeeded)
				QueueExpandNode(node);
		}


		/// <summary>
		/// Linear search of gridDevices.Rows by bound item; a null node gives null.
		/// </summary>
		private GridViewRowInfo GetRow(NetworkGridNode node)
		{
			if (node == null)
				return null;

			return gridDevices.Rows.SingleOrDefault(r => r.DataBoundItem == node);
		}

		/// <summary>
		/// Makes the node the only selection, expanded and scrolled into view, after a scroll-range
		/// update and a yield; any failure is ignored.
		/// </summary>
		private async void FocusRow(NetworkGridNode node)
		{
			UpdateVScrollRange();
			await Task.Yield();

			try
			{
                var row = GetRow(node);
				if (row != null)
				{
					gridDevices.ClearSelection();
					row.IsExpanded = true;

					gridDevices.TableElement.ScrollToRow(row);
					row.IsSelected = true;
				}
			}
			catch
			{
				//ignore
			}
		}

        /// <summary>
        /// Bumps the group's counter, yields, and calls Refresh(false) only if no later call bumped
        /// it and the group is still registered, so several moves in one action refresh each group
        /// once. Unregistered groups are ignored.
        /// </summary>
        private async void RefreshGroupEnumerator(GroupDeviceEnumerator enumerator)
        {
            int id;
            if (mCurrentRefreshSlots.TryGetValue(enumerator, out id))
            {
                var slot = ++id;
                mCurrentRefreshSlots[enumerator] = slot;
                await Task.Yield();

                if (mCurrentRefreshSlots.TryGetValue(enumerator, out id)
                    && id == slot)
                {
                    enumerator.Refresh(false);
                }
            }
        }

		#endregion
		#region Grouping

		/// <summary>
		/// The saved entry holds the device ID plus, when some device view supports the device, the
		/// view with the lowest SortOrder opened maximized. Requires Explorer to be set.
		/// </summary>
		private SensorOptions CreateSensorOptions(NetworkGridDeviceNode device)
		{
			var solmetorDevice = device.Device;
			var options = new SensorOptions(device.Id);

			var defaultView = Explorer.DeviceViews.OfType<ISolmetorDeviceViewInfo>()
				.Where(i => i.SupportsSensor(solmetorDevice))
				.OrderBy(i => i.SortOrder)
				.FirstOrDefault();

			if (!string.IsNullOrEmpty(defaultView?.Name))
				options.Views.Add(new ViewOptions(defaultView.Name, System.Windows.Forms.FormWindowState.Maximized));

			return options;
		}

		/// <summary>
		/// Moves the devices into a new custom group with the default name. The group node is put
		/// in mGroups before Add, so later UpdateTree calls reuse it, and Add skips fetching; the
		/// new row is then focused. Every device must have a parent.
		/// </summary>
		private void GroupDevices(NetworkGridDeviceNode[] devices)
		{
			var layout = new GroupOptions(Resources.Explorer.NewGroupDefaultName, devices.Select(CreateSensorOptions));
            layout.IsCustomGroup = true;
			var enumerator = new GroupDeviceEnumerator(layout, Explorer);
			var groupNode = new NetworkGridDeviceGroupNode(enumerator, LargeIcons);

			using (gridDevices.DeferRefresh())
			{
				Array.ForEach(devices, d =>
				{
					d.Parent.Remove(d);
					groupNode.Add(d);
				});

				mGroups[enumerator] = groupNode;
				mDataSource.Add(groupNode);
			}

			Add(enumerator, false);

			FocusRow(groupNode);
		}
        
		/// <summary>
		/// Returns each device to the group of the enumerator that found it, then focuses the last
		/// one moved.
		/// </summary>
		private void UnGroupDevices(NetworkGridDeviceNode[] devices)
		{
			NetworkGridDeviceNode nodeToFocus = null;

			using (gridDevices.DeferRefresh())
			{
				Array.ForEach(devices, d =>
				{
					MoveDeviceToGroup(d, d.Enumerator);
					nodeToFocus = d;
				});
			}


			FocusRow(nodeToFocus);
		}

		/// <summary>
		/// Same flow for any target group; an empty array passes null to FocusRow, which then does
		/// nothing.
		/// </summary>
		private void MoveDevices(NetworkGridDeviceNode[] devices, ISolmetorDeviceEnumerator desiredEnumerator)
		{
			NetworkGridDeviceNode nodeToFocus = null;

			using (gridDevices.DeferRefresh())
			{
				Array.ForEach(devices, d =>
				{
					MoveDeviceToGroup(d, desiredEnumerator);
					nodeToFocus = d;
				});
			}


			FocusRow(nodeToFocus);
		}

		private void MoveDeviceToGroup(NetworkGridDeviceNode device, ISolmetorDeviceEnumerator desiredEnumerator)
		{
			// The cast requires the device to sit directly under an enumerator group node. A
			// device under a FENVAVEL folder throws here.
			var originalGroupNode = (NetworkGridDeviceGroupNode)device.Parent;

			NetworkGridDeviceGroupNode newGroupNode;
			// Nothing happens when the target enumerator has no group node.
			if (mGroups.TryGetValue(desiredEnumerator, out newGroupNode))
			{
				originalGroupNode.Remove(device);
				newGroupNode.Add(device);

                // Leaving a custom group removes the device ID from its layout and refreshes it; a
                // custom group left empty is dropped from the map, the bound list and the
                // enumerator set.
                var originalGroupEnumerator = originalGroupNode.Enumerator as GroupDeviceEnumerator;
				if (originalGroupEnumerator != null)
				{
                    originalGroupEnumerator.Remove(device.Id);
                    RefreshGroupEnumerator(originalGroupEnumerator);

                    if (originalGroupNode.Count == 0)
                    {
                        mGroups.Remove(originalGroupEnumerator);
                        mDataSource.Remove(originalGroupNode);
                        Remove(originalGroupEnumerator);
                    }
				}

                // Joining a custom group records the device in its layout so Write saves it.
                var newGroupEnumerator = desiredEnumerator as GroupDeviceEnumerator;
                if (newGroupEnumerator != null)
				{
					newGroupEnumerator.LayoutOptions.Sensors.Add(CreateSensorOptions(device));
                    RefreshGroupEnumerator(newGroupEnumerator);
				}
			}
		}

		/// <summary>
		/// True only for a device directly under a non-custom enumerator group; devices in FENVAVEL
		/// folders or custom groups give false.
		/// </summary>
		private bool CanBeGrouped(NetworkGridDeviceNode device)
		{
			if (device == null)
				return false;

			var groupNode = device.Parent as NetworkGridDeviceGroupNode;
			if (groupNode == null)
				return false;

			return !(groupNode.Enumerator is GroupDeviceEnumerator);
		}

		/// <summary>
		/// The counterpart for devices directly under a custom group; devices under FENVAVEL nodes
		/// are neither.
		/// </summary>
		private bool IsPartOfGroup(NetworkGridDeviceNode device)
		{
			if (device == null)
				return false;

			var groupNode = device.Parent as NetworkGridDeviceGroupNode;
			if (groupNode == null)
				return false;

			return groupNode.Enumerator is GroupDeviceEnumerator;
		}

		/// <summary>
		/// True when some custom group exists besides the device's current group, so a device in
		/// the only custom group cannot be moved.
		/// </summary>
		private bool CanBeMovedToDifferentGroup(NetworkGridDeviceNode device)
		{
            if (device == null)
                return false;

			var groupNode = device.Parent as NetworkGridDeviceGroupNode;
			if (groupNode == null)
				return false;
			
			return Enumerators.OfType<GroupDeviceEnumerator>().Any(e => e != groupNode.Enumerator);
		}

		#endregion
		#region Utility

		private bool IsIPAddress(SortDescriptor descriptor)
		{
			return string.Equals(descriptor.PropertyName, clmnIPAddress.FieldName);
		}

		/// <summary>
		/// Values become strings and blanks are dropped, so the filter popup lists no empty
		/// entries.
		/// </summary>
		private HashSet<string> GetAllUniqueColumnValues(string name)
        {
            return new HashSet<string>(mDevices.Select(n => n[name]?.ToString()).Where(s => !string.IsNullOrWhiteSpace(s)));
        }

		/// <summary>
		/// The first call only records IDs. Later, last {A,B,C} and now {A,C} means B is removed
		/// from every custom group's sensor list, and a group left with no sensors is removed from
		/// the enumerator set. Either way the stored set ends equal to the current IDs.
		/// </summary>
		private void UpdateGroupEnumerators()
		{
			var currentHostTableIds = ExplorerOptions.Options.HostTable.OfType<SolmetorHostTableEntry>().Select(i => SolmetorSensor.GetSensorID(i, null)).ToArray();

			if(mLastHostTableIds.Count > 0) //don't bother doing anything if this is the first time we were given a host table
			{
                 //start out assuming every id was removed by subtracting off existing ids
                foreach (var id in currentHostTableIds)
                    mLastHostTableIds.Remove(id);

                 //now the tally is down to devices that were removed from the network
                if (mLastHostTableIds.Count > 0)
				{
					var groupEnumerators = mEnumerators.OfType<GroupDeviceEnumerator>().ToArray();
					foreach(var groupEnumerator in groupEnumerators)
					{
						var sensors = groupEnumerator.LayoutOptions.Sensors;
						// Runs backwards so RemoveAt does not shift entries not yet checked.
						for(int i = sensors.Count - 1; i > -1; i--)
						{
							if (mLastHostTableIds.Contains(sensors[i].Name))
								sensors.RemoveAt(i);
						}

						if (!groupEnumerator.LayoutOptions.Sensors.Any())
							Remove(groupEnumerator);
					}

					mLastHostTableIds.Clear();
				}
			}

			mLastHostTableIds.UnionWith(currentHostTableIds);
		}

		private void SetCellElementImage(GridCellElement cell, Image image)
		{
			cell.Image = image;
			cell.ImageAlignment = ContentAlignment.MiddleLeft;
			cell.TextImageRelation = TextImageRelation.ImageBeforeText;

			//NOTE: you cannot show an image without text in the RadGridView, top section sets image placeholded texts
			//      this will clear out the image placeholders and allow it to be displayed
			if (string.IsNullOrEmpty(cell.Text))
			{
				cell.Text = " ";
				cell.ToolTipText = string.Empty;
				cell.AutoToolTip = false;
			}
		}

        #endregion
        #region Collection

		/// <summary>
		/// Counts enumerators, custom groups included, not devices.
		/// </summary>
		public int Count
		{
			get { return mEnumerators.Count; }
		}

		public void Add(ISolmetorDeviceEnumerator item)
		{
			Add(item, true);
		}

		/// <summary>
		/// An enumerator already present is ignored. A new one gets a refresh slot if it is a
		/// custom group, a single SensorListChanged subscription (the unsubscribe first prevents
		/// doubles) and the explorer context. With fetchList, mModels is cleared so the fetch that
		/// follows always applies models.
		/// </summary>
		private void Add(ISolmetorDeviceEnumerator item, bool fetchList)
		{
			if (mEnumerators.Add(item))
			{
				var groupEnumerator = item as GroupDeviceEnumerator;
				if (groupEnumerator != null)
					mCurrentRefreshSlots[groupEnumerator] = int.MinValue;

				item.SensorListChanged -= enumerator_SensorListChanged;
				item.SensorListChanged += enumerator_SensorListChanged;

				if (Explorer != null)
					item.ExplorerContext = Explorer;

				if (fetchList)
				{
					mModels = null;
					FetchSensorList(false);
				}
			}
		}

		/// <summary>
		/// Unhooks and forgets every enumerator but leaves existing nodes in place.
		/// </summary>
		public void Clear()
		{
			mCurrentRefreshSlots.Clear();
			foreach (var enumerator in mEnumerators)
				enumerator.SensorListChanged -= enumerator_SensorListChanged;
			mEnumerators.Clear();
		}

		public bool Contains(ISolmetorDeviceEnumerator item)
		{
			return mEnumerators.Contains(item);
		}

		/// <summary>
		/// Unsubscribes and drops the slot even when the item was absent; the return value tells
		/// whether it was present.
		/// </summary>
		public bool Remove(ISolmetorDeviceEnumerator item)
		{
			var groupEnumerator = item as GroupDeviceEnumerator;
			if (groupEnumerator != null)
				mCurrentRefreshSlots.Remove(groupEnumerator);

			item.SensorListChanged -= enumerator_SensorListChanged;
			return mEnumerators.Remove(item);
		}

		bool ICollection<ISolmetorDeviceEnumerator>.IsReadOnly
		{
			get { return false; }
		}

		void ICollection<ISolmetorDeviceEnumerator>.CopyTo(ISolmetorDeviceEnumerator[] array, int arrayIndex)
		{
			mEnumerators.CopyTo(array, arrayIndex);
		}

		IEnumerator<ISolmetorDeviceEnumerator> IEnumerable<ISolmetorDeviceEnumerator>.GetEnumerator()
		{
			return mEnumerators.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mEnumerators.GetEnumerator();
		}

        #endregion
        #region Host Interfaces

        /// <summary>
        /// Coalesced through SetScrollPositionAsync.
        /// </summary>
        void INetworkGridProvider.SetScrollPosition(int position)
        {
			SetScrollPositionAsync(position);
		}

        string INetworkGridProvider.GetOperationText(NetworkGridOperation operation)
        {
            switch(operation)
            {
                case NetworkGridOperation.Group: return Resources.Explorer.NetworkGridOperationGroup;
                case NetworkGridOperation.UnGroup: return Resources.Explorer.NetworkGridOperationUnGroup;
                case NetworkGridOperation.Move: return Resources.Explorer.NetworkGridOperationMoveTo;
                case NetworkGridOperation.FirmwareUpdate: return Resources.Explorer.NetworkGridOperationFirmwareUpdate;
                // Unlisted operations fall back to the enum name.
                default: return operation.ToString();
            }
        }

        /// <summary>
        /// Only Move uses the group argument.
        /// </summary>
        void INetworkGridProvider.Run(NetworkGridOperation operation, NetworkGridDeviceNode[] devices, GroupDeviceEnumerator group)
        {
            switch(operation)
            {
                case NetworkGridOperation.Group:
                    GroupDevices(devices);
                    break;

                case NetworkGridOperation.UnGroup:
                    UnGroupDevices(devices);
                    break;

                case NetworkGridOperation.Move:
                    MoveDevices(devices, group);
                    break;

                case NetworkGridOperation.FirmwareUpdate:
                    FirmwareUpdate(devices);
                    break;
            }
        }

        IEnumerable<GroupDeviceEnumerator> INetworkGridProvider.Groups
        {
            get
            {
                return Enumerators.OfType<GroupDeviceEnumerator>();
            }
        }

        void INetworkGridProvider.FocusTable()
        {
            try
            {
                gridDevices.TableElement.Focus();
            }
            catch
            {
                //ignore
            }
        }

		IEnumerable<string> INetworkGridProvider.GetAllValuesFor(string name)
		{
			return GetAllUniqueColumnValues(name);
		}

		/// <summary>
		/// With no selection stored for the column, all of its values count as visible.
		/// </summary>
		IEnumerable<string> INetworkGridProvider.GetVisibleValuesFor(string name)
		{
			HashSet<string> values;
			if (!mVisibleColumnValues.TryGetValue(name, out values))
				values = GetAllUniqueColumnValues(name);

			return values;
		}

		/// <summary>
		/// Refilters only if a selection was actually removed.
		/// </summary>
		void INetworkGridProvider.ClearVisibleValuesFor(string name)
		{
			if(mVisibleColumnValues.Remove(name))
				InvokeRowFilter();
		}

		/// <summary>
		/// Stores a copy of the values and refilters; an empty set hides every device that no
		/// filter token matches.
		/// </summary>
		void INetworkGridProvider.SetVisibleValuesFor(string name, IEnumerable<string> values)
		{
			mVisibleColumnValues[name] = new HashSet<string>(values);
			InvokeRowFilter();
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Writes the tokens back joined and ended by the delimiter, so ["cam", "10.0"] becomes
		/// cam, delimiter, 10.0, delimiter, which Filters splits back. Null or empty input leaves
		/// the current text; setting Text raises TextChanged, which refilters.
		/// </summary>
		internal void SetFilters(IEnumerable<string> filters)
		{
			if (InvokeRequired)
			{
				mSyncContext.Post(x => SetFilters(filters), null);
				return;
			}

			if (filters != null && filters.Any())
			{
				var filterDelimiter = $"{txtFilter.Delimiter}";
				var valueToSet = $"{string.Join(filterDelimiter, filters)}{filterDelimiter}";
				this.txtFilter.Text = valueToSet;
			}
		}

		/// <summary>
		/// Shows exactly the chooser columns named; blank names are dropped, a null list leaves
		/// columns as they are, and an empty list hides every chooser column.
		/// </summary>
		internal void SetColumns(IEnumerable<string> columns)
		{
			if (InvokeRequired)
			{
				mSyncContext.Post(x => SetColumns(columns), null);
				return;
			}

            if (columns != null)
            {
                var columnSet = new HashSet<string>(columns);
                columnSet.RemoveWhere(s => string.IsNullOrWhiteSpace(s));

                foreach (var c in mColumnChooserColumns)
                    c.IsVisible = columnSet.Contains(c.FieldName);
            }
		}

		/// <summary>
		/// Replaces all custom groups with ones built from the options inside DeferFetch, so one
		/// refresh fetch runs at the end; null leaves the groups alone.
		/// </summary>
		internal void SetGroups(IEnumerable<GroupOptions> groups)
		{
			if (InvokeRequired)
			{
				mSyncContext.Post(x => SetGroups(groups), null);
				return;
			}

			if(groups != null)
			{
				using (DeferFetch())
				{
					// The snapshot is needed because Remove changes the set being enumerated.
					var groupEnumerators = this.OfType<GroupDeviceEnumerator>().ToArray();
					foreach (var group in groupEnumerators)
						Remove(group);

					foreach (var group in groups)
						Add(new GroupDeviceEnumerator(group, Explorer), false);
				}
			}
		}

		internal void RefreshSensors()
		{
			foreach (var enumerator in Enumerators)
				enumerator.Refresh();
		}

		/// <summary>
		/// Updates every device node matching the ID.
		/// </summary>
		internal void SetIsConnected(string id, bool isConnected)
		{
			var nodes = mDevices.Where(d => d.IsMatch(id));
			foreach (var node in nodes)
				node.IsConnected = isConnected;
		}

		/// <summary>
		/// Converts the screen point to grid client coordinates and maps a cell hit to its row; any
		/// other element gives null.
		/// </summary>
		internal NetworkGridNode GetItemAt(Point screen)
		{
			var client = gridDevices.PointToClient(screen);
			var element = gridDevices.ElementTree.GetElementAtPoint(client);
			var rowElement = element as GridRowElement;
			var dataElement = element as GridDataCellElement;

			if (dataElement != null)
				rowElement = dataElement.RowElement;

			return GetNode(rowElement?.RowInfo);
		}

		/// <summary>
		/// A null ID is matched as an empty string; returns false when no device node or no row is
		/// bound to it.
		/// </summary>
		internal bool TrySelect(string id)
		{
			var device = mDevices.SingleOrDefault(d => d.IsMatch(id ?? string.Empty));
			if (device == null)
				return false;

			var row = AllRows.SingleOrDefault(r => GetNode(r) == device);
			if (row == null)
				return false;

			gridDevices.CurrentRow = row;
			return true;
		}

		#endregion
		#region Overrides

		/// <summary>
		/// Binding happens on load, after InitializeGridView has added the columns and the
		/// relation.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
 			base.OnLoad(e);

			gridDevices.DataSource = mDataSource;

			//NOTE: these two overrides must be done because Propertygrid and RadDock change the default value of RadTextBoxControl
			//      RadPropertyGrid sets some of the properties to invalid values and RadDock makes the TextBoxControl look weird
			txtFilter.TextBoxElement.DrawFill = true;
			txtFilter.TextBoxElement.BackColor = SystemColors.Window;
			txtFilter.TextBoxElement.NumberOfColors = 1;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Becoming visible schedules a scroll-range update.
			if (Visible)
				UpdateVScrollRangeAsync();
		}

		#endregion
		#region Event Handlers

		void Explorer_HostTableChanged(object sender, EventArgs e)
		{
			UpdateGroupEnumerators();
		}

		/// <summary>
		/// Showing or hiding a chooser column changes fill mode and refilters, because filter
		/// tokens match only visible columns.
		/// </summary>
		private void column_RadPropertyChanged(object sender, Telerik.WinControls.RadPropertyChangedEventArgs e)
		{
			if (e.Property == GridViewColumn.IsVisibleProperty)
			{
				UpdateColumnFillStyle();
				InvokeRowFilter();
			}
		}

		/// <summary>
		/// Every add, remove or move in the bound list schedules a debounced scroll-range update.
		/// </summary>
		private void mDataSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			UpdateVScrollRangeAsync();
		}

		/// <summary>
		/// e.Refresh decides between patching the tree and rebuilding it.
		/// </summary>
		private void enumerator_SensorListChanged(object sender, SensorListChangedEventArgs e)
		{
			FetchSensorList(e.Refresh);
		}

		private void txtFilter_TextChanged(object sender, EventArgs e)
		{
			InvokeRowFilter();
		}

		/// <summary>
		/// Gives each filter token a fixed 16-pixel-high chip with solid fill and border, keeping
		/// its width.
		/// </summary>
		private void txtFilter_TextBlockFormatting(object sender, TextBlockFormattingEventArgs e)
		{
			var textBlockElement = e.TextBlock as TokenizedTextBlockElement;
			if (textBlockElement != null)
			{
				var size = new Size(textBlockElement.Size.Width, 16);
				textBlockElement.MinSize = size;
				textBlockElement.Size = size;
				textBlockElement.MaxSize = size;
				textBlockElement.DrawFill = true;
				textBlockElement.BackColor = SystemColors.ControlLight;
				textBlockElement.NumberOfColors = 1;
				textBlockElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
				textBlockElement.BorderColor = SystemColors.ControlDark;
				textBlockElement.BorderGradientStyle = Telerik.WinControls.GradientStyles.Solid;
			}
		}

		/// <summary>
		/// Focus leaving the box, such as when Apply is clicked, saves the caret and moves it to
		/// the start.
		/// </summary>
		private void txtFilter_LostFocus(object sender, EventArgs e)
		{
			mPrevCaretIndex = txtFilter.CaretIndex;
			txtFilter.CaretIndex = 0;
		}

		/// <summary>
		/// Turns the text typed after the last token into a token by inserting the delimiter at the
		/// saved caret: "cam" with the caret at 3 becomes "cam" plus delimiter, and a caret at 0
		/// inserts nothing.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			//if caret is at the beginning of the control, make it appear at the end
			//if the previous caret position is not the end of the control,
			// it must have been the beginning
			if (txtFilter.CaretIndex > 0)
			{
				mPrevCaretIndex = txtFilter.CaretIndex;
				txtFilter.CaretIndex = 0;
			}

			if (mPrevCaretIndex > 0)
			{
                var sb = new System.Text.StringBuilder(txtFilter.Text);
                sb.Insert(mPrevCaretIndex, txtFilter.Delimiter);
                txtFilter.Text = sb.ToString();
			}
		}

        /// <summary>
        /// One node per 50 ms tick; a failed attempt requeues and restarts the timer, so it runs
        /// until every queued node has expanded or been dropped.
        /// </summary>
        private void mFlushQueueTimer_Tick(object sender, EventArgs e)
        {
            NetworkGridNode node;
            if (mExpandQueue.TryDequeue(out node))
                AttemptToExpandNode(node);

            if (mExpandQueue.IsEmpty)
                mFlushQueueTimer.Stop();
        }


		private void vScrollBar_Changed(object sender, EventArgs e)
		{
			// Scroll steps made by SetScrollPosition are skipped.
			if (mIgnoreVScrollChange)
				return;

			 //we don't need to this if the change is intentional
			UpdateVScrollRangeAsync();
		}

		/// <summary>
		/// An empty new name is rejected: the editor is reset to the old value and the edit
		/// cancelled; errors are swallowed.
		/// </summary>
		void gridDevices_CellValidating(object sender, CellValidatingEventArgs e)
		{
            try
            {
                var newValue = e.Value?.ToString();
                if (string.IsNullOrEmpty(newValue))
                {
                    e.ActiveEditor.Value = e.OldValue;
                e.Cancel = true;
            }
            }
            catch
            {
                //ignore
            }
		}

		void gridDevices_FilterPopupRequired(object sender, FilterPopupRequiredEventArgs e)
		{
			e.FilterPopup = new NetworkGridListFilterPopup(e.Column, this);
		}


		/// <summary>
		/// Handled is set so the grid uses only IsNodeVisible.
		/// </summary>
		void gridDevices_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e)
		{
			e.Visible = IsNodeVisible(GetNode(e.Row));
			e.Handled = true;
		}

		void gridDevices_CustomSorting(object sender, GridViewCustomSortingEventArgs e)
		{
			var node1 = GetNode(e.Row1);
			var node2 = GetNode(e.Row2);

            // FENVAVEL root rows always sort before other rows, in either direction.
            var fenvavel1 = node1 is NetworkGridFenvavelRootNode;
            var fenvavel2 = node2 is NetworkGridFenvavelRootNode;
            var result = 0;
            if (fenvavel1 != fenvavel2)
            {
                if (fenvavel1 && !fenvavel2)
                    result = -1;
                else
                    result = 1;
            }
            else
            {
    			// Descriptors apply in order; the first nonzero comparison decides and later ones
    			// only break ties.
    			foreach (var sort in gridDevices.SortDescriptors)
    			{
    				if (IsIPAddress(sort))
    				{
    					// IP addresses compare as unsigned numbers, so an address ending in .10 sorts
    					// after one ending in .9 and 192.x after 10.x. A missing node or value counts
    					// as 0; an address that could not be parsed (-1) sorts last.
    					var ip1 = node1?.IPValue ?? 0;
    					var ip2 = node2?.IPValue ?? 0;
    					result = ((uint)ip1).CompareTo((uint)ip2);
    				}
    				else
    				{
    					// Other columns compare as current-culture strings, and string.Compare
    					// puts null before any string.
    					var value1 = node1?[sort.PropertyName]?.ToString();
    					var value2 = node2?[sort.PropertyName]?.ToString();
    					result = string.Compare(value1, value2, StringComparison.CurrentCulture);
    				}

    				if (sort.Direction == ListSortDirection.Descending)
    					result = -result;

    				if (result != 0)
    					break;
    			}
            }

			e.SortResult = result;
			e.Handled = true;
		}

		void gridDevices_SelectionChanged(object sender, EventArgs e)
		{
			SelectionChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Only a left double-click on a data cell bound to a node raises NodeActivated.
		/// </summary>
		private void gridDevices_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button.HasFlag(MouseButtons.Left))
			{
				var element = gridDevices.ElementTree.GetElementAtPoint(e.Location);
				var dataElement = element as GridDataCellElement;
				if (dataElement != null)
				{
					var node = dataElement.RowInfo.DataBoundItem as NetworkGridNode;
					if (node != null)
						NodeActivated?.Invoke(this, new NetworkGridViewEventArgs(node));
				}
			}
		}

		/// <summary>
		/// Enter activates the selected node and is consumed; with no selection it passes on
		/// normally.
		/// </summary>
		private void gridDevices_BeforeProcessDialogKey(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				var node = SelectedItem;
				if (node != null)
				{
					e.Handled = true;
					NodeActivated?.Invoke(this, new NetworkGridViewEventArgs(node));
				}
			}
		}

		/// <summary>
		/// Data cells try, in order, the multi-selection menu, the custom group menu, then the host
		/// menu for a single row; a multi-selection fitting neither is cancelled. Header cells get
		/// the column chooser.
		/// </summary>
		private void gridDevices_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
		{
			var cell = e.ContextMenuProvider as GridDataCellElement;
			if (cell != null)
			{
				if (!ShowMenuForSelectedDevices(e) && !ShowMenuForGroupNode(cell, e))
				{
					if (gridDevices.SelectedRows.Count <= 1)
						FireContextMenuNeeded(cell, e);
					else
						e.Cancel = true;
				}
			}
			else if (e.ContextMenuProvider is GridHeaderCellElement)
			{
				e.ContextMenu = mColumnChooser.DropDown;
				e.Cancel = false;
			}
		}

		/// <summary>
		/// Cell elements are reused for different rows, so Name and Connection cells set their
		/// image every time and other cells reset locally set image properties. Data cells never
		/// draw a border; other cells have their local border setting reset.
		/// </summary>
		private void gridDevices_ViewCellFormatting(object sender, CellFormattingEventArgs e)
		{
			bool? overrideBorder = null;

			var cell = e.CellElement;
			if (cell is GridDataCellElement)
			{
				cell.DrawBorder = false;
				overrideBorder = false;

				var node = GetNode(e.Row);

				if (cell.ColumnInfo.Name == "Name")
				{
					SetCellElementImage(cell, node?.Image);
				}
				else if (cell.ColumnInfo.Name == "Connection")
				{
					SetCellElementImage(cell, node?.ConnectionImage);
				}
				else
				{
					cell.ResetValue(GridVisualElement.ImageProperty, Telerik.WinControls.ValueResetFlags.Local);
					cell.ResetValue(GridVisualElement.ImageAlignmentProperty, Telerik.WinControls.ValueResetFlags.Local);
					cell.ResetValue(GridVisualElement.TextImageRelationProperty, Telerik.WinControls.ValueResetFlags.Local);
				}
			}

			if (overrideBorder == null)
				cell.ResetValue(GridVisualElement.DrawBorderProperty, Telerik.WinControls.ValueResetFlags.Local);
		}

		/// <summary>
		/// Only custom group rows can be edited, which is how groups are renamed; every other row
		/// cancels.
		/// </summary>
		private void gridDevices_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
		{
			var node = GetNode(e.Row) as NetworkGridDeviceGroupNode;
			e.Cancel = !(node?.Enumerator is GroupDeviceEnumerator);
		}

		/// <summary>
		/// Caps the text editor at 64 characters.
		/// </summary>
		private void gridDevices_CellEditorInitialized(object sender, GridViewCellEventArgs e)
		{
			var editorElement = e.ActiveEditor as RadTextBoxEditor;
			if (editorElement != null)
				editorElement.MaxLength = MaxNameCharacters;
		}

		#endregion
	}
}
