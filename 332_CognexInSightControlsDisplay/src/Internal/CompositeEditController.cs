/*
 * Implements the controller behind a composite-region editor, which edits an ordered list of
 * subregions (regions, circles, annuli and polygons), each combined with an Add or Subtract
 * operation. The controller owns a SolmetorCompositeRegionEditor that holds the subregions, and it
 * drives an ICompositeEditView: it fills the subregion list, enables or disables the move, remove
 * and add controls, and loads the edit fields for the focused item. Each user command changes the
 * editor first, then calls Reinspect, then refreshes the list, the controls and the fields, and
 * finally highlights the selected subregions on the sensor display. The list always ends with one
 * blank row at index ItemCount, which serves as the insertion slot. The nested
 * PolygonSubRegionEditor and PolygonSubRegionController let the shared polygon editing controller
 * edit one polygon subregion by writing each change back into the composite.
 */
using Cognex.InSight;
using Cognex.InSight.Graphic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using System;
using System.Drawing;
using Cognex.InSight.Cell;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Controller class for all composite dialogs and controls.
    /// </summary>
    internal class CompositeEditController
    {
        #region Internal Classes

        /// <summary>
        /// This sub class allows a constituent polygon graphic to use the
        /// standard edit control for editing a polygon, by mapping the data back
        /// to the containing composite.
        /// </summary>
        internal class PolygonSubRegionEditor : IPolygonEditor
        {
            /// <summary>
            /// Position in the editor's SubRegions array. The setter can move it, so each property
            /// below reads the subregion again on every call and does not cache it.
            /// </summary>
            private int mIndex;
            /// <summary>
            /// Composite editor that owns the subregions. Every point change is written back
            /// through its SetSubRegion.
            /// </summary>
            private readonly SolmetorCompositeRegionEditor mEditor;

            /// <summary>
            /// Constructor
            /// </summary>
            public PolygonSubRegionEditor(SolmetorCompositeRegionEditor compositeEditor, int Index)
            {
                mEditor = compositeEditor;
                mIndex = Index;
            }

            /// <summary>
            /// Index of the subregion being edited, offset into the <see cref="SolmetorCompositeRegionEditor.SubRegions"/> array.
            /// </summary>
            public int CompositeIndex
            {
                get { return mIndex; }
                set { mIndex = value; }
            }

            private SolmetorCompositeSubregion subRegion
            {
                // Returns null when there is no editor or the index is outside SubRegions, so
                // callers never index past the array.
                get
                {
                    if (null == mEditor)
                        return null;

                    if (mIndex < 0 || mIndex >= mEditor.SubRegions.Length)
                        return null;

                    return mEditor.SubRegions[mIndex];
                }
            }

            private SolmetorGraphicPolygon Polygon
            {
                // Null unless the indexed subregion exists and has the polygon shape type, so
                // non-polygon subregions show up here as having no points.
                get
                {
                    SolmetorCompositeSubregion sub = subRegion;

                    if (null == sub || sub.ShapeType != SolmetorCompositeShapeType.PolygonType)
                        return null;

                    return sub.InSightGraphic as SolmetorGraphicPolygon;
                }
            }

            private SolmetorImageLocation[] Points
            {
                // Never returns null: a missing polygon or null point array becomes an empty
                // array, so callers can use Length and Clone without a null check.
                get
                {
                    SolmetorImageLocation[] list = null;

                    SolmetorGraphicPolygon polygon = Polygon;

                    if (null != polygon)
                        list = polygon.Points;

                    if (null == list)
                        list = new SolmetorImageLocation[0];

                    return list;
                }
            }

            private void SetPolygonPoints(SolmetorImageLocation[] points)
            {
                // Points are never edited in place. A new polygon is built and wrapped in a new
                // subregion that keeps the old Operation, and it replaces the entry at mIndex.
                // This expects mIndex to name an existing subregion, because it reads that
                // subregion's Operation.
                SolmetorGraphicPolygon polygon = new SolmetorGraphicPolygon();
                polygon.Points = points;

                SolmetorCompositeSubregion sub = subRegion;

                SolmetorCompositeSubregion newSub = new SolmetorCompositeSubregion(polygon, sub.Operation);

                mEditor.SetSubRegion(mIndex, newSub);
            }

            SolmetorImageLocation[] IPolygonEditor.Points
            {
                get { return Points; }
            }

            void IPolygonEditor.UpdatePoints()
            {
                // Asks the composite editor to refresh its subregion list after point changes.
                mEditor.UpdateSubRegionList();
            }

            void IPolygonEditor.SetPoints(SolmetorImageLocation[] points)
            {
                SetPolygonPoints(points);
            }

            void IPolygonEditor.SetPoint(int index, SolmetorImageLocation point)
            {
                try
                {
                    // Changes a clone, so the stored polygon is not touched until SetPolygonPoints
                    // swaps in the new array. An index outside the array throws
                    // IndexOutOfRangeException, which is caught below, so the call does nothing.
                    SolmetorImageLocation[] list = (SolmetorImageLocation[])Points.Clone();

                    list[index] = new SolmetorImageLocation(point);
                    SetPolygonPoints(list);
                }
                catch (IndexOutOfRangeException)
                {
                }
            }

            void IPolygonEditor.InsertPoint(int index, SolmetorImageLocation point)
            {
                try
                {
                    // Builds a list one element longer, puts the point at index and shifts the
                    // tail right. Example: [a,b,c] with index 1 becomes [a,p,b,c]. Index equal to
                    // Length appends. A negative index or one past Length fails at the assignment
                    // and is ignored.
                    SolmetorImageLocation[] orig = Points;

                    SolmetorImageLocation[] list = new SolmetorImageLocation[orig.Length + 1];
                    list[index] = point;

                    Array.Copy(orig, 0, list, 0, index);
                    Array.Copy(orig, index, list, index + 1, orig.Length - index);

                    SetPolygonPoints(list);
                }
                catch (IndexOutOfRangeException)
                {
                }
            }

            void IPolygonEditor.RemovePoint(int index)
            {
                try
                {
                    // An empty polygon is left as it is. Otherwise the element at index is dropped
                    // by copying the parts before and after it. Example: [a,b,c] with index 1
                    // becomes [a,c].
                    SolmetorImageLocation[] orig = Points;

                    if (orig.Length < 1)
                        return;

                    SolmetorImageLocation[] list = new SolmetorImageLocation[orig.Length - 1];

                    Array.Copy(orig, 0, list, 0, index);
                    Array.Copy(orig, index + 1, list, index, orig.Length - index - 1);

                    SetPolygonPoints(list);
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
        }

        /// <summary>
        /// Adapts the shared polygon edit controller to one polygon subregion of the composite. Its
        /// editor maps point edits into the composite, and reinspection and drawing are passed to
        /// the owning CompositeEditController.
        /// </summary>
        internal class PolygonSubRegionController : PolygonEditControllerBase
        {
            private readonly PolygonSubRegionEditor mEditor;
            private readonly CompositeEditController mCompositeController;

            /// <summary>
            /// Constructor
            /// </summary>
            public PolygonSubRegionController(IPolygonEditView view, CompositeEditController compositeController, int index)
                : this(view, compositeController, new PolygonSubRegionEditor(compositeController.Editor, index)) 
            {
            }

            /// <summary>
            /// The public constructor builds the PolygonSubRegionEditor from the composite
            /// controller's Editor and chains here, so the base class and this class hold the same
            /// editor instance.
            /// </summary>
            private PolygonSubRegionController(IPolygonEditView view, CompositeEditController compositeController, PolygonSubRegionEditor editor)
                : base(view, editor)
            {
                mEditor = editor;
                mCompositeController = compositeController;
            }

            public int CompositeIndex
            {
                get
                {
                    return mEditor.CompositeIndex;
                }
                // Retargeting to another subregion reloads the point list, then resizes columns,
                // then refreshes button state and spin values, so the view shows the new polygon's
                // points.
                set
                {
                    mEditor.CompositeIndex = value;

                    PopulatePointList();

                    mView.AutoSizeListColumns();

                    UpdateGUIState();
                    UpdateSpinEditValues();
                }
            }

            public void UpdateLimits()
            {
                // Spin-edit ranges come from the composite controller's sensor.
                SetSpinEditLimits(mCompositeController.InSight);
            }

            protected override void Reinspect()
            {
                // Reinspection is handled by the composite controller, so point edits rerun the
                // same expression as the other subregion edits.
                mCompositeController.Reinspect();
            }

            protected override void UpdateImage(bool ShowSelectedItems)
            {
                // Highlights the selected polygon points on the display. Each lookup may fail (no
                // display, no composite in the results, or an index outside the result's
                // subregions), and any failure returns quietly.
                SolmetorInSightDisplay display = mCompositeController.Display;

                if (null == display)
                    return;

                SolmetorGraphicComposite compositeGraphic = mCompositeController.GraphicFromResultSet;
                if (null == compositeGraphic)
                    return;

                if (CompositeIndex < 0 || CompositeIndex >= compositeGraphic.Subregions.Length)
                    return;
                
                // Find the original graphic for this composite, because the version that we have records the original.
                SolmetorGraphic originalGraphic = compositeGraphic.Subregions[CompositeIndex].InSightGraphic;

                SolmetorInSight sensor = mCompositeController.Editor.InSight;
                // The results cell at the composite graphic's location is needed to find the
                // displayable graphic for it.
                SolmetorCell cell = sensor.Results.Cells.GetCell(compositeGraphic.CellLocation.Row, compositeGraphic.CellLocation.Column);

                // Find the saved polygon in the display
                var dGraphic = display.InteractiveGraphics.GetDisplayableGraphic(originalGraphic, cell, null);

                SolmetorDisplayablePolygon savD = dGraphic as SolmetorDisplayablePolygon;
                
                if (null != savD)   // this can be null, which indicates there is nothing to display
                    savD.SelectedPointList = ShowSelectedItems ? SelectedItems : null;

                // Invalidate makes the display redraw with the new point selection.
                if (null != mCompositeController.Display)
                    mCompositeController.Display.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CompositeEditController(ICompositeEditView view)
        {
            // The view is fixed for the controller's lifetime. The editor and selection state are
            // reset by Initialize.
            mView = view;
        }

        /// <summary>
        /// Initializes the controller for a new edit session, and takes on all of the editor responsiblities.
        /// </summary>
        public void Initialize(SolmetorCellLocation currentCell, bool propertySheet)
        {
            // The sensor reference is saved before Detach and passed back to Init, so a new edit
            // session keeps the same sensor and its event subscriptions from the InSight setter.
            SolmetorInSight savedValue = mEditor.InSight;
            mEditor.Detach();

            mPropertySheet = propertySheet;
            mEditor.Init(savedValue, currentCell, propertySheet);

            // Selection restarts with nothing focused.
            mListSelectedItems.Clear();
            mListFocusedItem = -1;

            if (mEditor.SubRegions.Length != 0)
            {
                // When subregions exist, the focus and the single selection go to the trailing
                // blank row (index equals Length), which enables Add. Example: with 3 subregions,
                // item 3 is focused and selected.
                mListFocusedItem = mEditor.SubRegions.Length;
                mListSelectedItems.Add(mListFocusedItem);
            }

            // Order matters: the list must be rebuilt before the controls are enabled from it, and
            // the fields are loaded last from the focused item.
            PopulateRegionListCtrl();
            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        /// <summary>
        /// Sensor reference, is also shared by the editor.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                // Reads through to the editor, so the controller and editor always refer to the
                // same sensor.
                return mEditor.InSight;
            }
            set
            {
                // Before switching sensors, the handlers are unhooked from the old sensor and its
                // highlight is cleared. Removing with a new delegate instance works because
                // delegates compare equal by target and method.
                if (null != mEditor.InSight)
                {
                    SolmetorIspClient internalIsp = mEditor.InSight.GetInternalIsp();
                    internalIsp.Expression -= new ExpressionEventHandler(Isp_ExpressionChanged);
                    mEditor.InSight.ResultsChanged -= new EventHandler(InSight_ResultsChanged);

                    UpdateImage(false);
                }

                mEditor.InSight = value;

                // Only a non-null sensor is hooked. Expression changes keep mExpression current,
                // and results changes redraw the selection highlight.
                if (null != mEditor.InSight)
                {
                    SolmetorIspClient internalIsp = mEditor.InSight.GetInternalIsp();
                    internalIsp.Expression += new ExpressionEventHandler(Isp_ExpressionChanged);
                    mEditor.InSight.ResultsChanged += new EventHandler(InSight_ResultsChanged);
                }
            }
        }

        /// <summary>
        /// Reference to the sensor's SolmetorInSightDisplay, if it exists.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                // The old display's highlight is cleared while mDisplay still refers to it,
                // because UpdateImage draws on the current Display.
                if (null != mDisplay)
                {
                    UpdateImage(false);
                }
                mDisplay = value;
            }
        }

        /// <summary>
        /// Sensor expression
        /// </summary>
        public string Expression
        {
            // Expression text run by Reinspect. Isp_ExpressionChanged also updates it.
            get { return mExpression; }
            set { mExpression = value; }
        }

        /// <summary>
        /// Currently selected cell location.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return mEditor.CellLocation;
            }
        }

        /// <summary>
        /// Exposes the owned editor so the polygon subregion editor can write into the same
        /// subregion array.
        /// </summary>
        public SolmetorCompositeRegionEditor Editor
        {
            get
            {
                return mEditor;
            }
        }

        #region Drawing Support

        private SizeF AcquiredSize
        {
            // Falls back to 640 x 480 when any link to the acquired image is missing, so the
            // limits below always have a size to work from.
            get
            {
                if (null == mEditor || null == mEditor.InSight || null == mEditor.InSight.Results || null == mEditor.InSight.Results.Image)
                    return new SizeF(640, 480);

                return new SizeF(mEditor.InSight.Results.Image.AcquiredWidth, mEditor.InSight.Results.Image.AcquiredHeight);
            }
        }

        #region Standard Limits

        internal float MinimumRow
        {
            // Row limits allow positions up to two image heights beyond either edge. Example:
            // height 480 gives -959 to 959.
            get { return (-2 * AcquiredSize.Height) + 1; }
        }

        internal float MaximumRow
        {
            get { return (2 * AcquiredSize.Height) - 1; }
        }

        internal float MinimumColumn
        {
            // Column limits use the same rule with the width. Example: width 640 gives -1279 to
            // 1279.
            get { return (-2 * AcquiredSize.Width) + 1; }
        }

        internal float MaximumColumn
        {
            get { return (2 * AcquiredSize.Width) - 1; }
        }

        internal float MinimumRadius
        {
            get { return 0; }
        }

        internal float MaximumRadius
        {
            get { return 9999999.0f; }
        }

        internal float MinimumWidth
        {
            get { return 0; }
        }

        internal float MaximumWidth
        {
            // Width and height may reach three times the image size. Example: width 640 allows up
            // to 1920.
            get { return (3 * AcquiredSize.Width); }
        }

        internal float MinimumHeight
        {
            get { return 0; }
        }

        internal float MaximumHeight
        {
            get { return (3 * AcquiredSize.Height); }
        }

        internal float MinimumRotation
        {
            // Rotation and curve are limited to one full turn in either direction.
            get { return -360; }
        }

        internal float MaximumRotation
        {
            get { return 360; }
        }

        internal float MinimumCurve
        {
            get { return -360; }
        }

        internal float MaximumCurve
        {
            get { return 360; }
        }

        #endregion
        #endregion

        #region Operations

        /// <summary>
        /// Prepares the operation combo box with the correct options.
        /// </summary>
        public static void FillOperationCombo(DropDownList combo)
        {
            // Each item pairs a resource string with its SolmetorCompositeOperation value, which
            // GetSelectedOperation and SetSelectedOperation read and set through SelectedValue.
            combo.Items.SafeClear();
            combo.Items.Add(InSightDisplay.Add, SolmetorCompositeOperation.Add);
            combo.Items.Add(InSightDisplay.Subtract, SolmetorCompositeOperation.Subtract);
        }

        /// <summary>
        /// Reads the selected region operation from the operation combo box.
        /// </summary>
        public static SolmetorCompositeOperation GetSelectedOperation(DropDownList combo)
        {
            // An operation cast from -1 means "no operation". UpdateSubRegionFields uses the same
            // value when nothing valid is focused.
            if (null == combo.SelectedItem)
                return (SolmetorCompositeOperation)(-1);

            if (combo.SelectedValue is SolmetorCompositeOperation)
                return (SolmetorCompositeOperation)combo.SelectedValue;

            return (SolmetorCompositeOperation)(-1);
        }

        /// <summary>
        /// Places the correct string for the operation in the combo box.
        /// </summary>
        public static void SetSelectedOperation(DropDownList combo, SolmetorCompositeOperation operation)
        {
            // Selection is by value, so the combo must have been filled by FillOperationCombo for
            // a match.
            combo.SelectedValue = operation;
        }
        #endregion

        #region Dialog Commands

        /// <summary>
        /// Called when the Edit Graphic button is pressed. Starts the Graphic Editor.
        /// </summary>
        public void OnEditGraphic()
        {
            // Without a display there is nothing to edit on, so the command does nothing.
            SolmetorInSightDisplay display = Display;
            if (null == display)
                return;

            // Property-sheet sessions edit the property-sheet location. Otherwise the edited
            // cell's location is used, both for the edit bounds here and in GraphicFromResultSet.
            SolmetorCellLocation cell = mPropertySheet ? SolmetorCellLocation.PropertySheet : mEditor.CellLocation;

            // The editable composite is built from the editor's current subregions, not from the
            // results, so unsaved list edits appear in the graphic editor.
            SolmetorDisplayableComposite dGraphic = new SolmetorDisplayableComposite(mEditor.SubRegions);
            dGraphic.Color = SolmetorColorHelper.InSightToARGB(Cognex.InSight.Internal.InSightColors.YELLOW);

            dGraphic.EditBounds = display.GetGraphicsEditBounds(cell);

            // The composite goes first and its editable children follow, so both the whole shape
            // and each subregion can be edited. OnGraphicEditCompleted finds the composite by
            // walking up from any returned graphic.
            List<SolmetorEditableDisplayGraphic> l = new List<SolmetorEditableDisplayGraphic>();
            l.Add(dGraphic);
            var subregions = dGraphic.Children;
            foreach (var subregion in subregions)
            {
                if (subregion is SolmetorEditableDisplayGraphic)
                {
                    l.Add((SolmetorEditableDisplayGraphic)subregion);
                }
            }
            display.EditInternalGraphics(l.ToArray(), null, null, OnGraphicEditCompleted);
        }

        /// <summary>
        /// Called when the user chooses a different region to look at.
        /// </summary>
        /// <param name="indices">The indices of the selected regions.</param>
        /// <param name="focusedItem">The index of the focused region.</param>
        public void OnSelectedRegionChanged(int[] indices, int focusedItem)
        {
            // The view raises selection events while the controller itself repopulates or
            // reselects the list. The flag stops those events from overwriting the controller's
            // state.
            if (mInitializingCtrls)
                return;

            FocusedItemIndex = focusedItem;

            mListSelectedItems.Clear();
            // A null index array leaves the selection empty.
            if (null != indices)
                mListSelectedItems.AddRange(indices);

            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        /// <summary>
        /// Selected operation changed.
        /// </summary>
        /// <param name="operation">The new operation.</param>
        public void OnOperationChanged(SolmetorCompositeOperation operation)
        {
            // Applies the operation to each selected subregion whose operation differs. It returns
            // at the first selected index outside the subregion array, for example the trailing
            // blank row.
            foreach (int index in mListSelectedItems)
            {
                if (!IsListIndexValid(index))
                    return;

                if (SubRegions[index].Operation != operation)
                {
                    mEditor.SetSubRegionOperation(index, operation);
                    Reinspect();
                    mView.UpdateSubRegionListItem(index, SubRegions[index]);
                    mView.AutoSizeSubRegionListColumns();
                }
            }
        }

        /// <summary>
        /// Called when the 'add' button is pressed with the dialog's shape combo displaying the current shape.
        /// </summary>
        public void OnInsertSubRegion(SolmetorCompositeShapeType shapeType)
        {
            // Insertion needs exactly one selected row. The new subregion goes at that index, and
            // subregions after it shift down.
            if (1 != SelectedItemCount)
                return;

            int index = mListSelectedItems[0];
            var op = SolmetorCompositeOperation.Subtract;
            // Only a subregion inserted at the top gets Add; any other position gets Subtract.
            if (0 == index)
            {
                op = SolmetorCompositeOperation.Add;
            }
            mEditor.InsertSubRegion(index, shapeType, op);

            mEditor.UpdateSubRegionList();
            Reinspect();
            PopulateRegionListCtrl();
            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        /// <summary>
        /// Called when the 'remove' button is pressed.
        /// </summary>
        public void OnDeleteSubRegion()
        {
            // A single selection is removed directly. For several, the indices are sorted and
            // removed from highest to lowest so earlier removals do not shift later ones, and the
            // blank row (index at or past ItemCount) is skipped. Example: with 4 subregions,
            // selection {1,3,4} skips 4, removes 3, then removes 1.
            var items = mListSelectedItems;
            if (items.Count == 1)
            {
                mEditor.RemoveSubRegion(items[0]);
            }
            else
            {
                List<int> l = new List<int>();
                foreach (var i in items)
                {
                    l.Add(i);
                }
                l.Sort();
                for (int i = l.Count - 1; i >= 0; i--)
                {
                    if (l[i] < ItemCount)
                    {
                        mEditor.RemoveSubRegion(l[i]);
                    }
                }
            }

            mListSelectedItems.Clear();
            // The focus is kept, clamped to the new count, and becomes the only selection.
            // Example: focus 3 with 2 subregions left moves to 2, the blank row.
            if (FocusedItemIndex >= 0)
            {
                FocusedItemIndex = Math.Min(FocusedItemIndex, ItemCount);
                mListSelectedItems.Add(FocusedItemIndex);
            }

            Reinspect();
            PopulateRegionListCtrl();
            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        public void OnMoveUp()
        {
            // Swaps each selected subregion with the one above it, copying the moved entry before
            // it is overwritten. Items already at index 0 stay where they are, and the focus
            // follows a moved item.
            var items = mListSelectedItems;
            var newSelectedItems = new int[items.Count];

            for (int i = 0; i < items.Count; i++)
            {
                int index = items[i];
                int indexNext = index - 1;
                newSelectedItems[i] = indexNext;

                if (indexNext < 0)
                {
                    newSelectedItems[i] = index;
                    continue;
                }

                if (FocusedItemIndex == index)
                    FocusedItemIndex = indexNext;

                SolmetorCompositeSubregion temp = new SolmetorCompositeSubregion(SubRegions[index]);
                mEditor.SetSubRegion(index, SubRegions[indexNext]);
                mEditor.SetSubRegion(indexNext, temp);

                mView.UpdateSubRegionListItem(index, SubRegions[index]);
                mView.UpdateSubRegionListItem(indexNext, SubRegions[indexNext]);
            }

            // The flag is set while the view's selection is reset, so the selection events it
            // raises do not reach OnSelectedRegionChanged.
            mInitializingCtrls = true;
            mListSelectedItems.Clear();
            mListSelectedItems.AddRange(newSelectedItems);
            mListFocusedItem = FocusedItemIndex;

            mView.SetListSelection(newSelectedItems, FocusedItemIndex);
            mInitializingCtrls = false;

            Reinspect();
            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        public void OnMoveDown()
        {
            // The indices are sorted and walked from highest to lowest, so a block of adjacent
            // selections moves down without one swap undoing another. Example: with 4 subregions,
            // selection {1,2} first swaps 2 with 3, then 1 with 2. An item that is already last,
            // or the blank row, stays where it is.
            var items = mListSelectedItems;
            var sorted = new int[items.Count];
            items.CopyTo(sorted, 0);
            Array.Sort(sorted);

            var newSelectedItems = new int[items.Count];

            for (int i = sorted.Length - 1; i >= 0; i--)
            {
                int index = sorted[i];
                int indexNext = index + 1;
                newSelectedItems[i] = indexNext;

                // newSelectedItems is filled in sorted order, so it may differ from the order of
                // the original selection.
                if (indexNext >= ItemCount)
                {
                    newSelectedItems[i] = index;
                    continue;
                }

                if (FocusedItemIndex == index)
                    FocusedItemIndex = indexNext;

                SolmetorCompositeSubregion temp = new SolmetorCompositeSubregion(SubRegions[index]);
                mEditor.SetSubRegion(index, SubRegions[indexNext]);
                mEditor.SetSubRegion(indexNext, temp);

                mView.UpdateSubRegionListItem(index, SubRegions[index]);
                mView.UpdateSubRegionListItem(indexNext, SubRegions[indexNext]);
            }

            // Same guarded selection reset as in OnMoveUp.
            mInitializingCtrls = true;
            mListSelectedItems.Clear();
            mListSelectedItems.AddRange(newSelectedItems);
            mListFocusedItem = FocusedItemIndex;
            mView.SetListSelection(newSelectedItems, FocusedItemIndex);
            mInitializingCtrls = false;

            Reinspect();
            EnableRegionListCtrls();
            UpdateSubRegionFields();
        }

        /// <summary>
        /// Called when the rectangle edit text box values change.
        /// </summary>
        public void OnRegionModified(float X, float Y, float Width, float Height, float Rotation, float Curve)
        {
            // Changes while the controller is loading field values are ignored, so loading the
            // fields does not write the values straight back.
            if (mInitializingCtrls)
                return;

            if (1 != SelectedItemCount)
                return;

            // The region replaces the subregion at the selected index and keeps its operation. The
            // list row is not rebuilt, because the shape type and operation do not change.
            int index = mListSelectedItems[0];

            if (!IsListIndexValid(index))
                return;

            SolmetorGraphicRegion newRegion = new SolmetorGraphicRegion();

            // SolmetorImageLocation takes the row (Y) before the column (X).
            newRegion.Location = new SolmetorImageLocation(Y, X);
            newRegion.Width = Width;
            newRegion.Height = Height;
            newRegion.Angle = Rotation;
            newRegion.Curve = Curve;

            SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(newRegion, SubRegions[index].Operation);

            mEditor.SetSubRegion(index, newSubRegion);

            Reinspect();
        }

        /// <summary>
        /// Called when the circle edit text boxes change.
        /// </summary>
        public void OnCircleModified(float X, float Y, float Radius)
        {
            // Same guards as OnRegionModified: not while loading fields, and only for exactly one
            // valid selected subregion.
            if (mInitializingCtrls)
                return;

            if (1 != SelectedItemCount)
                return;

            int index = mListSelectedItems[0];

            if (!IsListIndexValid(index))
                return;

            SolmetorGraphicCircle newCircle = new SolmetorGraphicCircle();

            // Row (Y) comes before column (X), as for the region.
            newCircle.Center = new SolmetorImageLocation(Y, X);
            newCircle.Radius = Radius;

            SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(newCircle, SubRegions[index].Operation);

            mEditor.SetSubRegion(index, newSubRegion);

            Reinspect();
        }

        /// <summary>
        /// Called when the annulus edit text boxes change.
        /// </summary>
        public void OnAnnulusModified(float X, float Y, float InnerRadius, float OuterRadius)
        {
            // Same guards and replacement pattern as the circle. The inner and outer radii are
            // passed through without being checked against each other.
            if (mInitializingCtrls)
                return;

            if (1 != SelectedItemCount)
                return;

            int index = mListSelectedItems[0];

            if (!IsListIndexValid(index))
                return;

            SolmetorGraphicAnnulus newAnnulus = new SolmetorGraphicAnnulus();

            newAnnulus.Center = new SolmetorImageLocation(Y, X);
            newAnnulus.InnerRadius = InnerRadius;
            newAnnulus.OuterRadius = OuterRadius;

            SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(newAnnulus, SubRegions[index].Operation);

            mEditor.SetSubRegion(index, newSubRegion);

            Reinspect();
        }
        #endregion

        /// <summary>
        /// Runs the sensor, and updates the display if the InSight is open.
        /// </summary>
        public void Reinspect()
        {
            // If this is a property to tool editor, the expression is not yet transmitted to the sensor,
            //  so execute locally (no refresh) to obtain an image.
            try
            {
                // Outside property-sheet mode, or without a sensor, nothing is run. A
                // SolmetorCommunicationException is swallowed so an edit does not fail when the
                // sensor cannot be reached.
                if ((null != InSight) && mPropertySheet)
                {
                    // don't want 'strategic only' execution, which is what an expression of an empty string would use (the default)
                    InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
                    // The view is told to process argument updates after the local run.
                    mView.HandleArgUpdates();
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Generates results, and if a sensor and display are associated, draws the results in the display control.
        /// </summary>
        public void UpdateImage(bool ShowSelectedItems)
        {
            // Marks the selected subregions on the display's interactive copy of the composite
            // found in the current results. With ShowSelectedItems false the marks are cleared,
            // which the InSight and Display setters rely on.
            if (null == this.Display)
                return;

            // Get the composite graphic from the results
            SolmetorGraphicComposite graphic = GraphicFromResultSet;
            if (null == graphic)
                return;

            int[] selectedItemlist = null;
            if (ShowSelectedItems && null != mListSelectedItems)
            {
                selectedItemlist = mListSelectedItems.ToArray();
            }

            // InSight is known to be non-null here, because GraphicFromResultSet returns null
            // without a sensor.
            SolmetorCell cell = this.InSight.Results.Cells.GetCell(graphic.CellLocation.Row, graphic.CellLocation.Column);

            // Find the saved composite in the display
            var dGraphic = this.Display.InteractiveGraphics.GetDisplayableGraphic(graphic, cell, null);
            
            var dComposite = dGraphic as SolmetorDisplayableComposite;

            // if this returns null, it would mean there is no displayable graphic (e.g. no graphic)
            if (null == dComposite)
                return;

            // The array holds list indices, so it can include the blank row index ItemCount.
            if (ShowSelectedItems && null != mListSelectedItems)
            {
                dComposite.SelectedSubRegionList = mListSelectedItems.ToArray();
            }
            else
            {
                dComposite.SelectedSubRegionList = null;
            }

            if (null != this.Display)
                this.Display.Invalidate();
        }

        /// <summary>
        /// Extracts the composite graphic from the results of the edited cell. Returns null if there is nothing to display.
        /// </summary>
        internal SolmetorGraphicComposite GraphicFromResultSet
        {
            get
            {
                // Returns the first composite graphic with a non-negative Id among the graphics of
                // the edited location. Graphics with a negative Id are skipped.
                if (null == this.InSight)
                    return null;
 
                // The location follows the same property-sheet rule as OnEditGraphic.
                SolmetorCellLocation loc = mPropertySheet ? SolmetorCellLocation.PropertySheet : mEditor.CellLocation;

                SolmetorGraphicCollection graphics = this.InSight.Results.Graphics.GetCellGraphics(loc);

                if (null == graphics)
                    return null;

                foreach (SolmetorGraphic graphic in graphics)
                {
                    if (graphic.Id >= 0 && graphic is SolmetorGraphicComposite)
                        return graphic as SolmetorGraphicComposite;
                }

                return null;
            }
        }

        private SolmetorCompositeSubregion[] SubRegions
        {
            get { return mEditor.SubRegions; }
        }

        private void EnableRegionListCtrls()
        {
            // selItems counts the selected rows that are real subregions, leaving out the blank
            // row, so Remove is enabled only when something removable is selected.
            int selCount = SelectedItemCount;
            int selItems = selCount;

            // Add needs exactly one selected row and fewer than 32 subregions.
            bool moreRegions = 1 == selCount && ItemCount < 32;
            bool remove = selCount > 0;

            bool moveUp = selCount > 0;
            bool moveDown = selCount > 0;

            // Any selection at the top disables Move Up, any at the last subregion disables Move
            // Down, and a selected blank row disables both. Example: with 4 subregions, selection
            // {2,4} disables both moves but keeps Remove.
            for (int i = 0; i < selCount; i++)
            {
                if (mListSelectedItems[i] == 0)
                    moveUp = false;

                if (mListSelectedItems[i] == ItemCount - 1)
                    moveDown = false;

                if (mListSelectedItems[i] == ItemCount)
                {
                    moveUp = false;
                    moveDown = false;
                    selItems--;
                }
            }

            remove = remove && selItems > 0;

            mView.EnableMoveUpCtrl = moveUp;
            mView.EnableMoveDownCtrl = moveDown;
            mView.EnableRemoveCtrl = remove;
            mView.EnableAddCtrl = moreRegions;

            // Each change in enable state also redraws the selection highlight.
            UpdateImage(true);
        }

        private void UpdateSubRegionFields()
        {
            // Decide how to initialize the subregion edit fields
            int index = FocusedItemIndex;

            bool anySelected = 1 == SelectedItemCount;

            ISolmetorEditableGraphic graphic = null;
            SolmetorCompositeShapeType shapeType = default(SolmetorCompositeShapeType);
            SolmetorCompositeOperation subOperation = (SolmetorCompositeOperation)(-1);

            if (IsListIndexValid(index))
            {
                shapeType = SubRegions[index].ShapeType;
                graphic = SubRegions[index].EditableGraphic;
                subOperation = SubRegions[index].Operation;
            }

            // The flag covers the field updates so the view's change events do not call the
            // On*Modified handlers with half-loaded values.
            mInitializingCtrls = true;
            mView.ShowRegionEditFields = (shapeType == SolmetorCompositeShapeType.RegionType);
            mView.ShowCircleEditFields = (shapeType == SolmetorCompositeShapeType.CircleType);
            mView.ShowAnnulusEditFields = (shapeType == SolmetorCompositeShapeType.AnnulusType);
            mView.ShowPolygonEditFields = (shapeType == SolmetorCompositeShapeType.PolygonType);

            switch (shapeType)
            {
                case SolmetorCompositeShapeType.RegionType:
                    mView.SetRegionEditFieldValues((SolmetorGraphicRegion)graphic, subOperation);
                    break;
                case SolmetorCompositeShapeType.CircleType:
                    mView.SetCircleEditFieldValues((SolmetorGraphicCircle)graphic, subOperation);
                    break;
                case SolmetorCompositeShapeType.AnnulusType:
                    mView.SetAnnulusEditFieldValues((SolmetorGraphicAnnulus)graphic, subOperation);
                    break;
                case SolmetorCompositeShapeType.PolygonType:
                    // Polygon fields are loaded by the view from the index, for example through a
                    // PolygonSubRegionController.
                    mView.RefreshPolygonValues(index, subOperation);
                    break;
            }
            mInitializingCtrls = false;
        }

        private System.Windows.Forms.ListViewItem CreateListViewItem(int index, SolmetorCompositeSubregion subregion)
        {
            // Columns hold a 1-based number, then the shape type name, then the operation name,
            // both converted with each enum's TypeDescriptor converter.
            string[] label = new string[3];
            label[0] = (index + 1).ToString();
            label[1] = System.ComponentModel.TypeDescriptor.GetConverter(subregion.ShapeType).ConvertToString(subregion.ShapeType);
            label[2] = System.ComponentModel.TypeDescriptor.GetConverter(subregion.Operation).ConvertToString(subregion.Operation);

            return new System.Windows.Forms.ListViewItem(label);
        }

        private void PopulateRegionListCtrl()
        {
            // The array has one more item than there are subregions: the last one is blank and
            // acts as the insertion slot that Initialize and OnDeleteSubRegion can focus.
            System.Windows.Forms.ListViewItem[] items = new System.Windows.Forms.ListViewItem[SubRegions.Length + 1];

            for (int i = 0; i < SubRegions.Length; i++)
            {
                items[i] = CreateListViewItem(i, SubRegions[i]);
            }

            items[SubRegions.Length] = new System.Windows.Forms.ListViewItem();

            // Focus and selection are set on the items before they are added, so the view shows
            // the controller's state.
            for (int i = 0; i < SubRegions.Length + 1; i++)
            {
                items[i].Focused = i == FocusedItemIndex;
                items[i].Selected = mListSelectedItems.Contains(i);
            }

            // The guard flag keeps selection events raised while the list is rebuilt from being
            // handled as user changes. The finally block always ends the batch update, even if
            // adding items throws.
            mInitializingCtrls = true;
            try
            {
                mView.BeginSubRegionListUpdate();

                mView.ClearSubRegionList();
                mView.AddSubRegionListItems(items);
                mView.AutoSizeSubRegionListColumns();
            }
            finally
            {
                mView.EndSubRegionListUpdate();
            }

            mInitializingCtrls = false;
        }

        private bool IsListIndexValid(int idx)
        {
            // Valid means a real subregion. The blank row at ItemCount is not valid.
            return idx >= 0 && idx < ItemCount;
        }

        private int ItemCount
        {
            get
            {
                // A null subregion array counts as zero items.
                if (SubRegions == null)
                    return 0;
                return SubRegions.Length;
            }
        }

        private int SelectedItemCount
        {
            get { return mListSelectedItems.Count; }
        }

        private int FocusedItemIndex
        {
            get { return mListFocusedItem; }
            set { mListFocusedItem = value; }
        }

        #region Sensor event handlers

        private void Isp_ExpressionChanged(object sender, ExpressionEventArgs e)
        {
            // Track the expression, so we know what to run when the user presses the buttons.
            mExpression = e.Expression.Expression;
        }

        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            // Fresh results replace the display's graphics, so the selection highlight is applied
            // again.
            UpdateImage(true);
        }
        #endregion


        #region Graphic Editor event handlers

        private void OnGraphicEditCompleted(object sender, SolmetorEditEventArgs e)
        {
            // This can arrive by two methods, through the dialog's connection to the
            // sensor's SolmetorInSightDisplay, or by this control's private insight and
            // display (which may be the same entity).

            if (e.Accept && null != e.Value)
            {
                try
                {
                    // The editor returns the graphics it was given, but the first one may be a
                    // child. Following Parent to the root always reaches the composite. A cast
                    // failure is caught below and the edit is dropped.
                    var graphics = (ISolmetorEditableDisplayGraphic[])e.Value;
                    if (graphics.Length < 1)
                        return;

                    var g = graphics[0];
                    for (; g.Parent != null; g = g.Parent) ;

                    var dGraphic = (SolmetorDisplayableComposite)g;

                    // The whole subregion list is replaced from the edited composite. Then the
                    // usual refresh order follows: reinspect, rebuild the list, enable the
                    // controls, load the fields.
                    mEditor.SetSubRegionList(dGraphic.CompositeRegion.Subregions);
                    Reinspect();
                    PopulateRegionListCtrl();
                    EnableRegionListCtrls();
                    UpdateSubRegionFields();
                }
                catch (InvalidCastException)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Selected list indices. These may include the blank row at ItemCount.
        /// </summary>
        private readonly List<int> mListSelectedItems = new List<int>();
        /// <summary>
        /// Focused list index, or -1 for none.
        /// </summary>
        private int mListFocusedItem = -1;

        private SolmetorInSightDisplay mDisplay;
        private string mExpression;
        private readonly ICompositeEditView mView;
        /// <summary>
        /// True for property-sheet sessions. It chooses the graphic location and allows Reinspect
        /// to run.
        /// </summary>
        bool mPropertySheet = false;

        /// <summary>
        /// Set while the controller writes to the view, so that view events raised during those
        /// writes are ignored.
        /// </summary>
        bool mInitializingCtrls = false;

        /// <summary>
        /// Created with the controller and kept for its lifetime. Initialize detaches it and
        /// initializes it again instead of replacing it.
        /// </summary>
        private readonly SolmetorCompositeRegionEditor mEditor = new SolmetorCompositeRegionEditor();
    }
}
