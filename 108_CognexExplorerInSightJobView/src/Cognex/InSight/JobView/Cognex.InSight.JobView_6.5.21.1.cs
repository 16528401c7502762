namespace Cognex.InSight.JobView
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Linq;
   using System.Text;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Reflection;

   using Telerik.WinControls.UI;

   using Cognex.InSight;
   using Cognex.InSight.Controls.UI;
   using Cognex.InSight.Controls.Display;
   using Cognex.InSight.JobView.Resources;

   namespace UserAccess
   {
      /// <summary>
      /// Docked panel view. It holds the rows the grid shows and forwards the sensor and the
      /// display to its controller. The controller adds, removes and inserts rows one at a time
      /// through Add, Remove and Insert, so the grid only repaints rows that changed.
      /// </summary>
      public class CellPermissionsPaletteControl : UserControl, ICellPermissionsPaletteView
      {
         readonly CellPermissionsPaletteController mController;
         readonly List<CellPermissionsPaletteItem> mInternalList;
         readonly BindingList<CellPermissionsPaletteItem> mItems;
         private System.ComponentModel.IContainer components;
         private Cognex.InSight.Controls.UI.GridView gridCellPermissions;

         /// <summary>
         /// Default constructor.
         /// </summary>
         public CellPermissionsPaletteControl()
         {
            // InitializeGrid must follow InitializeComponent, because the grid field is created
            // there.
            InitializeComponent();
            InitializeGrid();

            // mItems wraps mInternalList rather than copying it. A change made through mItems
            // raises a grid notification and also shows up in the list that Permissions returns.
            mInternalList = new List<CellPermissionsPaletteItem>();
            mItems = new BindingList<CellPermissionsPaletteItem>(mInternalList);
            // The controller is created last because it keeps this view. The constructor doesn't
            // call back into the view, so the fields above only need to exist before the first
            // InSight assignment.
            mController = new CellPermissionsPaletteController(this);
         }

         /// <summary>
         /// Disable all of the unused grid features.
         /// </summary>
         void InitializeGrid()
         {
            // With ShowNoDataText off, an empty list shows a blank grid and no placeholder text.
            gridCellPermissions.SetPropertiesToList(false);
            gridCellPermissions.ShowColumnHeaders = true;
            gridCellPermissions.StandardTab = true;
            gridCellPermissions.ShowNoDataText = false;
         }

         /// <summary>
         /// Move the image display to the location of the selected cell.
         /// </summary>
         void GoToSelectedCell()
         {
            // Only the first selected row is used, even if several rows are selected.
            if (gridCellPermissions.SelectedRows.Count > 0)
            {
               GridViewRowInfo row = gridCellPermissions.SelectedRows[0];
               if (row == null)
               {
                  return;
               }
               // The cast gives null if the row is not bound to a palette item. OnPermissionClick
               // ignores null.
               CellPermissionsPaletteItem item = row.DataBoundItem as CellPermissionsPaletteItem;
               mController.OnPermissionClick(item);
            }
         }

         /// <summary>
         /// Gets or sets the array of permission items.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
         public List<CellPermissionsPaletteItem> Permissions
         {
            // This returns the live backing list, not a copy. The controller reads it while it
            // edits through Add, Remove and Insert, so it always sees the current rows. Editing
            // this list directly sends the grid no notification.
            get { return mInternalList; }
            set
            {
               // Clearing and adding one item at a time raises a notification for each step. A
               // null value throws once the loop starts, after the list has already been cleared.
               mItems.Clear();
               foreach (CellPermissionsPaletteItem item in value)
               {
                  mItems.Add(item);
               }
            }
         }

         /// <summary>
         /// Add a new item to the list.
         /// </summary>
         /// <param name="item">The item to add.</param>
         public void Add(CellPermissionsPaletteItem item)
         {
            mItems.Add(item);
         }

         /// <summary>
         /// Remove a new item from the list.
         /// </summary>
         /// <param name="item">The item to remove.</param>
         public void Remove(CellPermissionsPaletteItem item)
         {
            mItems.Remove(item);
         }

         /// <summary>
         /// Insert a new item to the list.
         /// </summary>
         /// <param name="index">The position to insert the new item.</param>
         /// <param name="item">The item to add.</param>
         public void Insert(int index, CellPermissionsPaletteItem item)
         {
            mItems.Insert(index, item);
         }

         /// <summary>
         /// Update the permission name. This will not trigger a list reset event.
         /// </summary>
         /// <param name="uid">The user defined permission UID</param>
         /// <param name="permission">The new permission name.</param>
         public void Update(string uid, string permission)
         {
            // Several rows can share a UID, one for each tagged cell, so every match is updated
            // and the loop doesn't stop at the first one.
            for (int i = 0; i < mItems.Count; i++)
            {
               if (Cognex.InSight.UserAccess.Internal.CustomPrivilegeIDComparison.Equals(mItems[i].UID, uid))
               {
                  mItems[i].Permission = permission;
                  // ResetItem raises a change only for row i. The grid repaints that row without
                  // rebinding the whole list. A row's position is not changed even if its new name
                  // sorts differently.
                  mItems.ResetItem(i);
               }
            }
         }

         #region ICellPermissionsPaletteView specific overrides.
         /// <summary>
         /// Both properties pass straight through to the controller. Setting InSight re-subscribes
         /// to the sensor events, rebuilds the list and updates the enabled state.
         /// </summary>
         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
         public SolmetorInSight InSight
         {
            get { return mController.InSight; }
            set { mController.InSight = value; }
         }

         [Browsable(false)]
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
         public SolmetorInSightDisplay Display
         {
            get { return mController.Display; }
            set { mController.Display = value; }
         }
         #endregion

         protected override void OnLoad(EventArgs e)
         {
            base.OnLoad(e);

            // Bind the list to the grid. We set the binding here because setting the binding in the 
            // constructor will throw an exception when using the WinForm designer.
            gridCellPermissions.DataSource = mItems;

            // These columns are looked up by the property names of CellPermissionsPaletteItem.
            // Renaming UID, Permission or Location breaks these lookups. The UID column is hidden
            // because it is only used for matching.
            gridCellPermissions.Columns["UID"].IsVisible = false;

            // Set the permission column header and prevent sort.
            GridViewDataColumn column = gridCellPermissions.Columns["Permission"];
            column.HeaderText = Cognex.InSight.JobView.Resources.JobView.Permission;
            // Sorting is turned off because the controller keeps the rows in CompareTo order and
            // inserts new rows by binary search against that order. A user sort would break the
            // search.
            column.AllowSort = false;
            
            // Set the location column header and prevent sort.
            column = gridCellPermissions.Columns["Location"];
            column.HeaderText = Cognex.InSight.JobView.Resources.JobView.Location;
            column.AllowSort = false;

            // Add grid event handlers.
            gridCellPermissions.SelectionChanged += gridCellPermissions_SelectionChanged;
            // The handlers are attached only after the data source is set, so binding the grid
            // doesn't move the display. Double-click lets the user jump to the same selected row
            // again, which raises no selection change.
            gridCellPermissions.DoubleClick += gridCellPermissions_DoubleClick;
         }

         //  Set the display image view to the currently selected permission.
         void gridCellPermissions_SelectionChanged(object sender, EventArgs e)
         {
            GoToSelectedCell();
         }

         //  Set the display image view to the currently selected permission.
         void gridCellPermissions_DoubleClick(object sender, EventArgs e)
         {
            GoToSelectedCell();
         }

         protected override void Dispose(bool disposing)
         {
            // Setting InSight to null unsubscribes the controller from the sensor events, clears
            // the rows and disables the view. This runs before base.Dispose, while the grid still
            // exists.
            if (disposing)
            {
               // Cleanup the controller windows forms and SolmetorInSightDisplay.
               Display = null;
               InSight = null;
               if (components != null)
               {
                  components.Dispose();
               }
            }
            base.Dispose(disposing);
         }

         /// <summary>
         /// This method is required for Windows Forms designer support.
         /// Do not change the method contents inside the source code editor. The Forms designer might
         /// not be able to load this method if it was changed manually.
         /// </summary>
         #region Generated code
         private void InitializeComponent()
         {
            this.gridCellPermissions = new Cognex.InSight.Controls.UI.GridView();
            ( (System.ComponentModel.ISupportInitialize)(this.gridCellPermissions) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)(this.gridCellPermissions.MasterTemplate) ).BeginInit();
            this.SuspendLayout();
            // 
            // gridCellPermissions
            // 
            this.gridCellPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCellPermissions.Location = new System.Drawing.Point(0, 0);
            this.gridCellPermissions.MasterTemplate.AllowCellContextMenu = false;
            this.gridCellPermissions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridCellPermissions.Name = "gridCellPermissions";
            this.gridCellPermissions.ShowCellToolTips = false;
            this.gridCellPermissions.Size = new System.Drawing.Size( 150, 150 );
            this.gridCellPermissions.TabIndex = 0;
            // 
            // CellPermissionsPaletteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.gridCellPermissions );
            this.Name = "CellPermissionsPaletteControl";
            ( (System.ComponentModel.ISupportInitialize)(this.gridCellPermissions.MasterTemplate) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)(this.gridCellPermissions) ).EndInit();
            this.ResumeLayout( false );
         }
         #endregion

         /// <summary>
         /// Explicit interface member. The controller's enable and disable reach the UserControl,
         /// and that also enables or disables the grid inside it.
         /// </summary>
         bool ICellPermissionsPaletteView.Enabled
         {
            get
            {
               return base.Enabled;
            }
            set
            {
               base.Enabled = value;
            }
         }
      }

      /// <summary>
      /// Keeps the view's rows in step with the user-defined privilege tags in the sensor's cell
      /// results. It also enables the view only while the sensor is online and not acquiring live
      /// images.
      /// </summary>
      public class CellPermissionsPaletteController
      {
         SolmetorInSight mInSight;
         readonly ICellPermissionsPaletteView mView;
         /// <summary>
         /// True while RebuildPermissions edits the rows. Selection changes caused by those edits
         /// must not move the display.
         /// </summary>
         bool mInternalChange;
         static readonly Cognex.Explorer.FuncEqualityComparer<CellPermissionsPaletteItem> equalityComparer;

         static CellPermissionsPaletteController()
         {
            // The diff in RebuildPermissions compares items by UID and location only, through
            // ItemEquals and GetItemHashCode. Because of that, a renamed permission is kept and
            // renamed in place instead of being removed and added again.
            equalityComparer = new Cognex.Explorer.FuncEqualityComparer<CellPermissionsPaletteItem>( ItemEquals, GetItemHashCode );
         }

         static bool ItemEquals( CellPermissionsPaletteItem a, CellPermissionsPaletteItem b )
         {
            // The permission name is left out on purpose so that a rename is not treated as a new
            // item. GetItemHashCode must use the same two fields.
            return Cognex.InSight.UserAccess.Internal.CustomPrivilegeIDComparison.Equals(a.UID, b.UID) && a.Location == b.Location;
         }

         static int GetItemHashCode( CellPermissionsPaletteItem a )
         {
            // Standard 17/23 combination. For example, UID hash 5 and location hash 2 give (17*23
            // + 5)*23 + 2 = 9110. The arithmetic is unchecked by default, so overflow wraps and
            // doesn't throw.
            int hashCode = 17;
            hashCode = hashCode * 23 + Cognex.InSight.UserAccess.Internal.CustomPrivilegeIDComparison.GetHashCode(a.UID);
            hashCode = hashCode * 23 + a.Location.GetHashCode();
            return hashCode;
         }

         /// <summary>
         /// Constructor
         /// </summary>
         public CellPermissionsPaletteController(ICellPermissionsPaletteView view)
         {
            mView = view;
         }

         /// <summary>
         /// Rebuilds the list of cell permissions and updates the tool palette control.
         /// </summary>
         void RebuildPermissions()
         {
            // Set general change state.
            mInternalChange = true;

            // Create a new list of permission items to reflect the internal state.
            List<CellPermissionsPaletteItem> newItems = new List<CellPermissionsPaletteItem>();
            // A missing sensor, missing results or a disconnected sensor produce an empty list.
            // The diff below then removes every row. A sensor that is connected but offline still
            // lists its permissions.
            if ((mInSight != null) && (mInSight.Results != null) && (mInSight.State != SolmetorInSightState.Disconnected))
            {
               Cognex.InSight.Internal.SolmetorCellTagCollection tags = mInSight.Results.CellTags;
               if (tags != null)
               {
                  Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeProvider priProv = new Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeProvider(mInSight.GetInternalIsp());
                  Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeInfo udpInfo = Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeInfo.Read(priProv);
                  // A null list of custom privileges is treated as empty, so Find below is always
                  // called on a list.
                  List<Cognex.InSight.UserAccess.Internal.SolmetorPrivilege> defs = udpInfo.CustomPrivileges ?? new List<Cognex.InSight.UserAccess.Internal.SolmetorPrivilege>();
                  foreach (Cognex.InSight.Internal.SolmetorCellTag tag in tags)
                  {
                     Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeTag pt = Cognex.InSight.UserAccess.Internal.SolmetorUserDefinedPrivilegeTag.FromTag( tag );
                     // Cell tags that don't yield a user-defined privilege tag are skipped.
                     if (pt != null)
                     {
                        // See if we find a match of the UID
                        Cognex.InSight.UserAccess.Internal.SolmetorPrivilege privilege = defs.Find( (p) => Cognex.InSight.UserAccess.Internal.CustomPrivilegeIDComparison.Equals( p.UID, pt.UID) );
                        // A tag whose UID matches no defined privilege is not listed.
                        if (privilege != null)
                        {
                           // Look for the range of cells tagged with this UID.
                           foreach (SolmetorCellLocation location in tag.CellRange)
                           {
                              // Each cell in the tagged range becomes its own row, so one tag over
                              // three cells gives three rows with the same UID.
                              newItems.Add( new CellPermissionsPaletteItem { 
                                 Location = location, 
                                 Permission = privilege.GetBestLocalizedName( null ),
                                 UID = pt.UID
                              } );
                           }
                        }
                     }
                  }
               }
            }
            // Sorting gives addList the CompareTo order, because Except keeps the order of its
            // first sequence. New items that belong at the end are then appended without a search.
            newItems.Sort();

            // Update the list of items. We do this manually to maximize update performance by only updating
            // changed cells instead of making to much change notifications to the control which would trigger
            // painting of the controls.
            List<CellPermissionsPaletteItem> activeList = mView.Permissions;
            // Removals run first, so the additions below search a list that holds only surviving
            // rows, still in sorted order. Except also drops duplicate UID and location pairs.
            List<CellPermissionsPaletteItem> removeList = activeList.Except( newItems, equalityComparer ).ToList();
            if (removeList.Count > 0)
            {
               foreach (CellPermissionsPaletteItem item in removeList)
               {
                  mView.Remove( item );
               }
            }

            // Find an add new items. 
            List<CellPermissionsPaletteItem> addList = newItems.Except( activeList, equalityComparer ).ToList();
            if (addList.Count > 0)
            {
               // Permissions returns the same backing list, so activeList already reflects the
               // removals and each add made in this loop.
               activeList = mView.Permissions;
               foreach (CellPermissionsPaletteItem item in addList)
               {
                  if (activeList.Count == 0)
                  {
                     mView.Add( item );
                  }
                  else if (activeList[activeList.Count - 1].CompareTo( item ) < 0)
                  {
                     mView.Add( item );
                  }
                  else
                  {
                     // BinarySearch requires activeList to be in CompareTo order. A negative
                     // result is the bitwise complement of the insertion point. For [A, C],
                     // inserting B returns ~1 = -2, and ~(-2) = 1 puts B between them.
                     int addPosition = activeList.BinarySearch( item );
                     // A non-negative result means a row with the same name, row and column is
                     // already there, so the item is not inserted again.
                     if (addPosition < 0)
                     {
                        mView.Insert( ~addPosition, item );
                     }
                  }
               }
            }


            // For all items, update the permissions.
            foreach (CellPermissionsPaletteItem newItem in newItems)
            {
               // This runs after the adds and pushes the current names onto rows that the diff
               // kept. Each call scans every row, and it resets matching rows even when the name
               // is unchanged.
               mView.Update( newItem.UID, newItem.Permission );
            }

            // Set general change state.
            mInternalChange = false;
         }

         /// <summary>
         /// Update the overall enabled state of the view.
         /// </summary>
         void UpdateViewEnabled()
         {
            bool connected = false;
            bool live = false;
            if (mInSight != null)
            {
               // Only the Online state counts, so any other state disables the view. The list
               // itself is rebuilt only on results changes and on sensor assignment.
               connected = mInSight.State == SolmetorInSightState.Online;
               live = mInSight.LiveAcquisition;
            }
            // The view is enabled only when the sensor is online and not acquiring live images.
            mView.Enabled = connected && !live;
         }

         /// <summary>
         /// Get or set the SolmetorInSightDisplay control to be used to display images.
         /// </summary>
         public Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
         {
            get;
            set;
         }

         /// <summary>
         /// Gets or sets the SolmetorInSight object to use
         /// </summary>
         public SolmetorInSight InSight
         {
            get { return mInSight; }
            set
            {
               // The handlers are detached from the old sensor before the field is replaced.
               // Otherwise the old sensor would keep rebuilding this view.
               if (mInSight != null)
               {
                  mInSight.ResultsChanged -= mInSight_ResultsChanged;
                  mInSight.StateChanged -= mInSight_StateChanged;
                  mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
               }

               mInSight = value;

               if (mInSight != null)
               {
                  mInSight.ResultsChanged += mInSight_ResultsChanged;
                  mInSight.StateChanged += mInSight_StateChanged;
                  mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
               }

               // Rebuild and enable at once, so the view matches the new sensor without waiting
               // for its next event. A null sensor clears the rows and disables the view.
               RebuildPermissions();
               UpdateViewEnabled();
            }
         }

         void mInSight_LiveAcquisitionChanged(object sender, EventArgs e)
         {
            UpdateViewEnabled();
         }

         void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
         {
            UpdateViewEnabled();
         }

         void mInSight_ResultsChanged(object sender, EventArgs e)
         {
            try
            {
               RebuildPermissions();
            }
            catch (NullReferenceException)
            {
               // There has been a case where a SolmetorInSight object has become disposed in the 
               // small window from this event was fired until it was handled. This causes
               // RebuildPermissions to access a null SolmetorInSight and throw an exception.
               // The decision is to catch and ignore this exception rather than do a heavy
               // weight thread/dispose safe object.
               mInternalChange = false;
            }
         }

         /// <summary>
         /// Jump to the selected cell.
         /// </summary>
         /// <param name="permission">The selected permission object.</param>
         public void OnPermissionClick(CellPermissionsPaletteItem permission)
         {
            if (permission != null)
            {
               // Jumps requested while a rebuild is editing the rows are ignored, as are jumps
               // when no display is set.
               if ((Display != null) && (!mInternalChange))
               {
                  Display.GotoCell(permission.Location);
               }
            }
         }
      }

      /// <summary>
      /// One row of the palette: a permission name and one cell it protects. The UID links the row
      /// back to its privilege.
      /// </summary>
      public class CellPermissionsPaletteItem :IComparable<CellPermissionsPaletteItem>
      {
         /// <summary> Gets or Sets the Permission Name </summary>
         public string Permission { get; set; }
         /// <summary> Gets or Sets the Cell Location </summary>
         public SolmetorCellLocation Location { get; set; }
         /// <summary> Gets or Sets the associated cell tag UID </summary>
         public string UID { get; set; }

         /// <summary>
         /// Orders rows by permission name, then by row, then by column. For example, ("Admin",
         /// R2C1) comes before ("Admin", R3C0), which comes before ("Operator", R0C0).
         /// string.Compare uses the current culture and puts a null name before any other name. A
         /// null other throws.
         /// </summary>
         public int CompareTo(CellPermissionsPaletteItem other)
         {
            int result = string.Compare( Permission, other.Permission );
            if (result == 0)
            {
               result = Location.Row.CompareTo( other.Location.Row );
               if (result == 0)
               {
                  result = Location.Column.CompareTo( other.Location.Column );
               }
            }
            return result;
         }
      }
   }

   namespace Resources
   {
      /// <summary>
      ///   A strongly-typed resource class, for looking up localized strings, etc.
      /// </summary>
      // This class was auto-generated by the StronglyTypedResourceBuilder
      // class via a tool like ResGen or Visual Studio.
      // To add or remove a member, edit your .ResX file then rerun ResGen
      // with the /str option, or rebuild your VS project.
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
      internal class JobView {
         
         /// <summary>
         /// Created lazily on first use with no lock. If two threads race, each may build a
         /// ResourceManager and the last assignment is kept. Both read the same resources.
         /// </summary>
         private static global::System.Resources.ResourceManager resourceMan;
         
         /// <summary>
         /// While this is null, GetString looks strings up in the thread's current UI culture.
         /// </summary>
         private static global::System.Globalization.CultureInfo resourceCulture;

         [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
         internal JobView() {
         }
         /// <summary>
         ///   Returns the cached ResourceManager instance used by this class.
         /// </summary>
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Resources.ResourceManager ResourceManager {
            get {
               if (object.ReferenceEquals(resourceMan, null)) {
                  // The base name must match the embedded resource for the .resx file. A wrong
                  // name makes the lookups fail when they run, not when the code is compiled.
                  global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.InSight.JobView.Resources.JobView", typeof(JobView).Assembly);
                  resourceMan = temp;
               }
               return resourceMan;
            }
         }
         
         /// <summary>
         ///   Overrides the current thread's CurrentUICulture property for all
         ///   resource lookups using this strongly typed resource class.
         /// </summary>
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Globalization.CultureInfo Culture {
            get {
               return resourceCulture;
            }
            set {
               resourceCulture = value;
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to The username must contain at least one non-whitespace character..
         /// </summary>
         internal static string AddEditUserInvalidUserName {
            get {
               return ResourceManager.GetString("AddEditUserInvalidUserName", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to The specified username already exists. Please select a new username..
         /// </summary>
         internal static string AddEditUserNameDuplicateError {
            get {
               return ResourceManager.GetString("AddEditUserNameDuplicateError", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Passwords must be between 4 and 60 characters..
         /// </summary>
         internal static string AddEditUserPasswordError {
            get {
               return ResourceManager.GetString("AddEditUserPasswordError", resourceCulture);
            }
         }
         
         internal static string AddEditUserVerifyPasswordError {
            get {
               return ResourceManager.GetString("AddEditUserVerifyPasswordError", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Autofocus Offset Factor.
         /// </summary>
         internal static string AutofocusOffset {
            get {
               return ResourceManager.GetString("AutofocusOffset", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Available Cells.
         /// </summary>
         internal static string AvailableCells {
            get {
               return ResourceManager.GetString("AvailableCells", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to 16 Bit.
         /// </summary>
         internal static string Bit16 {
            get {
               return ResourceManager.GetString("Bit16", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to 24 Bit.
         /// </summary>
         internal static string Bit24 {
            get {
               return ResourceManager.GetString("Bit24", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Bitmap Files.
         /// </summary>
         internal static string BitmapFiles {
            get {
               return ResourceManager.GetString("BitmapFiles", resourceCulture);
            }
         }

         internal static string FENVAVELJobTagSyncErrorCaption {
            get {
               return ResourceManager.GetString("FENVAVELJobTagSyncErrorCaption", resourceCulture);
            }
         }

         internal static string FENVAVELJobTagSyncErrorMessage {
            get {
               return ResourceManager.GetString("FENVAVELJobTagSyncErrorMessage", resourceCulture);
            }
         }

         internal static string ConfirmUsersDeleteMessage {
            get {
               return ResourceManager.GetString("ConfirmUsersDeleteMessage", resourceCulture);
            }
         }

         internal static string DateTime {
            get {
               return ResourceManager.GetString("DateTime", resourceCulture);
            }
         }

         internal static string DateTimeSettingsServerNameError {
            get {
               return ResourceManager.GetString("DateTimeSettingsServerNameError", resourceCulture);
            }
         }

         internal static string Disconnected {
            get {
               return ResourceManager.GetString("Disconnected", resourceCulture);
            }
         }

         internal static string DiscreteOnline {
            get {
               return ResourceManager.GetString("DiscreteOnline", resourceCulture);
            }
         }

         internal static string DiscreteRunMode {
            get {
               return ResourceManager.GetString("DiscreteRunMode", resourceCulture);
            }
         }

         internal static string FirmwareVersionMismatch {
            get {
               return ResourceManager.GetString("FirmwareVersionMismatch", resourceCulture);
            }
         }

         internal static string fsSummary2_ToolTipText {
            get {
               // Resource keys that contain dots are exposed as properties with underscores, but
               // the lookup uses the original dotted key.
               return ResourceManager.GetString("fsSummary2.ToolTipText", resourceCulture);
            }
         }

         internal static string Full {
            get {
               return ResourceManager.GetString("Full", resourceCulture);
            }
         }

         internal static string GeneralStringError {
            get {
               return ResourceManager.GetString("GeneralStringError", resourceCulture);
            }
         }

         internal static string grpCondition_Text_Condition {
            get {
               return ResourceManager.GetString("grpCondition.Text.Condition", resourceCulture);
            }
         }

         internal static string grpCondition_Text_ResultCell {
            get {
               return ResourceManager.GetString("grpCondition.Text.ResultCell", resourceCulture);
            }
         }

         internal static string Half {
            get {
               return ResourceManager.GetString("Half", resourceCulture);
            }
         }

         internal static string HostNameDialogTitle {
            get {
               return ResourceManager.GetString("HostNameDialogTitle", resourceCulture);
            }
         }

         internal static string ImageString {
            get {
               return ResourceManager.GetString("ImageString", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Index.
         /// </summary>
         internal static string Index {
            get {
               return ResourceManager.GetString("Index", resourceCulture);
            }
         }

         internal static string IO_NotResponding {
            get {
               return ResourceManager.GetString("IO_NotResponding", resourceCulture);
            }
         }

         internal static string IO_Ok {
            get {
               return ResourceManager.GetString("IO_Ok", resourceCulture);
            }
         }

         internal static string JobAndPostJobTimeFormat {
            get {
               return ResourceManager.GetString("JobAndPostJobTimeFormat", resourceCulture);
            }
         }

         internal static string JobTimeFormat {
            get {
               return ResourceManager.GetString("JobTimeFormat", resourceCulture);
            }
         }

         internal static string JobViewCategory {
            get {
               return ResourceManager.GetString("JobViewCategory", resourceCulture);
            }
         }

         internal static string JobViewDisplayName {
            get {
               return ResourceManager.GetString("JobViewDisplayName", resourceCulture);
            }
         }

         internal static string JobViewHelpTopic {
            get {
               return ResourceManager.GetString("JobViewHelpTopic", resourceCulture);
            }
         }

         internal static string JobViewName {
            get {
               return ResourceManager.GetString("JobViewName", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Jpeg Files.
         /// </summary>
         internal static string JpegFiles {
            get {
               return ResourceManager.GetString("JpegFiles", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Live.
         /// </summary>
         internal static string Live {
            get {
               return ResourceManager.GetString("Live", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Location.
         /// </summary>
         internal static string Location {
            get {
               return ResourceManager.GetString("Location", resourceCulture);
            }
         }

         internal static string mnuTextScaleMode_ToolTipText {
            get {
               return ResourceManager.GetString("mnuTextScaleMode.ToolTipText", resourceCulture);
            }
         }

         internal static string NativeOnline {
            get {
               return ResourceManager.GetString("NativeOnline", resourceCulture);
            }
         }

         internal static string NativeRunMode {
            get {
               return ResourceManager.GetString("NativeRunMode", resourceCulture);
            }
         }

         internal static string Offline {
            get {
               return ResourceManager.GetString("Offline", resourceCulture);
            }
         }

         internal static string Online {
            get {
               return ResourceManager.GetString("Online", resourceCulture);
            }
         }
         
         internal static string Options_RecordDefaultsCategory {
            get {
               return ResourceManager.GetString("Options.RecordDefaultsCategory", resourceCulture);
            }
         }

         internal static string Pause {
            get {
               return ResourceManager.GetString("Pause", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Permission.
         /// </summary>
         internal static string Permission {
            get {
               return ResourceManager.GetString("Permission", resourceCulture);
            }
         }

         internal static string Play {
            get {
               return ResourceManager.GetString("Play", resourceCulture);
            }
         }

         internal static string PlayNext {
            get {
               return ResourceManager.GetString("PlayNext", resourceCulture);
            }
         }

         internal static string PlayPrevious {
            get {
               return ResourceManager.GetString("PlayPrevious", resourceCulture);
            }
         }

         internal static string ProfilerErrorString {
            get {
               return ResourceManager.GetString("ProfilerErrorString", resourceCulture);
            }
         }

         internal static string ProfilerMilliseconds {
            get {
               return ResourceManager.GetString("ProfilerMilliseconds", resourceCulture);
            }
         }

         internal static string ProfilerPassString {
            get {
               return ResourceManager.GetString("ProfilerPassString", resourceCulture);
            }
         }

         internal static string ProgramMode {
            get {
               return ResourceManager.GetString("ProgramMode", resourceCulture);
            }
         }

         internal static string Quarter {
            get {
               return ResourceManager.GetString("Quarter", resourceCulture);
            }
         }

         internal static string Record {
            get {
               return ResourceManager.GetString("Record", resourceCulture);
            }
         }

         internal static string RecordFolderInvalidCharacterErrorProvider {
            get {
               return ResourceManager.GetString("RecordFolderInvalidCharacterErrorProvider", resourceCulture);
            }
         }

         internal static string RecordFolderInvalidFormatErrorProvider {
            get {
               return ResourceManager.GetString("RecordFolderInvalidFormatErrorProvider", resourceCulture);
            }
         }
        
         /// <summary>
         ///   Looks up a localized string similar to The specified path was too long..
         /// </summary>
         internal static string RecordFolderNameTooLongErrorProvider {
            get {
               return ResourceManager.GetString("RecordFolderNameTooLongErrorProvider", resourceCulture);
            }
         }

         internal static string RecordPlaybackDateTimeBmpFilenameFormat {
            get {
               return ResourceManager.GetString("RecordPlaybackDateTimeBmpFilenameFormat", resourceCulture);
            }
         }

         internal static string RecordPlaybackDateTimeJpgFilenameFormat {
            get {
               return ResourceManager.GetString("RecordPlaybackDateTimeJpgFilenameFormat", resourceCulture);
            }
         }

         internal static string RecordPlaybackImageBmpFilenameFormat {
            get {
               return ResourceManager.GetString("RecordPlaybackImageBmpFilenameFormat", resourceCulture);
            }
         }

         internal static string RecordPlaybackImageJpgFilenameFormat {
            get {
               return ResourceManager.GetString("RecordPlaybackImageJpgFilenameFormat", resourceCulture);
            }
         }

         internal static string ResetSensorCaption {
            get {
               return ResourceManager.GetString("ResetSensorCaption", resourceCulture);
            }
         }

         internal static string ResetSensorMessage {
            get {
               return ResourceManager.GetString("ResetSensorMessage", resourceCulture);
            }
         }

         internal static string ResumeNormal {
            get {
               return ResourceManager.GetString("ResumeNormal", resourceCulture);
            }
         }

         internal static string ResumeUpdates {
            get {
               return ResourceManager.GetString("ResumeUpdates", resourceCulture);
            }
         }

         internal static string RunMode {
            get {
               return ResourceManager.GetString("RunMode", resourceCulture);
            }
         }

         /// <summary>
         ///   Looks up a localized string similar to Save the focus position with job.
         /// </summary>
         internal static string SaveFocusPositionWithJob {
            get {
               return ResourceManager.GetString("SaveFocusPositionWithJob", resourceCulture);
            }
         }

         internal static string ServerShutdown {
            get {
               return ResourceManager.GetString("ServerShutdown", resourceCulture);
            }
         }

         internal static string Standard {
            get {
               return ResourceManager.GetString("Standard", resourceCulture);
            }
         }

         internal static string StopRecording {
            get {
               return ResourceManager.GetString("StopRecording", resourceCulture);
            }
         }

         /// <summary>
         ///   Looks up a localized string similar to Enable text resizing.
         /// </summary>
         internal static string TextScaleMode {
            get {
               return ResourceManager.GetString("TextScaleMode", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Use limits in sensor such as &quot;shrink&quot; or &quot;fixed&quot;.
         /// </summary>
         internal static string TextScaleModeDefault {
            get {
               return ResourceManager.GetString("TextScaleModeDefault", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Text size stays the same..
         /// </summary>
         internal static string TextScaleModeFixed {
            get {
               return ResourceManager.GetString("TextScaleModeFixed", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Text size increases or decreases depending on the width of the text.
         /// </summary>
         internal static string TextScaleModeScale {
            get {
               return ResourceManager.GetString("TextScaleModeScale", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to Scale text to fit available display width..
         /// </summary>
         internal static string TextScaleModeShrink {
            get {
               return ResourceManager.GetString("TextScaleModeShrink", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to ToolPalette.
         /// </summary>
         internal static string ToolPaletteHelpKeyword {
            get {
               return ResourceManager.GetString("ToolPaletteHelpKeyword", resourceCulture);
            }
         }
         
         internal static string ToolPaletteHelpTopic {
            get {
               return ResourceManager.GetString("ToolPaletteHelpTopic", resourceCulture);
            }
         }

         internal static string UnableToCompleteRequestedAction {
            get {
               return ResourceManager.GetString("UnableToCompleteRequestedAction", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to View Queued Results.
         /// </summary>
         internal static string ViewQueued {
            get {
               return ResourceManager.GetString("ViewQueued", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to View Queued Results and Pause.
         /// </summary>
         internal static string ViewQueuedResults_Pause {
            get {
               return ResourceManager.GetString("ViewQueuedResults.Pause", resourceCulture);
            }
         }
         
         /// <summary>
         ///   Looks up a localized string similar to View Queued Results and Run.
         /// </summary>
         internal static string ViewQueuedResults_Run {
            get {
               return ResourceManager.GetString("ViewQueuedResults.Run", resourceCulture);
            }
         }

         internal static string VisionTools {
            get {
               return ResourceManager.GetString("VisionTools", resourceCulture);
            }
         }

         internal static string WhatsNew {
            get {
               return ResourceManager.GetString("WhatsNew", resourceCulture);
            }
         }
      }
   }
   namespace Properties {
      
      
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal class Resources {
         
         private static global::System.Resources.ResourceManager resourceMan;
         
         private static global::System.Globalization.CultureInfo resourceCulture;
         
         [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
         internal Resources() {
         }

         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Resources.ResourceManager ResourceManager {
            get {
               if (object.ReferenceEquals(resourceMan, null)) {
                  // Separate resource set from JobView, with its own lazily created manager and
                  // culture override.
                  global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.InSight.JobView.Properties.Resources", typeof(Resources).Assembly);
                  resourceMan = temp;
               }
               return resourceMan;
            }
         }
         
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Globalization.CultureInfo Culture {
            get {
               return resourceCulture;
            }
            set {
               resourceCulture = value;
            }
         }
      }
   }
}
