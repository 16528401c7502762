/*
 * A WinForms user control that acts as the view for editing a composite expression built from
 * sub-regions. A Telerik grid lists the sub-regions, toolbar buttons add, remove and reorder them,
 * and a split panel holds one property editor per shape type. Every user action is forwarded to a
 * CompositeEditController, which the constructor creates with this control as its view. The
 * controller then drives the screen back through the ICompositeEditView members: it fills the
 * bound item list, sets the selection, enables buttons and shows editors. The grid is only
 * configured and bound in OnLoad, and Initialize refreshes the editor limits before the controller
 * initializes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight.Graphic;
using Telerik.WinControls;
using Telerik.WinControls.UI;

#endregion

namespace Cognex.InSight.Controls.Display.Internal {
    partial class CompositeEditControl : UserControl, ICompositeEditView {
        #region internal classes

        /// <summary>
        /// One grid row. The grid is data-bound to a list of these, so its three string properties
        /// are what the grid displays as columns.
        /// </summary>
        private class CompositeEditItem
        {
            public String Index { get; set; }
            public String Type { get; set; }
            public String Operation { get; set; }
        }
        #endregion

        #region Private Data Members

        // the list of control items
        readonly BindingList<CompositeEditItem> mItems;

        // the shared controller
        readonly CompositeEditController mController;

        // the per-graphic property controls
        internal CompositeEditRegionControl mRegionCtrl;
        internal CompositeEditCircleControl mCircleCtrl;
        internal CompositeEditAnnulusControl mAnnulusCtrl;
        internal CompositeEditPolygonControl mPolygonCtrl;

        #endregion

        #region Public Methods

        /// <summary>
        /// InitializeComponent must run first, because the command bar strip it creates is touched
        /// on the next lines. mItems is created before the controller, so the list already exists
        /// whenever the controller calls back into this view.
        /// </summary>
        public CompositeEditControl() {
            this.InitializeComponent();
            // Collapsing the grip and overflow button leaves the strip as a fixed toolbar that
            // cannot be dragged or overflowed.
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // initialize the list of sub-region items
            this.mItems = new BindingList<CompositeEditItem>();

            // setup the controller
            this.mController = new CompositeEditController( this );

            // create the per-graphic property controls
            this.mRegionCtrl = new CompositeEditRegionControl( this.mController ) {
                                                                                  Dock = DockStyle.Fill,
                                                                                  Visible = false
                                                                              };
            // All four editors are docked Fill in the same Panel2 and start hidden, so they
            // overlap. Which one shows is decided only by the Show*EditFields setters the
            // controller calls.
            this.splitContainer1.Panel2.Controls.Add( this.mRegionCtrl );

            this.mCircleCtrl = new CompositeEditCircleControl( this.mController ) {
                                                                                  Dock = DockStyle.Fill,
                                                                                  Visible = false
                                                                              };
            this.splitContainer1.Panel2.Controls.Add( this.mCircleCtrl );

            this.mAnnulusCtrl = new CompositeEditAnnulusControl( this.mController ) {
                                                                                    Dock = DockStyle.Fill,
                                                                                    Visible = false
                                                                                };
            this.splitContainer1.Panel2.Controls.Add( this.mAnnulusCtrl );

            this.mPolygonCtrl = new CompositeEditPolygonControl( this.mController ) {
                                                                                     Dock = DockStyle.Fill,
                                                                                     Visible = false
                                                                                 };
            this.splitContainer1.Panel2.Controls.Add( this.mPolygonCtrl );
        }

        /// <summary>
        /// The grid is set up here rather than in the constructor, after base.OnLoad has raised the
        /// Load event.
        /// </summary>
        protected override void OnLoad( EventArgs e ) {
            base.OnLoad( e );
            this.InitializeGridView();
        }

        private void InitializeGridView() {

            this.mListRegions.SetPropertiesToList( true );
            this.mListRegions.UseSmallStyleGridView();
            // The selection handler is attached before the data source is assigned, so selection
            // changes caused by binding also reach the controller.
            this.mListRegions.SelectionChanged += this.mListRegions_SelectionChanged;

            this.mListRegions.DataSource = this.mItems;
        }

        /// <summary>
        /// Copies up to the first three sub-item texts into Index, Type and Operation, in that
        /// order, and leaves any missing field as an empty string. Example: sub-items "1" and
        /// "Circle" give Index "1", Type "Circle" and Operation "".
        /// </summary>
        private CompositeEditItem CreateItem( ListViewItem item ) {
            var result = new CompositeEditItem {
                                                   Index = "",Operation = "",Type = ""
                                               };
            if( item.SubItems.Count > 0 ) {
                result.Index = item.SubItems[0].Text;
                if( item.SubItems.Count > 1 ) {
                    result.Type = item.SubItems[1].Text;
                    if( item.SubItems.Count > 2 ) {
                        result.Operation = item.SubItems[2].Text;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Limits on all four editors are refreshed before the controller initializes. That way
        /// they are in place before the controller starts pushing values to the editors.
        /// </summary>
        public void Initialize( SolmetorCellLocation currentCell,bool propertySheet ) {
            this.mRegionCtrl.UpdateLimits();
            this.mCircleCtrl.UpdateLimits();
            this.mAnnulusCtrl.UpdateLimits();
            this.mPolygonCtrl.UpdateLimits();
            this.mController.Initialize( currentCell,propertySheet);
        }

        /// <summary>
        /// Allows the view to initiate editing.
        /// </summary>
        public void OnEditGraphic() {
            this.mController.OnEditGraphic();
        }

        #endregion

        #region ICompositeEditView Members

        /// <summary>
        /// Gets or sets the SolmetorInSight this view should connect to.
        /// </summary>
        public SolmetorInSight InSight {
            // Pure pass-through: the controller holds the value, and this control keeps no copy.
            get {
                return this.mController.InSight;
            }
            set {
                this.mController.InSight = value;
            }
        }

        /// <summary>
        /// Returns the DisplayInterface this view should grab the zoom/pan status from.
        /// </summary>
        public SolmetorInSightDisplay Display {
            get {
                return this.mController.Display;
            }
            set {
                this.mController.Display = value;
            }
        }

        /// <summary>
        /// Gets or sets the composite expression to edit.
        /// </summary>
        public String Expression {
            get {
                return this.mController.Expression;
            }
            set {
                this.mController.Expression = value;
            }
        }

        /// <summary>
        /// Raised only by HandleArgUpdates, when the controller asks the view to process argument
        /// updates.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        /// <summary>
        /// Begin and End bracket a batch of list changes from the controller and must be called in
        /// pairs.
        /// </summary>
        void ICompositeEditView.BeginSubRegionListUpdate() {
            this.mListRegions.BeginUpdate();
        }
        void ICompositeEditView.EndSubRegionListUpdate() {
            this.mListRegions.EndUpdate();
        }

        void ICompositeEditView.ClearSubRegionList() {
            this.mItems.Clear();
        }

        /// <summary>
        /// The focused index makes that row current, and a negative index clears the current row.
        /// FocusedItemIndex must be below the row count, or the Rows indexer fails. Then every row
        /// is selected exactly when its index appears in SelectedItems. Example: SelectedItems
        /// {0,2} with focus 2 makes row 2 current and selects rows 0 and 2, deselecting the rest.
        /// </summary>
        void ICompositeEditView.SetListSelection(int[] SelectedItems, int FocusedItemIndex) {
            if (FocusedItemIndex >= 0) {
                var row = this.mListRegions.Rows[FocusedItemIndex];
                this.mListRegions.CurrentRow = row;
            }
            else if (this.mListRegions.CurrentRow != null) {
                this.mListRegions.CurrentRow = null;
            }
            // A null array is treated as empty, so the loop below deselects every row.
            var items = SelectedItems ?? new int[0];
            foreach (var r in this.mListRegions.Rows) {
                r.IsSelected = Array.IndexOf( items,r.Index ) >= 0;
            }
        }

        void ICompositeEditView.AddSubRegionListItems(ListViewItem[] items) {
            // Each ListViewItem is converted by CreateItem and appended in the given order.
            this.mItems.AddRange( items.Select(  CreateItem ));
        }

        void ICompositeEditView.InsertSubRegionListItem(int ItemIndex,ListViewItem item) {
            // ItemIndex must lie between 0 and the current item count.
            this.mItems.Insert( ItemIndex,CreateItem( item ) );
        }

        void ICompositeEditView.UpdateSubRegionListItem(int ItemIndex,SolmetorCompositeSubregion subregion) {
            // The whole item is replaced rather than its properties changed. CompositeEditItem
            // raises no change notifications, but assigning through the BindingList indexer does,
            // so the grid redraws the row. The displayed index is one-based: ItemIndex 0 shows
            // "1". Operation and shape type become text through their type converters.
            this.mItems [ItemIndex] = new CompositeEditItem {
                                                                Index =  ( ItemIndex + 1 ).ToString(),
                                                                Operation = TypeDescriptor.GetConverter(subregion.Operation).ConvertToString(subregion.Operation),
                                                                Type = TypeDescriptor.GetConverter(subregion.ShapeType).ConvertToString(subregion.ShapeType)
                                                            };
        }

        void ICompositeEditView.AutoSizeSubRegionListColumns() {
            // Only the rows currently displayed are measured, so widths can change later as other
            // rows scroll into view.
            this.mListRegions.BestFitColumns( BestFitColumnMode.DisplayedDataCells );
        }

        /// <summary>
        /// The enable setters are write-only, and the controller decides each button's state.
        /// </summary>
        bool ICompositeEditView.EnableAddCtrl { set { this.mButtonAdd.Enabled = value; } }

        bool ICompositeEditView.EnableRemoveCtrl {
            set {
                this.mButtonRemove.Enabled = value;
            }
        }

        bool ICompositeEditView.EnableMoveUpCtrl {
            set {
                this.mButtonUp.Enabled = value;
            }
        }

        bool ICompositeEditView.EnableMoveDownCtrl { set { this.mButtonDown.Enabled = value; } }

        /// <summary>
        /// Each Show setter toggles one of the overlapping editors in Panel2.
        /// </summary>
        bool ICompositeEditView.ShowRegionEditFields {
            set { this.mRegionCtrl.Visible = value; }
        }

        bool ICompositeEditView.ShowCircleEditFields {
            set { this.mCircleCtrl.Visible = value; }

        }

        bool ICompositeEditView.ShowAnnulusEditFields {
            set { this.mAnnulusCtrl.Visible = value; }

        }

        bool ICompositeEditView.ShowPolygonEditFields {
            set { this.mPolygonCtrl.Visible = value; }

        }

        /// <summary>
        /// Location.Column maps to X and Location.Row to Y, the same mapping the circle and annulus
        /// setters use for their centers.
        /// </summary>
        void ICompositeEditView.SetRegionEditFieldValues(SolmetorGraphicRegion region,SolmetorCompositeOperation operation) {
            this.mRegionCtrl.X = region.Location.Column;
            this.mRegionCtrl.Y = region.Location.Row;
            this.mRegionCtrl.Wide = region.Width;
            this.mRegionCtrl.High = region.Height;
            this.mRegionCtrl.Rotation = region.Angle;
            this.mRegionCtrl.Curve = region.Curve;
            this.mRegionCtrl.Operation = operation;
        }

        void ICompositeEditView.SetCircleEditFieldValues(SolmetorGraphicCircle region,SolmetorCompositeOperation operation) {
            this.mCircleCtrl.X = region.Center.Column;
            this.mCircleCtrl.Y = region.Center.Row;
            this.mCircleCtrl.Radius = region.Radius;
            this.mCircleCtrl.Operation = operation;
        }

        void ICompositeEditView.SetAnnulusEditFieldValues(SolmetorGraphicAnnulus region,SolmetorCompositeOperation operation) {
            this.mAnnulusCtrl.X = region.Center.Column;
            this.mAnnulusCtrl.Y = region.Center.Row;
            this.mAnnulusCtrl.InnerRadius = region.InnerRadius;
            this.mAnnulusCtrl.OuterRadius = region.OuterRadius;
            this.mAnnulusCtrl.Operation = operation;
        }

        /// <summary>
        /// Unlike the other shapes, the polygon editor is given only the sub-region's index and
        /// operation, and no coordinates.
        /// </summary>
        void ICompositeEditView.RefreshPolygonValues(int index,SolmetorCompositeOperation operation) {
            this.mPolygonCtrl.CompositeIndex = index;
            this.mPolygonCtrl.Operation = operation;
        }

        /// <summary>
        /// The event is raised only when at least one handler is attached, with this control as
        /// sender.
        /// </summary>
        void ICompositeEditView.HandleArgUpdates() {
            if (this.ProcessArgumentUpdatesEvent != null)
                this.ProcessArgumentUpdatesEvent.Invoke( this,new EventArgs() );
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sends the indexes of all selected rows, plus the current row index or -1 when there is
        /// none. Example: rows 1 and 3 selected with row 3 current sends ([1,3], 3).
        /// </summary>
        void mListRegions_SelectionChanged(object sender,EventArgs e) {
            var imgs = ( from r in this.mListRegions.SelectedRows select r.Index ).ToArray();

            var currentIndex = -1;
            if( this.mListRegions.CurrentRow != null ) {
                currentIndex = this.mListRegions.CurrentRow.Index;
            }

            this.mController.OnSelectedRegionChanged(
                                imgs,
                                currentIndex );
        }

        /// <summary>
        /// Each Add menu item passes its own shape type to the controller's insert handler.
        /// </summary>
        private void annulusToolStripMenuItem1_Click(object sender,EventArgs e) {
            this.mController.OnInsertSubRegion( SolmetorCompositeShapeType.AnnulusType );
        }

        private void circleToolStripMenuItem1_Click(object sender,EventArgs e) {
            this.mController.OnInsertSubRegion( SolmetorCompositeShapeType.CircleType );
        }

        private void polygonToolStripMenuItem1_Click(object sender,EventArgs e) {
            this.mController.OnInsertSubRegion( SolmetorCompositeShapeType.PolygonType );
        }

        private void regionToolStripMenuItem1_Click(object sender,EventArgs e) {
            this.mController.OnInsertSubRegion( SolmetorCompositeShapeType.RegionType );
        }

        /// <summary>
        /// Remove, Up and Down pass no arguments. The controller acts on the selection it last
        /// received through OnSelectedRegionChanged.
        /// </summary>
        private void mButtonRemove_Click_1(object sender,EventArgs e) {
            this.mController.OnDeleteSubRegion();
        }

        private void mButtonUp_Click(object sender,EventArgs e) {
            this.mController.OnMoveUp();
        }

        private void mButtonDown_Click(object sender,EventArgs e) {
            this.mController.OnMoveDown();
        }
        #endregion
    }
}
