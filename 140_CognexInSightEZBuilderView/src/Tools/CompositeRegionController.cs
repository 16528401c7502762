/*
 * Keeps a list view of composite-region subregions in step with an In-Sight composite edit cell
 * and its interactive display graphic. User edits in the view, such as insert, delete, reorder,
 * shape and operation changes, become a new subregion array that is sent to the sensor as one
 * composite graphic. The list is rebuilt only when the system's ResultsChanged event reports fresh
 * results. Work that must follow that refresh, such as restoring the selection after a move, is
 * stored in mPostUpdateOperation and run then. Selection is kept in step both ways between list
 * and display, and flags suppress the events each side raises while the controller updates the
 * other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using System.Threading;

namespace Cognex.InSight.EZBuilderView.Tools
{
    internal class CompositeRegionController
    {
        /// <summary>
        /// Builds the shared shape choices once. It takes every shape type except None and labels
        /// each with the enum's type converter, except RegionType, which uses the Rectangle
        /// resource text. The choices are then sorted by label, so the view lists them
        /// alphabetically.
        /// </summary>
        static CompositeRegionController()
        {
            var typeConverter = TypeDescriptor.GetConverter(typeof(SolmetorCompositeShapeType));
            var shapeTypes = EnumExtensions.AllValues<SolmetorCompositeShapeType>().Where(t => t != SolmetorCompositeShapeType.None).ToArray();
            var textLookUp = shapeTypes.ToDictionary(k => k, v => v == SolmetorCompositeShapeType.RegionType ? Resources.EZBuilderView.Rectangle : typeConverter.ConvertToString(v));
            sShapes = shapeTypes.Select(t => new CompositeRegionShapeItem(t, textLookUp[t])).OrderBy(t => t.Text).ToArray();
        }

        /// <summary>
        /// Only wires the view's events. No tool is attached until Initialize, so before then
        /// UpdateCell finds no valid cell location and sends nothing.
        /// </summary>
        public CompositeRegionController(ICompositeRegionView view)
        {
            mView = view;
            mView.InsertSubregion += ViewInsertSubregion;
            mView.DeleteSubregions += ViewDeleteSubregions;
            mView.SelectionChanged += ViewSelectionChanged;
            mView.MoveSubregionDown += ViewMoveSubregionDown;
            mView.MoveSubregionUp += ViewMoveSubregionUp;
            mView.OperationChanged += ViewOperationChanged;
            mView.SelectedShapeChanged += ViewSelectedShapeChanged;
        }

        /// <summary>
        /// Setting EzSystem subscribes to results and display focus changes. UpdateControls(true)
        /// builds the list from the cell and takes the selection from the display focus. If that
        /// leaves nothing focused, the first subregion is selected and the buttons are refreshed
        /// again for it.
        /// </summary>
        public void Initialize(EasyBuilderSystem system, EasyBuilderTool tool, int instance)
        {
            EzSystem = system;
            mTool = tool;
            mInstance = instance;
            AddTrainButton();
            UpdateControls(true);
            mView.SetAvailableShapes(sShapes);
            if ((mFocusedItem == null) && (mListElements.Count > 0))
            {
                SetListSelection(mListElements[0]);
                UpdateControls(false);
            }
            var regionCell = EditCompositeRegionCell;
            if (regionCell != null)
            {
                mView.Title = regionCell.Text;
            }
        }

        /// <summary>
        /// Moves one list element to an insertion point given in pre-removal positions, as a drop
        /// target is. Example: in A,B,C,D, dragging A before D gives srcIndex 0 and destIndex 3.
        /// destIndex is decremented to 2 because removing A shifts D left, which gives B,C,A,D. The
        /// same remove and insert is applied to a copy of the cell's subregions and sent.
        /// </summary>
        public void MoveSubregion(int destIndex, CompositeRegionListElement subregionItem)
        {
            try
            {
                var srcIndex = mListElements.IndexOf(subregionItem);
                if (srcIndex < 0) return;
                if (srcIndex == destIndex) return;
                if (srcIndex < destIndex) destIndex--;
                mListElements.RemoveAt(srcIndex);
                mListElements.Insert(destIndex, subregionItem);
                var subregions = new List<SolmetorCompositeSubregion>(Subregions);
                var srcSubregion = subregionItem.Data;
                subregions.RemoveAt(srcIndex);
                subregions.Insert(destIndex, srcSubregion);
                // The selector is a lambda, so the element at destIndex is looked up after the
                // results refresh has reconciled mListElements, not now.
                UpdateCellAfterMove(subregions.ToArray(), () => mListElements[destIndex]);
            }
            catch (Exception ex)
            {
                // The failure is logged and the view is rebuilt from the cell's current
                // subregions.
                ExceptionHelper.LogAndDebug(ex, "Move Subregions");
                SafeUpdateControls();
            }
        }

        /// <summary>
        /// Swaps the single selected element with its neighbour at direction (-1 up, +1 down), both
        /// in mListElements and in a copy of the cell's subregions. It does nothing unless exactly
        /// one item is selected. Example: with 3 items and the last selected, +1 gives index1 3,
        /// which is out of range, so nothing happens.
        /// </summary>
        private void ShiftSubregion(int direction)
        {
            try
            {
                var selected = mView.SelectedItems;
                if (selected.Length != 1) return;
                var index0 = mListElements.IndexOf(selected[0]);
                if (index0 < 0 || index0 >= mListElements.Count) return;
                var index1 = index0 + direction;
                if (index1 < 0 || index1 >= mListElements.Count) return;
                var item0 = mListElements[index0];
                var item1 = mListElements[index1];
                mListElements[index0] = item1;
                mListElements[index1] = item0;
                var sub0 = Subregions[index0];
                var sub1 = Subregions[index1];
                var result = new List<SolmetorCompositeSubregion>(Subregions);
                result[index0] = sub1;
                result[index1] = sub0;
                // item0 is the element that moved; after the swap it sits at index1, so
                // reselecting it keeps the selection on the shifted subregion.
                UpdateCellAfterMove(result.ToArray(), () => item0); //restore selection
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Shift Subregion");
                SafeUpdateControls();
            }
        }

        private void ViewMoveSubregionUp(object sender, EventArgs e)
        {
            ShiftSubregion(-1);
        }

        private void ViewMoveSubregionDown(object sender, EventArgs e)
        {
            ShiftSubregion(1);
        }

        /// <summary>
        /// Replaces the focused subregion with a new one of the chosen shape and keeps its
        /// operation. The new subregion's geometry comes from CreateSubregion, not from the old
        /// subregion.
        /// </summary>
        private void ViewSelectedShapeChanged(object sender, EventArgs e)
        {
            if (mAwaitingMoveOperation) return;
            try
            {
                if (mFocusedItem == null) return;
                var selected = mView.SelectedShape;
                var subregion = mFocusedItem.Data;
                // Choosing the shape already in use sends nothing.
                if (selected.Shape == subregion.ShapeType) return;
                var subregionNew = CreateSubregion(selected.Shape, mFocusedItem.Data.Operation);
                var result = Subregions.ToList();
                // The position is found by equality against the cell's current array. If the
                // focused data is not in it, IndexOf gives -1, the indexer throws, and the catch
                // below logs the error and refreshes.
                var index = result.IndexOf(subregion);
                result[index] = subregionNew;
                UpdateCell(result.ToArray());
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Subregion Shape Type");
                SafeUpdateControls();
            }
        }

        /// <summary>
        /// Applies the view's operation to the Data of every selected element. The array read from
        /// the cell is resent only if at least one operation differed.
        /// </summary>
        private void ViewOperationChanged(object sender, EventArgs e)
        {
            try
            {
                var selected = mView.SelectedItems;
                var changed = false;
                foreach (var listItem in selected)
                {
                    var subregion = listItem.Data;
                    if (subregion.Operation != mView.Operation)
                    {
                        subregion.Operation = mView.Operation;
                        changed = true;
                    }
                }
                if (changed)
                    UpdateCell(Subregions);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Subregion Operation");
                SafeUpdateControls();
            }
        }

        /// <summary>
        /// Ignores events raised while the controller itself sets items or selection. Otherwise it
        /// records the view's focused element, refreshes the buttons and moves the display's focus
        /// graphic to the matching child.
        /// </summary>
        private void ViewSelectionChanged(object sender, EventArgs e)
        {
            if (mSkipSelectionChangedEvents)
                return;
            mFocusedItem = mView.FocusedItem;
            UpdateEditControls();
            SetFocusedDisplayGraphic();
        }

        /// <summary>
        /// Removes the selected subregions from the cell's array and sends the rest. A delete that
        /// would leave no subregions is dropped, which matches DeleteEnabled requiring at least one
        /// unselected item. mListElements is not touched here; UpdateListElements trims it on the
        /// next results refresh.
        /// </summary>
        private void ViewDeleteSubregions(object sender, EventArgs e)
        {
            try
            {
                var selected = mView.SelectedItems;
                if (selected.Length == 0) return;
                var toDelete = Array.ConvertAll(selected, element => element.Data);
                if ((toDelete == null) || (toDelete.Length == 0))
                    return;
                // Except compares by equality and also yields distinct elements, so equal
                // subregions left in the remainder appear once.
                var result = Subregions.Except(toDelete).ToArray();
                if (result.Length == 0)
                    return;
                // A display focus on this cell is cleared first because child indices shift after
                // the delete. SetFocusedDisplayGraphic runs as the post-update action once results
                // return.
                var gfxFocused = EzSystem.Display.InteractiveGraphics.FocusGraphic;
                if (gfxFocused != null && gfxFocused.CellLocation == EditCompositeCellLocation)
                    EzSystem.Display.InteractiveGraphics.SetFocusGraphic((ISolmetorEditableDisplayGraphic)null);
                // This delete's post-update action replaces any pending move action, so the move
                // flag is cleared here rather than by that action.
                mAwaitingMoveOperation = false;
                UpdateCell(result, SetFocusedDisplayGraphic);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Delete Subregion");
                SafeUpdateControls();
            }
        }

        /// <summary>
        /// Inserts a new subregion of the requested shape at e.Index. Position 0 gets Add and any
        /// later position gets Subtract. Example: inserting at index 2 among three subregions
        /// creates a Subtract shape placed before the old third one.
        /// </summary>
        private void ViewInsertSubregion(object sender, SubregionInsertedEventArgs e)
        {
            try
            {
                var type = e.Type;
                var index = e.Index;
                var operation = (index == 0) ? SolmetorCompositeOperation.Add : SolmetorCompositeOperation.Subtract;
                var subregion = CreateSubregion(type, operation);
                if (subregion == null)
                    return;
                var listElement = new CompositeRegionListElement(index, subregion);
                mListElements.Insert(index, listElement);
                var result = new List<SolmetorCompositeSubregion>(Subregions);
                result.Insert(index, subregion);
                UpdateCell(result.ToArray());
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Insert Subregion");
                SafeUpdateControls();
            }
        }

        /// <summary>
        /// Toggles model-region mode. When the mode is on, it trains and turns the mode off. When
        /// it is off, it turns the mode on and schedules focusing the display graphic after the
        /// next results refresh. A communication error is swallowed and skips the remaining
        /// statements.
        /// </summary>
        public void TrainButtonClicked()
        {
            try
            {
                if (mTool.ModelRegionEnabled)
                {
                    mTool.Train();
                    mTool.ModelRegionEnabled = false;
                }
                else
                {
                    mAwaitingMoveOperation = false;
                    mPostUpdateOperation = SetFocusedDisplayGraphic;
                    mTool.ModelRegionEnabled = true;
                }
            }
            catch (SolmetorCommunicationException) { }
        }

        /// <summary>
        /// True only when this composite cell is the tool's model region and both the show and
        /// train locations are valid. Only then does the view get a train button and editing depend
        /// on model-region mode.
        /// </summary>
        private bool IsModelRegion
        {
            get
            {
                if (mTool.ModelRegionLocation != EditCompositeCellLocation) return false;
                if (!mTool.ShowModelRegionLocation.IsValid) return false;
                if (!mTool.TrainModelLocation.IsValid) return false;
                return true;
            }
        }

        /// <summary>
        /// Called only from Initialize, so whether the button exists reflects IsModelRegion at that
        /// time. UpdateEditControls later sets its text and enable state.
        /// </summary>
        private void AddTrainButton()
        {
            if (IsModelRegion)
            {
                mView.InsertTrainButton(this.TrainButtonText);
            }
        }

        /// <summary>
        /// Names the next action: Model Region while the mode is off and Train while it is on,
        /// matching the branches in TrainButtonClicked.
        /// </summary>
        private string TrainButtonText
        {
            get
            {
                if (!mTool.ModelRegionEnabled)
                {
                    return Resources.EZBuilderView.ModelRegion;
                }
                return Resources.EZBuilderView.Train;
            }
        }

        /// <summary>
        /// The EasyAdd helpers are built with no manager and used only to produce a default
        /// subregion with the given operation. A type without a case, such as None, yields null,
        /// which ViewInsertSubregion treats as nothing to insert.
        /// </summary>
        private SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeShapeType type, SolmetorCompositeOperation operation)
        {
            EasyAddGraphic easyAddGraphic = null;
            switch (type)
            {
                case SolmetorCompositeShapeType.RegionType: easyAddGraphic = new EasyAddRegion((EasyBuilderToolMgr)null); break;
                case SolmetorCompositeShapeType.CircleType: easyAddGraphic = new EasyAddCircle(null); break;
                case SolmetorCompositeShapeType.AnnulusType: easyAddGraphic = new EasyAddAnnulus(null); break;
                case SolmetorCompositeShapeType.PolygonType: easyAddGraphic = new EasyAddPolygon(null); break;
            }
            if (easyAddGraphic == null) return null;
            return easyAddGraphic.CreateSubregion(operation);
        }

        /// <summary>
        /// Reconciles mListElements with the cell's subregions by position. Existing elements are
        /// updated in place, missing ones appended and surplus ones removed. Trimming runs only
        /// when nothing was appended, because appending already makes the counts equal.
        /// </summary>
        private void UpdateListElements()
        {
            var subregions = Subregions;
            var allMatch = true;
            int index;
            for (index = 0; index < subregions.Length; index++)
            {
                var subregion = subregions[index];
                if (index < mListElements.Count)
                {
                    mListElements[index].Update(index, subregion);
                }
                else
                {
                    mListElements.Add(new CompositeRegionListElement(index, subregion));
                    allMatch = false;
                }
            }
            if (allMatch)
            {
                // index--, index++ leaves index unchanged, so each pass removes the element at the
                // first surplus position until Count equals the subregion count. Example: 5
                // elements and 3 subregions removes at index 3 twice.
                for (; index < mListElements.Count; index--, index++)
                {
                    mListElements.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Refreshes button and selector state from the current selection. The shape and operation
        /// handlers are detached while Operation and SelectedShape are set, so those assignments
        /// are not taken as user edits that would rewrite the cell. The finally block reattaches
        /// the handlers even if a step throws.
        /// </summary>
        private void UpdateEditControls()
        {
            mView.SelectedShapeChanged -= ViewSelectedShapeChanged;
            mView.OperationChanged -= ViewOperationChanged;
            try
            {
                var selectedItems = mView.SelectedItems;
                var focusedItemIndex = -1;
                var selectedCount = selectedItems.Length;
                var editAllowed = EditAllowed;
                // This cast value is passed to the view whenever not exactly one item is selected.
                var operation = unchecked((SolmetorCompositeOperation)(-1));
                CompositeRegionShapeItem shapeItem = null;
                if (selectedItems.Length == 1)
                {
                    operation = selectedItems[0].Data.Operation;
                    focusedItemIndex = mListElements.IndexOf(selectedItems[0]);
                    // Single throws unless exactly one entry of sShapes has this shape type, and
                    // the exception leaves this method.
                    shapeItem = sShapes.Single(s => (s.Shape == selectedItems[0].Data.ShapeType));
                }
                // For a model region, editing also requires model-region mode to be on.
                if (editAllowed && IsModelRegion)
                {
                    editAllowed = mTool.ModelRegionEnabled;
                }
                // Insertion is disabled once the list holds 32 subregions.
                mView.InsertEnabled = editAllowed && mListElements.Count < 32;
                mView.DeleteEnabled = editAllowed && (selectedCount > 0) && (selectedCount < mListElements.Count);
                mView.OperationEnabled = editAllowed && (selectedCount == 1);
                mView.Operation = operation;
                // Moves use the selected item's list index: up needs it above 0, and down needs it
                // before the last position.
                mView.MoveUpEnabled = editAllowed && (selectedCount == 1) && (mListElements.Count > 1) && (focusedItemIndex > 0);
                mView.MoveDownEnabled = editAllowed && (selectedCount == 1) && (mListElements.Count > 1) && (focusedItemIndex < mListElements.Count - 1);
                mView.ListEnabled = editAllowed;
                mView.SelectedShape = shapeItem;
                mView.ConvertEnabled = editAllowed && (selectedCount == 1);
                if (IsModelRegion)
                {
                    mView.TrainButtonText = TrainButtonText;
                    mView.TrainButtonEnabled = mTool.TrainEnabled;
                }
            }
            finally
            {
                mView.SelectedShapeChanged += ViewSelectedShapeChanged;
                mView.OperationChanged += ViewOperationChanged;
            }
        }

        /// <summary>
        /// Moves the display focus to the composite child at the focused element's index.
        /// mSettingFocusGraphic makes Display_FocusGraphicChanged ignore the echo. The early return
        /// sits inside try, so the flag is still cleared.
        /// </summary>
        private void SetFocusedDisplayGraphic()
        {
            if ((EzSystem == null) || (EzSystem.Display == null)) return;
            try
            {
                mSettingFocusGraphic = true;
                var gfx = GetDisplayableSubregionGraphic(mFocusedItem);
                if (gfx == null) return;
                EzSystem.Display.InteractiveGraphics.SetFocusGraphic(gfx);
            }
            finally
            {
                mSettingFocusGraphic = false;
            }
        }

        /// <summary>
        /// Sets the view selection and focus with selection-changed events suppressed, so
        /// ViewSelectionChanged does not overwrite mFocusedItem or move the display focus. A null
        /// array becomes an empty one, which clears the selection.
        /// </summary>
        private void SetListSelection(CompositeRegionListElement[] selectedListElements, CompositeRegionListElement focused)
        {
            if (selectedListElements == null)
            {
                selectedListElements = new CompositeRegionListElement[0];
            }
            try
            {
                mSkipSelectionChangedEvents = true;
                mFocusedItem = focused;
                mView.SetSelection(selectedListElements, focused);
            }
            finally
            {
                mSkipSelectionChangedEvents = false;
            }
        }

        private void SetListSelection(CompositeRegionListElement focusedListElement)
        {
            if (focusedListElement != null)
            {
                SetListSelection(new[] { focusedListElement }, focusedListElement);
            }
            else
            {
                SetListSelection(null, null);
            }
        }

        /// <summary>
        /// Maps a display graphic to the list element at the same position in its parent's
        /// Children, so the list and the composite's children must share one order. A graphic with
        /// no parent, or outside the list's range, clears the selection.
        /// </summary>
        private void SetListSelection(ISolmetorEditableDisplayGraphic graphic)
        {
            if (graphic.Parent == null)
            {
                SetListSelection(null, null);
                return;
            }
            var parent = graphic.Parent;
            CompositeRegionListElement listItem = null;
            int listIndex = Array.IndexOf(parent.Children, graphic);
            if ((listIndex >= 0) && (listIndex < mListElements.Count))
            {
                listItem = mListElements[listIndex];
            }
            SetListSelection(listItem);
        }

        /// <summary>
        /// Takes the selection from the display only when the focused graphic belongs to this
        /// composite cell; otherwise the list selection is left alone.
        /// </summary>
        private void SetListSelectionFromDisplay()
        {
            if ((EzSystem == null) || (EzSystem.Display == null)) return;
            var gfxFocused = EzSystem.Display.InteractiveGraphics.FocusGraphic;
            if (gfxFocused == null) return;
            if (gfxFocused.CellLocation != EditCompositeCellLocation) return;
            SetListSelection(gfxFocused);
        }

        /// <summary>
        /// Performs the full refresh: it reconciles elements, pushes them to the view with
        /// selection echoes suppressed, optionally reselects from the display focus and refreshes
        /// the buttons. Pass true when the display focus may have changed.
        /// </summary>
        private void UpdateControls(bool displayChanged)
        {
            UpdateListElements();
            try
            {
                mSkipSelectionChangedEvents = true;
                mView.SetItems(mListElements);
            }
            finally
            {
                mSkipSelectionChangedEvents = false;
            }
            if (displayChanged)
            {
                SetListSelectionFromDisplay();
            }
            UpdateEditControls();
        }

        /// <summary>
        /// This refresh is used by the catch blocks. A second failure is only logged, so those
        /// error paths do not throw back to the view.
        /// </summary>
        private void SafeUpdateControls(bool displayChanged = false)
        {
            try
            {
                UpdateControls(displayChanged);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, null);
            }
        }

        /// <summary>
        /// During live acquisition only the enable state is refreshed. Otherwise the list is
        /// rebuilt from the new results, and any pending post-update action runs once. It is
        /// cleared before being posted to the current synchronization context, so it executes after
        /// this handler returns and a later results change does not repeat it.
        /// </summary>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            if (mTool == null || EzSystem == null || EzSystem.InSight == null) return;
            if (EzSystem.InSight.LiveAcquisition)
            {
                UpdateEditControls();
            }
            else
            {
                UpdateControls(false);
                if (mPostUpdateOperation != null)
                {
                    var operation = mPostUpdateOperation;
                    mPostUpdateOperation = null;
                    SynchronizationContext.Current.Post(state => operation(), null);
                }
            }
        }

        /// <summary>
        /// Reacts only to focus changes this controller did not set, by rebuilding the list and
        /// taking the selection from the new focus.
        /// </summary>
        private void Display_FocusGraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            if ((EzSystem == null) || (EzSystem.Display == null)) return;
            if (mSettingFocusGraphic) return;
            UpdateControls(true);
        }

        /// <summary>
        /// Moves the ResultsChanged and FocusGraphicChanged subscriptions from the old system to
        /// the new one, so only the current system drives this controller.
        /// </summary>
        internal EasyBuilderSystem EzSystem
        {
            get { return mSystem; }
            set
            {
                if (mSystem != null)
                {
                    mSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
                    mSystem.Display.FocusGraphicChanged -= Display_FocusGraphicChanged;
                }
                mSystem = value;
                if (mSystem != null)
                {
                    mSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
                    mSystem.Display.FocusGraphicChanged += Display_FocusGraphicChanged;
                }
            }
        }

        /// <summary>
        /// Editing needs a system outside live acquisition, a displayed graphic for this cell, and
        /// an existing, enabled composite cell.
        /// </summary>
        private bool EditAllowed
        {
            get
            {
                if (EzSystem == null || EzSystem.InSightLiveAcquisition) return false;
                var displayableGraphic = DisplayableGraphic;
                if (displayableGraphic == null) return false;
                var editRegionCell = EditCompositeRegionCell;
                return (editRegionCell != null && editRegionCell.Enabled);
            }
        }

        /// <summary>
        /// Finds the first interactive graphic at this cell's location. When that graphic is a
        /// subregion child, its parent is returned, so the result is the composite whose Children
        /// line up with the subregions.
        /// </summary>
        private ISolmetorEditableDisplayGraphic DisplayableGraphic
        {
            get
            {
                var location = EditCompositeCellLocation;
                if (EzSystem == null) return null;
                if (EzSystem.Display == null) return null;
                if (EzSystem.Display.InteractiveGraphics == null) return null;
                foreach (var gfx in EzSystem.Display.InteractiveGraphics)
                {
                    if (gfx.CellLocation != location) continue;
                    if (gfx.Parent != null) return gfx.Parent;
                    return gfx;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the composite child at the element's list position, or null when the element,
        /// the composite or that child index is missing.
        /// </summary>
        private ISolmetorEditableDisplayGraphic GetDisplayableSubregionGraphic(CompositeRegionListElement listItem)
        {
            if (listItem == null) return null;
            var index = mListElements.IndexOf(listItem);
            if (index < 0) return null;
            var displayable = DisplayableGraphic;
            if (displayable == null) return null;
            var children = displayable.Children;
            if (index >= children.Length) return null;
            return children[index];
        }

        private SolmetorCellLocation EditCompositeCellLocation
        {
            get
            {
                if (mTool == null) return SolmetorCellLocation.Invalid;
                var index = 0;
                // mInstance selects the nth composite-edit cell among the tool's edit cells,
                // counting only SolmetorCellEditComposite cells. For example, instance 1 is the second
                // such cell.
                foreach (var cell in mTool.EditShapeCells)
                {
                    if (cell is SolmetorCellEditComposite)
                    {
                        if (index == mInstance)
                            return cell.Location;
                        index++;
                    }
                }
                // Reached when there is no composite edit cell at position mInstance. UpdateCell
                // and EditCompositeRegionCell check IsValid before using the location.
                return SolmetorCellLocation.Invalid;
            }
        }

        /// <summary>
        /// Reads the cell from the last results received. Returns null when the results, the
        /// location or a composite cell at that location is missing.
        /// </summary>
        private SolmetorCellEditComposite EditCompositeRegionCell
        {
            get
            {
                if ((EzSystem == null)||(EzSystem.InSight == null)) return null;
                var results = EzSystem.InSight.Results;
                if (results == null) return null;
                var location = EditCompositeCellLocation;
                if (!location.IsValid) return null;
                return results.Cells[location] as SolmetorCellEditComposite;
            }
        }

        /// <summary>
        /// Never returns null: a missing cell or subregion array gives an empty array, so callers
        /// can copy and index it without checks.
        /// </summary>
        private SolmetorCompositeSubregion[] Subregions
        {
            get
            {
                var editRegionCell = EditCompositeRegionCell;
                if ((editRegionCell == null) || (editRegionCell.Subregions == null)) return new SolmetorCompositeSubregion[0];
                return editRegionCell.Subregions;
            }
        }

        /// <summary>
        /// Sends the whole subregion array as one composite graphic for this cell, then tells the
        /// view the tool changed. With no valid location, nothing is sent. On failure the
        /// pending-move flag is cleared, so shape changes are not left blocked. Communication
        /// errors are dropped without logging; other errors are logged with the location.
        /// </summary>
        private void UpdateCell(SolmetorCompositeSubregion[] subregions)
        {
            var location = EditCompositeCellLocation;
            if (!location.IsValid) return;
            try
            {
                var composite = new SolmetorGraphicComposite(location, subregions, string.Empty);
                EzSystem.InSight.SetEditGraphic(composite);
                mView.FireToolChanged();
            }
            catch (SolmetorCommunicationException) { mAwaitingMoveOperation = false; }
            catch (Exception ex) { mAwaitingMoveOperation = false; ExceptionHelper.LogAndDebug(ex, string.Format("SetEditGraphic failed. location={0}", location)); }
        }

        /// <summary>
        /// Stores the action before sending so EasyBuilderSystemResultsChanged runs it after the
        /// resulting refresh. It replaces any action still pending.
        /// </summary>
        private void UpdateCell(SolmetorCompositeSubregion[] subregions, Action postUpdateOperation)
        {
            mPostUpdateOperation = postUpdateOperation;
            UpdateCell(subregions);
        }

        /// <summary>
        /// Sets mAwaitingMoveOperation before the cell is rewritten, so that shape-selection events
        /// raised by the list refresh are ignored while the move is pending. The flag is cleared
        /// inside the post-update action, after the new results have arrived and the selection
        /// has been restored, or when the rewrite fails or a delete or the train button replaces the
        /// pending action.
        /// </summary>
        private void UpdateCellAfterMove(SolmetorCompositeSubregion[] result, Func<CompositeRegionListElement> getSelectedElement)
        {
            mAwaitingMoveOperation = true;
            UpdateCell(result, () =>
                {
                    // Runs after EasyBuilderSystemResultsChanged has rebuilt the list.
                    // UpdateControls(false) refreshes the buttons for the restored selection
                    // without reading the display focus, then the display focus moves to the
                    // selected subregion.
                    SetListSelection(getSelectedElement());
                    UpdateControls(false);
                    SetFocusedDisplayGraphic();
                    mAwaitingMoveOperation = false;
                });
        }

        /// <summary>
        /// Shape choices shared by all instances, built once in the static constructor.
        /// </summary>
        private static readonly CompositeRegionShapeItem[] sShapes;

        private readonly ICompositeRegionView mView;
        /// <summary>
        /// Holds one element per subregion in cell order; UpdateListElements keeps the count and
        /// positions matching the cell.
        /// </summary>
        private readonly List<CompositeRegionListElement> mListElements = new List<CompositeRegionListElement>();
        private EasyBuilderTool mTool;
        private EasyBuilderSystem mSystem;
        /// <summary>
        /// Zero-based position among the tool's composite edit cells.
        /// </summary>
        private int mInstance;
        /// <summary>
        /// The element last focused in the view or set by SetListSelection; shape changes and
        /// display focus use it.
        /// </summary>
        private CompositeRegionListElement mFocusedItem;
        /// <summary>
        /// True while this controller sets the display focus, so the resulting FocusGraphicChanged
        /// is ignored.
        /// </summary>
        private bool mSettingFocusGraphic;
        /// <summary>
        /// True while this controller sets view items or selection, so the resulting
        /// SelectionChanged is ignored.
        /// </summary>
        private bool mSkipSelectionChangedEvents;
        /// <summary>
        /// One-shot action run after the next non-live results refresh; set by UpdateCell's
        /// overload and TrainButtonClicked.
        /// </summary>
        private Action mPostUpdateOperation;
        private bool mAwaitingMoveOperation;
    }
}
