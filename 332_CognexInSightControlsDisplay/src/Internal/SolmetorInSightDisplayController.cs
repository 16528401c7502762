/*
 * Coordinates one In-Sight spreadsheet display. It builds a network of small state objects, then
 * connects the display to a sensor and disconnects it. The constructor creates every state object
 * in dependency order: each one is passed the objects it reads, and the controller subscribes to
 * the Changed events of the few whose changes need extra work here. Connect, Disconnect and the
 * InSight setter do not touch the sensor directly. They pick or create a
 * SolmetorInSightDisplayConnection and assign it to Connection. The connection's callbacks then
 * run AttachNewInSight or DetachOldInSight, which subscribe or unsubscribe the sensor and ISP
 * client events and load or clear the displayed results. When a connection completes, the
 * controller resets state, reports status and raises the display's ConnectCompletedEvent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.Explorer.InSight;
using Cognex.InSight.ExplorerPlugin;
using ExceptionHelper = Cognex.Common.ExceptionHelper;
using Newtonsoft.Json;
using Cognex.InSight.Controls.Resources;

namespace Cognex.InSight.Controls.Display.Internal {
    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay {
        /// <summary>
        /// Host controls keyed in a hash array; kept readonly so the same container lives as long
        /// as the controller.
        /// </summary>
        private readonly TelvarenHashArray mHostControls = new TelvarenHashArray();
        /// <summary>
        /// Set only when a link activates a dialog cell, so the dialog knows which cell should
        /// become current afterwards; Invalid means no such request is pending.
        /// </summary>
        private SolmetorCellLocation mPendingDialogCurrentCell = SolmetorCellLocation.Invalid;
        private ArrayList mFormulaTextBoxes = new ArrayList();
        /// <summary>
        /// Parser for the current cell's expression; it is given the connected InSight on attach,
        /// has it cleared on detach and is disposed in Dispose.
        /// </summary>
        private readonly ExpressionParser mParser = new ExpressionParser();
        /// <summary>
        /// Selection colors come from the In-Sight palette and are converted to ARGB once. They are
        /// internal and writable, so other classes in the assembly can read or replace them.
        /// </summary>
        internal Color mSelectedColor = SolmetorColorHelper.InSightToARGB((InSightColors)126);
        internal Color mUnselectedColor = SolmetorColorHelper.InSightToARGB((InSightColors)118);
        private SolmetorCellLocation mEditingCellLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Scoped counter for nested image-configuration updates; being readonly, every scope
        /// increments and decrements the same instance.
        /// </summary>
        private readonly ScopedCounter mImageCfgUpdateCounter = new ScopedCounter();
        private int mMouseResizeRowNumber = -1;
        private int mMouseResizeColumnNumber = -1;
        private int mMouseReferenceRangeNumber = -1;
        /// <summary>
        /// Drives auto-scrolling; it is created up front, starts disabled in the constructor and is
        /// disposed in Dispose.
        /// </summary>
        private readonly System.Windows.Forms.Timer mScrollTimer = new System.Windows.Forms.Timer();
        private Point mScrollTimerOffset = new Point(0, 0);
        private Cursor mCursor = Cursors.Default;
        private SolmetorCellRange mSubDialogRange = new SolmetorCellRange(0, 0, 0, 0);
        /// <summary>
        /// Starts as an empty array rather than null, so code that loops over siblings needs no
        /// null check before any are assigned.
        /// </summary>
        private SolmetorInSightDisplayController[] mSiblings = new SolmetorInSightDisplayController[0];

        /// <summary>
        /// Creates every display state object. The order matters: each constructor receives the
        /// objects it depends on, so an object must be created after all of its arguments, or it
        /// would be handed a null field. When parentDisplay is given, the child takes the parent's
        /// reference-insertion mode, maximum user access, property-sheet highlight object and
        /// dependency-drawing options. Without a parent it uses defaults and a highlight object of
        /// its own. The constructor ends by loading the tool bitmaps, sizing to the display, and
        /// subscribing to connect completion and the OCR auto-tune response message.
        /// </summary>
        internal SolmetorInSightDisplayController(SolmetorInSightDisplay display, SolmetorInSightDisplay parentDisplay) {
            this.mDisplay = display;
            this.mParentDisplay = parentDisplay;
            if (parentDisplay != null) {
                // Copying the parent's reference-insertion mode makes a nested display insert cell
                // references the same way as the display that opened it.
                this.mParser.InsertingReferenceExpression = parentDisplay.Parser.InsertingReferenceExpression;
            }
            this.mFocused = new DisplayFocused();
            this.mIsPrinting = new DisplayIsPrinting();
            this.mPlayActive = new DisplayPlayActive();
            // Play and record state changes come back to this controller, which reacts to them in
            // its handlers.
            this.mPlayActive.Changed += new EventHandler(this.PlayActive_Changed);
            this.mRecordActive = new DisplayRecordActive();
            this.mRecordActive.Changed += new EventHandler(this.RecordActive_Changed);
            this.mCanPlayFirst = new DisplayCanPlayFirst();
            this.mCanPlayPrevious = new DisplayCanPlayPrevious();
            this.mCanPlay = new DisplayCanPlay();
            this.mCanPlayNext = new DisplayCanPlayNext();
            this.mCanPlayLast = new DisplayCanPlayLast();
            this.mStateStack = new DisplayStateStack();
            // Pushing and popping display states both go to one handler, so that handler sees
            // every state transition in either direction.
            this.mStateStack.Pushed += new SolmetorDisplayStateChangedEventHandler(this.mStateStack_Changed);
            this.mStateStack.Popped += new SolmetorDisplayStateChangedEventHandler(this.mStateStack_Changed);
            this.mPresentationLevel = new DisplayMaxUserAccess();
            if (parentDisplay != null) {
                // A child display's presentation level starts at the parent's MaxUserAccess rather
                // than the default of DisplayMaxUserAccess.
                this.PresentationLevel = parentDisplay.MaxUserAccess;
            }
            this.mClientSensorTransformInput = new DisplayClientSensorTransformInput();
            this.mResultSet = new DisplayResultSet();
            this.mActiveResultSet = new DisplayActiveResultSet();
            this.mJobInfo = new DisplayJobInfo(this.mActiveResultSet);
            this.mSheetIndex = new DisplaySheetIndex();
            this.mSheetInfo = new DisplaySheetInfo(this.mJobInfo, this.mSheetIndex);
            // Changes to the sheet description are handled here; mSheetInfo derives from mJobInfo
            // and mSheetIndex, so it changes when either of them changes.
            this.mSheetInfo.Changed += new EventHandler(this.SheetInfo_Changed);
            this.mImageZoomMode = new DisplayImageZoomMode();
            this.mShowScrollBars = new DisplayShowScrollBars();
            this.mShowCustomView = new DisplayShowCustomView(this.mDisplay);
            this.mGridOpacity = new DisplayGridOpacity();
            this.mNormalViewGridScale = new DisplayNormalViewGridScale();
            // Both the normal-view and custom-view grid scales report to the same handler, because
            // mGridScale, created later, chooses between them.
            this.mNormalViewGridScale.Changed += new EventHandler(this.GridScalesChanged);
            this.mCustomViewGridScale = new DisplayCustomViewGridScale();
            this.mCustomViewGridScale.Changed += new EventHandler(this.GridScalesChanged);
            this.mDialogRange = new DisplayDialogRange();
            this.mReadOnly = new DisplayReadOnly();
            this.mShowGrid = new DisplayShowGrid();
            this.mShowSelection = new DisplayShowSelection();
            this.mShowGraphics = new DisplayShowGraphics();
            this.mShowGridLines = new DisplayShowGridLines();
            this.mShowImage = new DisplayShowImage();
            this.mShowImageSaturation = new DisplayShowImageSaturation();
            this.mControlSize = new DisplayControlSize();
            this.mFormulaTextBoxVisible = new DisplayFormulaTextBoxVisible();
            this.mOpenDialogs = new DisplayOpenDialogs();
            this.mMouseState = new DisplayMouseState();
            this.mMouseMagnifyRectangle = new DisplayMouseMagnifyRectangle();
            this.mDisplayEditGraphicInBounds = new DisplayEditGraphicInBounds();
            this.mReferenceDestination = new DisplayReferenceDestination();
            this.mInSight = new DisplayInSight();
            this.mTemporaryGraphics = new DisplayTemporaryGraphics();
            this.mJobLoadInProgress = new DisplayJobLoadInProgress();
            this.mTestRunState = new DisplayTestRunState(this.mInSight);
            this.mRepeatingTriggerActive = new DisplayRepeatingTriggerActive();
            this.mClipboardData = new DisplayClipboardData();
            this.mClipboardContentType = new DisplayClipboardContentType(this.mClipboardData, this.mInSight);
            // Connected state is derived from the InSight holder and the read-only flag, so it is
            // created after both.
            this.mConnected = new DisplayConnected(this.mInSight, this.mReadOnly);
            if (parentDisplay == null) {
                this.mPropertySheetHighlightGraphicID = new DisplayPropertySheetHighlightGraphicID();
            } else {
                // The child reuses the parent controller's highlight-graphic object instead of
                // creating its own, so both displays use the same object for highlighting.
                this.mPropertySheetHighlightGraphicID = parentDisplay.Controller.mPropertySheetHighlightGraphicID;
            }
            this.mPropertySheetOpen = new DisplayPropertySheetOpen(this.mOpenDialogs);
            this.mOnLine = new DisplayOnLine(this.mInSight);
            this.mOnLine.Changed += new EventHandler(this.mOnLine_Changed);
            this.mSoftOnLine = new DisplaySoftOnLine(this.mInSight);
            this.mLiveAcquisition = new DisplayLiveAcquisition(this.mInSight);
            this.mLiveAcquisition.Changed += new EventHandler(this.mLiveAcquisition_Changed);
            this.mUndo = new DisplayUndo(this.mInSight);
            // User access depends on six earlier objects. This is where the order becomes a chain:
            // the custom-view, grid, scale and image "Now" objects below all read mUserAccess or
            // one another.
            this.mUserAccess = new DisplayUserAccess(this.mInSight, this.mConnected, this.mActiveResultSet, this.mJobInfo, this.mReadOnly, this.mIsPrinting);
            this.mShowCustomViewNow = new DisplayShowCustomViewNow(this.mShowCustomView, this.mDialogRange, this.mStateStack, this.mConnected, this.mUserAccess, this.mReadOnly, this.mIsPrinting);
            this.mShowGridNow = new DisplayShowGridNow(this.mStateStack, this.mShowGrid, this.mLiveAcquisition, this.mShowCustomViewNow, this.mSheetInfo);
            this.mGridScale = new DisplayGridScale(this.mNormalViewGridScale, this.mCustomViewGridScale, this.mShowCustomViewNow);
            this.mShowImageNow = new DisplayShowImageNow(this.mShowImage, this.mDialogRange, this.mShowCustomViewNow, this.mSheetInfo);
            this.mShowGraphicsNow = new DisplayShowGraphicsNow(this.mShowGraphics, this.mLiveAcquisition, this.mShowCustomViewNow, this.mDialogRange, this.mStateStack, this.mSheetInfo);
            this.mShowGridLinesNow = new DisplayShowGridLinesNow(this.mShowGridNow, this.mShowGridLines, this.mShowCustomViewNow, this.mConnected, this.mUserAccess);
            this.mShowEntireSheet = new DisplayShowEntireSheet();
            this.mHeaderSize = new DisplayHeaderSize(this.mShowGridLinesNow, this.mGridScale);
            this.mJobProtection = new DisplayJobProtection(this.mInSight, this.mConnected, this.mActiveResultSet);
            this.mView = new DisplayView(this.mShowCustomViewNow, this.mSheetInfo);
            // The active range is computed from the view, dialog range, show-entire-sheet flag,
            // custom-view state, active results and sheet info; the row and column size objects
            // and the sheet are built on top of it.
            this.mActiveRange = new DisplayActiveRange(this.mView,
                                                       this.mDialogRange, this.mShowEntireSheet, this.mShowCustomViewNow, this.mActiveResultSet, this.mSheetInfo);
            this.mJobInfoRowColumnSizes = new DisplayJobInfoRowColumnSizes(this.mActiveRange, this.mJobInfo);
            this.mRowColumnSizes = new DisplayRowColumnSizes(this.mJobInfoRowColumnSizes, this.mActiveRange);
            this.mDefaultFormat = new DisplayDefaultFormat(this.mGridScale);
            this.mCells = new DisplayCells(this.mActiveResultSet);
            this.mDialogCells = new DisplayDialogCells(this.mCells);
            this.mCellTags = new DisplayCellTags(this.mActiveResultSet);
            this.mActiveCellTags = new DisplayActiveCellTags(this.mCellTags, this.mActiveRange, this.mDefaultFormat);
            this.mImageOrientation = new DisplayImageOrientation(this.mInSight, this.mConnected, this.mActiveResultSet, this.mSheetIndex);
            this.mSensorPositioningMap = new DisplaySensorPositioningMap(this.mActiveResultSet, this.mImageOrientation);
            this.mSheet = new DisplaySheet(this.mDisplay, this.mActiveRange, this.mRowColumnSizes, this.mGridScale);
            this.mCurrentCell = new DisplayCurrentCell(this.mSheet, this.mView, this.mDialogRange, this.mStateStack, this.mSheetInfo);
            this.mCurrentCellNow = new DisplayCurrentCellNow(this.mCurrentCell, this.mStateStack);
            // Graphics are collected from the active results and filtered by whether graphics show
            // now, the current cell, the property sheet, the display state and the sheet index.
            this.mGraphics = new DisplayGraphics(this.mActiveResultSet, this.mShowGraphicsNow, this.mCurrentCellNow, this.mPropertySheetOpen, this.mStateStack, this.mSheetIndex);
            this.mChartGraphics = new DisplayChartGraphics(this.mGraphics, this.mStateStack, this.mPropertySheetOpen);
            this.mChartGraphicsVisible = new DisplayChartGraphicsVisible(this.mChartGraphics);
            this.mSelectedRange = new DisplaySelectedRange(this.mCurrentCell);
            this.mHighlightRanges = new DisplayHighlightRanges();
            this.mCutCopyRange = new DisplayCutCopyRange();
            this.mSelectionTags = new DisplaySelectionTags(this.mActiveCellTags, this.mSelectedRange);
            this.mSelectionProtection = new DisplaySelectionProtection(this.mSelectionTags, this.mJobProtection);
            this.mSelectedNonEmptyCell = new DisplaySelectedNonEmptyCell(this.mCells, this.mSelectedRange);
            this.mGridOpacityNow = new DisplayGridOpacityNow(this.mGridOpacity, this.mStateStack, this.mShowImageNow, this.mShowGraphicsNow);
            // Zoom and scroll requirements combine control size, header size, scroll-bar setting,
            // what is being shown, grid opacity, zoom mode, sensor positioning and custom view;
            // image scale, scroll-bar visibility and image offset all derive from it.
            this.mImageZoomScrollRequirements = new DisplayImageZoomScrollRequirements(this.mControlSize, this.mHeaderSize, this.mShowScrollBars, this.mShowImageNow, this.mShowGraphicsNow, this.mShowGridNow, this.mGridOpacityNow,
                                                                                       this.mImageZoomMode, this.mSensorPositioningMap, this.mShowCustomViewNow);
            this.mImageScale = new DisplayImageScale(this.mImageZoomScrollRequirements);
            this.mImageScale.Changed += new EventHandler(this.mImageScale_Changed);
            // The controller passes itself as well as the state objects, so scroll-bar visibility
            // can call back into this controller.
            this.mScrollBarVisibility = new DisplayScrollBarVisibility(this, this.mImageZoomScrollRequirements, this.mImageScale, this.mControlSize, this.mShowScrollBars, this.mShowImageNow, this.mShowGraphicsNow,
                                                                       this.mShowGridNow, this.mGridOpacityNow,
                                                                       this.mActiveRange, this.mSheet,
                                                                       this.mSensorPositioningMap, this.mHeaderSize, this.mShowCustomViewNow, this.mChartGraphicsVisible, this.mView, this.mPropertySheetOpen);
            this.mScrollBarVisibility.Changed += new EventHandler(this.mScrollBarVisibility_Changed);
            // Bounds depend on scroll-bar visibility, and grid dimensions, cell rectangles, scroll
            // range and position are built on bounds in turn. A change in scroll-bar visibility
            // therefore flows down through the whole layout.
            this.mBounds = new DisplayBounds(this.mControlSize, this.mScrollBarVisibility);
            this.mGridDimensions = new DisplayGridDimensions(this.mBounds, this.mShowCustomViewNow, this.mChartGraphicsVisible, this.mView, this.mPropertySheetOpen);
            this.mCellsRectangle = new DisplayCellsRectangle(this.mGridDimensions, this.mHeaderSize);
            this.mScrollRange = new DisplayScrollRange(this.mSheet, this.mCellsRectangle, this.mGridDimensions, this.mShowCustomViewNow);
            this.mScrollPosition = new DisplayScrollPosition(this.mActiveRange, this.mScrollRange, this.mSheet, this.mIsPrinting);
            this.mGrid = new DisplayGrid(this.mSheet, this.mScrollPosition, this.mHeaderSize, this.mActiveRange);
            this.mCellDimensions = new DisplayCellDimensions(this.mHeaderSize, this.mGridDimensions, this.mGrid, this.mSheet, this.mActiveRange, this.mCellsRectangle);
            this.mImageDrawingRectangle = new DisplayImageDrawingRectangle(this.mBounds, this.mGridDimensions, this.mShowGridLinesNow, this.mHeaderSize);
            this.mImageOffset = new DisplayImageOffset(this.mImageScale, this.mSensorPositioningMap,
                                                       this.mImageZoomScrollRequirements, this.mImageZoomMode, this.mBounds,
                                                       this.mImageDrawingRectangle, this.mImageOrientation);
            this.mImageOffset.Changed += new EventHandler(this.mImageOffset_Changed);
            this.mParserResults = new DisplayParserResults(this.mParser);
            this.mCurrentCellExpression = new DisplayCurrentCellExpression(this.mParser, this.mParserResults, this.mCells,
                                                                           this.mCurrentCell, this.mStateStack, this.mUserAccess);
            // Reference ranges are parsed from the current expression. The parent display is
            // passed too, which may be null for a top-level display.
            this.mReferenceRangeArray = new DisplayReferenceRangeArray(parentDisplay, this.mParserResults, this.mStateStack);
            this.mReferenceRangeArray.Changed += new EventHandler(this.OnReferenceRangeArrayChanged);
            this.mReferenceRanges = new DisplayReferenceRanges(this.mReferenceRangeArray);
            this.mImage = new DisplayImage(this.mActiveResultSet, this.mSheetIndex);
            this.mImage.Changed += new EventHandler(this.mImage_Changed);
            // The transposed image buffer is rebuilt from the image, orientation and saturation
            // setting; its Changed handler recomputes the client/sensor transform input.
            this.mTransposedImageBuffer = new DisplayTransposedImageBuffer(this.mImage, this.mImageOrientation, this.mShowImageSaturation);
            this.mTransposedImageBuffer.Changed += new EventHandler(this.mTransposedImageBuffer_Changed);
            this.mSensorClientMap = new DisplaySensorClientMap(this.mImageDrawingRectangle, this.mSensorPositioningMap, this.mImageScale, this.mImageOffset, this.mImageOrientation);
            this.mVisibleRangeNonHidden = new DisplayVisibleRangeNonHidden(this.mScrollPosition, this.mSheet, this.mGrid, this.mCellsRectangle, this.mGridDimensions, this.mShowCustomViewNow);
            this.mVisibleRange = new DisplayVisibleRange(this.mSheet, this.mVisibleRangeNonHidden);
            this.mGridControlsArray = new DisplayGridControlsArray(this.mDisplay, this.mActiveRange, this.mGrid, this.mCells, this.mVisibleRange, this.mActiveCellTags);
            this.mGridBuffer = new DisplayGridBuffer(this.mGridDimensions, this.mDefaultFormat, this.mShowGridNow);
            this.mShowSelectionBackgroundNow = new DisplayShowSelectionBackgroundNow(this.mUserAccess, this.mStateStack);
            this.mDrawnCellsRectangle = new DisplayDrawnCellsRectangle(this.mGrid, this.mSheet, this.mCellsRectangle);
            this.mInSightView = new DisplayInSightView(this.mInSight, this.mDialogRange, this.mConnected, this.mCurrentCellNow, this.mVisibleRange, this.mShowCustomViewNow, this.mStateStack, this.mSheetIndex);
            this.mImageScrolling = new DisplayImageScrolling(this.mImageScale, this.mImageOffset, this.mShowImageNow, this.mShowGraphicsNow, this.mImageZoomMode, this.mImageDrawingRectangle, this.mSensorPositioningMap);
            this.mImageScrolling.Changed += new EventHandler(this.mImageScrolling_Changed);
            this.mGridScrolling = new DisplayGridScrolling(this.mActiveRange, this.mScrollRange, this.mVisibleRangeNonHidden, this.mScrollPosition);
            // The scroll selector gets the display's own horizontal and vertical scroll bars, plus
            // both the image and the grid scrolling objects, so the same bars can drive either
            // one.
            this.mScrollSelector = new DisplayScrollSelector(display.hScrollBar, display.vScrollBar, this.mImageScrolling, this.mGridScrolling, this.mScrollBarVisibility, this.mBounds);
            this.mColors = new DisplayColors(this.mGridOpacityNow, this.mShowSelectionBackgroundNow, this.mShowSelection, this.mCurrentCell, this.mSelectedRange, this.mFocused, this.mStateStack, this.mReferenceDestination);
            this.mGridControls = new DisplayGridControls(this.mDisplay, this.mGridControlsArray, this.mActiveRange, this.mGrid, this.mCurrentCell,
                                                         this.mSelectedRange, this.mActiveCellTags, this.mCellsRectangle, this.mColors, this.mShowGridNow);
            // Background painting of the grid buffer reads most layout, selection, color and cell
            // objects, so it comes after all of them; mGridBufferContents then layers the contents
            // on top of it.
            this.mGridBufferBackground = new DisplayGridBufferBackground(this.mGridBuffer, this.mCellsRectangle, this.mDrawnCellsRectangle,
                                                                         this.mSheet, this.mGridDimensions, this.mCellDimensions,
                                                                         this.mShowGridLinesNow, this.mUserAccess, this.mSelectedRange,
                                                                         this.mActiveCellTags, this.mVisibleRange, this.mVisibleRangeNonHidden,
                                                                         this.mColors, this.mGridScale, this.mCurrentCell, this.mShowSelectionBackgroundNow, this.mShowSelection, this.mGridControls, this.mDefaultFormat,
                                                                         this.mReferenceRanges, this.mCells, this.mShowGridNow, this.mInSight);
            this.mGridBufferContents = new DisplayGridBufferContents(this.mSheet,
                                                                     this.mGridBufferBackground, this.mGridDimensions, this.mCellDimensions,
                                                                     this.mUserAccess, this.mSelectionProtection, this.mJobProtection, this.mHeaderSize, this.mColors,
                                                                     this.mFormulaTextBoxVisible, this.mStateStack, this.mGridControls, this.mCurrentCell,
                                                                     this.mCurrentCellExpression, this.mReferenceRanges,
                                                                     this.mCellsRectangle, this.mActiveRange, this.mDefaultFormat,
                                                                     this.mShowCustomViewNow, this.mShowGridNow, this.mShowEntireSheet, this.mDialogCells, this.mDrawnCellsRectangle);
            this.mFunctionTable = new DisplayFunctionTable(this.mInSight);
            // Dependency drawing needs the function table from the connected sensor and the grid
            // layout. Its level and errors-only settings are copied from a parent display just
            // after creation.
            this.mDependencyDrawing = new DisplayDependencyDrawing(this.mDisplay,
                                                                   this.mFunctionTable,
                                                                   this.mActiveRange, this.mActiveResultSet, this.mSelectedRange, this.mGrid,
                                                                   this.mGridDimensions, this.mGridControls, this.mGridScale, this.mCellsRectangle,
                                                                   this.mStateStack, this.mShowCustomViewNow, this.mShowGridNow);
            if (parentDisplay != null) {
                this.mDependencyDrawing.ShowDependencyLevels = parentDisplay.ShowDependencyLevels;
                this.mDependencyDrawing.ShowDependencyErrorsOnly = parentDisplay.ShowDependencyErrorsOnly;
            }

            // The drawing object takes every input that painting reads: grid buffer contents,
            // graphics, image transform, selection, magnifier rectangle and dependency drawing. It
            // has to be created after all of them.
            this.mDrawing = new DisplayDrawing(this.mDisplay, this.mSheet, this.mActiveResultSet, this.mActiveCellTags, this.mBounds,
                                               this.mShowGridNow, this.mGridOpacityNow, this.mGridDimensions,
                                               this.mShowImageNow, this.mColors, this.mStateStack,
                                               this.mShowGraphicsNow, this.mGridBufferContents,
                                               this.mGraphics, this.mTemporaryGraphics, this.mChartGraphics, this.mSensorClientMap,
                                               this.mImageScale, this.mImageOffset,
                                               this.mShowSelectionBackgroundNow, this.mShowSelection,
                                               this.mPropertySheetOpen, this.mPropertySheetHighlightGraphicID, this.mSelectedRange,
                                               this.mCellDimensions, this.mCellsRectangle, this.mCurrentCellNow,
                                               this.mGridControls, this.mCutCopyRange, this.mTransposedImageBuffer,
                                               this.mMouseMagnifyRectangle, this.mDependencyDrawing,
                                               this.mHighlightRanges, this.mImageDrawingRectangle, this.mClientSensorTransformInput);

            // The edit object receives this controller and nearly every state object so it can run
            // editing commands. It is created last among the state objects because it needs all of
            // them to exist.
            this.mEdit = new SolmetorInSightDisplayEdit(this.mDisplay, this, this.mCurrentCell, this.mImageScale, this.mGridOpacity, this.mImageZoomMode,
                                                   this.mShowCustomView, this.mStateStack,
                                                   this.mParserResults,
                                                   this.mInSight, this.mConnected, this.mOnLine, this.mSoftOnLine,
                                                   this.mUserAccess, this.mUndo,
                                                   this.mActiveRange, this.mReferenceRanges,
                                                   this.mDialogRange, this.mLiveAcquisition, this.mShowGridNow,
                                                   this.mSelectedRange, this.mJobProtection, this.mSelectionProtection, this.mSelectedNonEmptyCell,
                                                   this.mGridScale, this.mSelectionTags, this.mCells, this.mGraphics,
                                                   this.mClipboardContentType, this.mPropertySheetOpen,
                                                   this.mDisplayEditGraphicInBounds,
                                                   this.mJobInfoRowColumnSizes, this.mJobInfo, this.mSheetInfo,
                                                   this.mShowCustomViewNow,
                                                   this.mDependencyDrawing, this.mRecordActive, this.mPlayActive,
                                                   this.mCanPlayFirst, this.mCanPlayPrevious, this.mCanPlay,
                                                   this.mCanPlayNext, this.mCanPlayLast, this.mJobLoadInProgress, this.mTestRunState, this.mRepeatingTriggerActive);
            this.mCellDimensions.Changed += new EventHandler(this.mCellDimensions_Changed);
            // The scroll timer starts disabled; each tick is handled by mScrollTimer_Tick once the
            // timer is enabled.
            this.mScrollTimer.Enabled = false;
            this.mScrollTimer.Tick += new EventHandler(this.mScrollTimer_Tick);

            // The tool bitmaps are loaded only while s_bmpButton is null. All four come from the
            // same resource, each loaded with a different foreground color from mColors for the
            // enabled, selected and disabled states.
            if (s_bmpButton == null) {
                s_bmpButton = LoadToolBitmap("Cognex.InSight.Controls.Display.Tool.bmp", this.mColors.ForeColorEnabled);
                s_bmpButtonSelected = LoadToolBitmap("Cognex.InSight.Controls.Display.Tool.bmp", this.mColors.ForeColorEnabledSelected);
                s_bmpButtonDisabled = LoadToolBitmap("Cognex.InSight.Controls.Display.Tool.bmp", this.mColors.ForeColorDisabled);
                s_bmpButtonSelectedDisabled = LoadToolBitmap("Cognex.InSight.Controls.Display.Tool.bmp", this.mColors.ForeColorDisabledSelected);
            }

            // Seeding ControlSize with the display's current size gives bounds and layout objects
            // a real size before the first resize event.
            this.ControlSize = display.Size;

            mDisplay.ConnectCompleted += mDisplay_ConnectCompleted;
            // OCR auto-tune responses arriving as control messages go to
            // HandleOcrMaxAutoTuneResponse.
            RegisterControlMessageHandler(IspMsgType.OcrMaxAutoTuneResponse, HandleOcrMaxAutoTuneResponse);
        }

        /// <summary>
        /// When the transposed image buffer changes, the client/sensor transform input is rebuilt
        /// for a cropped or scaled result from the acquired sensor bounds, the incoming cropped
        /// region, sensor size, drawing rectangle, scale, offset, bounds and orientation. For any
        /// other result it is set to null. The displayed results are fetched again afterwards.
        /// </summary>
        void mTransposedImageBuffer_Changed(object sender, EventArgs e) {
            if (IsCroppedScaledResult) {
                this.mClientSensorTransformInput.Value =
                    new ClientSensorTransformInput(GetAcquiredSensorBounds(),
                                                   this.ActiveResults.Image.IncomingCroppedRegion,
                                                   mSensorPositioningMap.SensorSize,
                                                   mImageDrawingRectangle.Value,
                                                   ImageScale,
                                                   ImageOffset,
                                                   mBounds.Value,
                                                   ImageOrientation);
            } else {
                this.mClientSensorTransformInput.Value = (ClientSensorTransformInput)null;
            }

            this.GetDisplayedResults();
        }

        /// <summary>
        /// Reads the sensor's JobDialogsUndoOnCancel setting and treats any value other than "0" as
        /// enabled. For example, "0" gives false and "1" gives true. The flag stays true when no
        /// InSight is attached or when reading the setting throws SolmetorException; that exception
        /// is only traced.
        /// </summary>
        public void UpdateDialogUndoOnCancelEnabled() {
            var dialogUndoOnCancelEnabled = true;
            if (InSight != null) {
                try {
                    dialogUndoOnCancelEnabled = InSight.Sensor.GetSystemConfig("JobDialogsUndoOnCancel") != "0";
                } catch (SolmetorException e) {
                    Trace.WriteLine("Unhandled Exception - " + e.Message);
                }
            }

            this.mDialogUndoOnCancelEnabled = dialogUndoOnCancelEnabled;
        }

        /// <summary>
        /// Releases the edit object, the connect-completed subscription, the connection, timers,
        /// parser, reference ranges, the optional formula text box and message box, and finally the
        /// grid buffer, drawing and grid scrolling objects.
        /// </summary>
        public void Dispose() {
            this.mEdit.Dispose();

            if (this.mDisplay != null) {
                mDisplay.ConnectCompleted -= mDisplay_ConnectCompleted;
            }

            this.Connection = null;

            // The wait timer, internal formula text box and message box are checked for null first
            // because they may never have been created.
            if (this.mScrollTimer != null)
                this.mScrollTimer.Dispose();
            if (this.mWaitTimer != null)
                this.mWaitTimer.Dispose();
            this.mParser.Dispose();
            this.mReferenceRangeArray.Dispose();
            if (this.mInternalFormulaTextBox != null)
                this.mInternalFormulaTextBox.Dispose();
            if (this.mInSightMessageBox != null)
                this.mInSightMessageBox.Dispose();
            this.mGridBuffer.Dispose();
            this.mDrawing.Dispose();
            this.mGridScrolling.Dispose();
        }

        /// <summary>
        /// Handles a link to a dialog or wizard cell. It scans the active result set's cells for
        /// the first dialog or wizard cell whose text equals destination. It makes that cell
        /// current, scrolls it into view and activates its button. Only a dialog cell records
        /// newCurrentCell as pending. The method returns false when no such cell exists, and
        /// nothing changes in that case.
        /// </summary>
        private bool Connection_ActivateLinkDialog(string destination, SolmetorCellLocation newCurrentCell) {
            foreach (SolmetorCell iCell in this.mActiveResultSet.Value.Cells) {
                if ((iCell is SolmetorCellDialog || iCell is SolmetorCellWizard) && iCell.Text == destination) {
                    if (iCell is SolmetorCellDialog)
                        this.mPendingDialogCurrentCell = newCurrentCell;

                    // The target cell is made current and visible before its button is activated,
                    // so the dialog opens from the cell it belongs to.
                    this.CurrentCell = iCell.Location;
                    this.EnsureCellIsVisible(iCell.Location);

                    if (iCell is SolmetorCellDialog)
                        GridDialogButton.Activate(this, (SolmetorCellDialog)iCell);
                    else
                        GridWizardButton.Activate(this, (SolmetorCellWizard)iCell);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Puts the display into the Connecting state while a connection attempt runs; the state is
        /// cleared on completion.
        /// </summary>
        private void Connection_InSightConnecting(DisplayConnectionInfo connectionInfo) {
            this.BeginNewState(SolmetorDisplayState.Connecting, null, null, null);
        }

        /// <summary>
        /// On completion, the state is reset, the status shows the error message or is cleared, and
        /// the undo-on-cancel setting is read again. Custom-view and native image configuration
        /// changes are subscribed, and the image configuration is refreshed without forcing crop or
        /// scale. ConnectCompletedEvent is raised last, so its listeners see the updated state.
        /// </summary>
        private void Connection_InSightConnectingComplete(DisplayConnectionInfo connectionInfo, SolmetorConnectCompletedEventArgs e) {
            this.ResetToNormalState(false, true);

            // A non-null Exception on the event arguments marks a failed connection; its
            // ErrorMessage is shown as error status.
            if (e.Exception != null)
                this.SetStatusInformation(e.ErrorMessage, SolmetorStatusInformationState.Error);
            else
                this.SetStatusInformation(null, SolmetorStatusInformationState.None);

            this.UpdateDialogUndoOnCancelEnabled();

            this.mDisplay.ShowCustomViewChanged += new EventHandler(this.mDisplay_ShowCustomViewChanged);

            // The native image-configuration subscription is made only when an InSight is
            // attached; DetachOldInSight removes it under matching conditions.
            if (this.InSight != null) {
                var client = this.InSight.GetInternalIsp();
                client.ImageConfigurationProviders.NativeImageConfigurationChanged += new EventHandler(this.IspClient_NativeImageConfigurationChanged);
            }

            this.UpdateImageConfiguration(ForceCropScale.NoForce);

            this.mDisplay.OnEvent(SolmetorInSightDisplay.ConnectCompletedEvent, e);
        }

        void Connection_InSightAttached(object sender, EventArgs e) {
            this.UpdateDialogUndoOnCancelEnabled();
            this.AttachNewInSight();
        }

        /// <summary>
        /// Hooks up a newly attached sensor. Both using scopes end in any case, so display updates
        /// and InSight-view sending resume even if a step throws. mInSight is set first because
        /// every later line reads this.InSight from it. Results are loaded only when the connection
        /// is live; otherwise the result set is set to null.
        /// </summary>
        void AttachNewInSight() {
            using (this.mEdit.SuspendUpdate()) {
                using (this.SuspendSendingInSightView()) {
                    this.mInSight.Value = this.mConnection.ConnectedInSight;
                    this.mDialogBackupData = null;
                    this.ResetToNormalState(false, true);
                    this.mParser.InSight = this.InSight;

                    this.InSight.ResultsChanged += new EventHandler(this.InSight_ResultsChanged);
                    this.InSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(this.InSight_LoadCompleted);

                    var isp = this.InSight.GetInternalIsp();

                    // ISP messages and link events are subscribed only outside dialog mode;
                    // DetachOldInSight unsubscribes under the same condition.
                    if (!this.DialogMode) {
                        isp.IspMessage += this.IspClient_IspMessage;
                        isp.LinkEvent += this.IspClient_LinkEvent;
                    }

                    isp.EditGraphicRequested += this.HandleEditGraphicRequest;

                    // The GUI action request handler is added only when the sensor reports support
                    // for it. Any exception is logged and swallowed, so attaching continues
                    // without that handler.
                    try {
                        if (isp.Sensor?.GuiActionRequestEventSupported ?? false) {
                            isp.SystemResource?.AddEventHandler(GuiActionRequestEventPath, HandleGuiActionRequest);
                        }
                    } catch (Exception ex) {
                        ExceptionHelper.Log(ex, string.Format("{0} threw: {1}", GuiActionRequestEventPath, ex.Message));
                    }

                    if (this.Connected) {
                        // give the results to the display
                        this.mResultSet.Value = this.InSight.Results;
                    } else {
                        this.mResultSet.Value = null;
                    }

                    // Records that a new job arrived before the displayed results are fetched.
                    mGotNewJob = true;

                    this.GetDisplayedResults();
                }
            }
        }

        void Connection_InSightDetaching(object sender, EventArgs e) {
            this.DetachOldInSight();
        }

        /// <summary>
        /// Undoes AttachNewInSight while display updates are suspended. Each unsubscription mirrors
        /// a subscription made on attach or connect completion; a newly created delegate removes
        /// the earlier one because delegates compare equal by target and method. Results are
        /// replaced with an empty result set and redisplayed, read-only and status are reset, and
        /// mInSight is cleared last because every step before it reads this.InSight.
        /// </summary>
        void DetachOldInSight() {
            using (this.mEdit.SuspendUpdate()) {
                this.mDialogBackupData = null;
                this.ResetToNormalState(false, true);

                this.mDisplay.ShowCustomViewChanged -= new EventHandler(this.mDisplay_ShowCustomViewChanged);

                this.InSight.ResultsChanged -= new EventHandler(this.InSight_ResultsChanged);
                this.InSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(this.InSight_LoadCompleted);

                var isp = this.InSight.GetInternalIsp();

                if (!this.DialogMode) {
                    isp.IspMessage -= this.IspClient_IspMessage;
                    isp.LinkEvent -= this.IspClient_LinkEvent;
                }

                isp.EditGraphicRequested -= this.HandleEditGraphicRequest;

                if (isp.Sensor?.GuiActionRequestEventSupported ?? false) {
                    isp.SystemResource?.TryRemoveEventHandler(GuiActionRequestEventPath, HandleGuiActionRequest);
                }

                // The image-configuration handler is removed only while the sensor is not in the
                // NotConnected state and still has configuration providers.
                if (this.InSight.State != SolmetorInSightState.NotConnected && isp.ImageConfigurationProviders != null) {
                    isp.ImageConfigurationProviders.NativeImageConfigurationChanged -= new EventHandler(this.IspClient_NativeImageConfigurationChanged);
                }

                this.Results = new SolmetorResultSet();

                this.GetDisplayedResults();
                this.ReadOnly = false;
                this.mParser.InSight = null;
                this.SetStatusInformation(null, SolmetorStatusInformationState.None);

                this.mInSight.Value = null;
            }
        }

        /// <summary>
        /// The getter returns the held InSight. The setter does not store the value directly: it
        /// reuses any existing connection for that InSight, or creates a new connection around it.
        /// Assigning Connection then leads to the attach callbacks.
        /// </summary>
        public SolmetorInSight InSight {
            get => this.mInSight.Value;
            set {
                var connection = SolmetorInSightDisplayConnection.FindExistingConnection(value);

                if (connection != null) {
                    this.Connection = connection;
                } else {
                    this.Connection = new SolmetorInSightDisplayConnection();
                    this.Connection.ConnectedInSight = value;
                }
            }
        }

        /// <summary>
        /// An empty string is treated the same as null, which disconnects and clears the stored
        /// string. A non-null value connects when it differs from the stored one, or when the
        /// display is not connected. Connect failures are ignored and the string is still stored,
        /// so setting the same string again while disconnected retries the connection.
        /// </summary>
        public string AutoConnectString {
            get => this.mAutoConnectString;
            set {
                if (value == "") {
                    value = null;
                }
                if (this.mAutoConnectString != value || (!this.Connected && value != null)) {
                    if (value == null) {
                        this.Disconnect();
                        this.mAutoConnectString = null;

                        return;
                    }

                    var connectionInfo = new DisplayConnectionInfo(value);

                    try {
                        this.Connect(connectionInfo);
                    } catch {}
                    this.mAutoConnectString = value;
                }
            }
        }

        /// <summary>
        /// The flag is always stored. It is passed on to mConnection only when a connection exists
        /// at that moment.
        /// </summary>
        public bool AutoReconnect {
            get => this.mAutoReconnect;
            set {
                this.mAutoReconnect = value;
                if (mConnection != null)
                    this.mConnection.AutoReconnect = value;
            }
        }

        public bool Connected => this.mConnected.Value;

        /// <summary>
        /// Convenience overload that connects without sensor attributes, so no advanced-capability
        /// flags are set.
        /// </summary>
        public void Connect(string hostName, string userName, string password, bool forceConnect) {
            this.Connect(hostName, userName, password, (SolmetorInSightSensor)null, forceConnect);
        }

        /// <summary>
        /// Builds connection info from host and credentials. When a sensor is given and its
        /// attributes produce advanced capabilities, the FENVAVEL, encryption and secure-mode flags
        /// and the server are copied into the connection info before connecting. If Create returns
        /// null, the defaults stay.
        /// </summary>
        public void Connect(string hostName, string userName, string password, SolmetorInSightSensor sensor, bool forceConnect) {
            var dci = new DisplayConnectionInfo(hostName, userName, password, forceConnect);

            if (sensor != null) {
                var ac = SolmetorAdvancedCapabilities.Create(sensor.GetAttributes());
                if (ac != null) {
                    // A sensor reporting FENVAVEL mode without FENVAVEL support is rejected before any
                    // connection is attempted.
                    if (!ac.FenvavelSupported && ac.FenvavelMode)
                        throw new ArgumentException();
                    dci.IsFENVAVELSupported = ac.FenvavelSupported;
                    dci.IsFENVAVELMode = ac.FenvavelMode;
                    dci.FENVAVELServer = ac.FenvavelServer;
                    dci.IsImprovedEncryptionSupported = ac.ImprovedEncryptionSupported;
                    dci.IsSecureSupported = ac.SecureModeSupported;
                    dci.IsSecureMode = ac.SecureMode;
                }
            }

            this.Connect(dci);
        }

        /// <summary>
        /// Reuses a matching existing connection, and connects it only if it is not yet connected,
        /// so displays sharing a connection do not reconnect. When there is no match, a new
        /// connection is created, assigned and connected.
        /// </summary>
        public void Connect(DisplayConnectionInfo connectionInfo) {
            var connection = SolmetorInSightDisplayConnection.FindExistingConnection(connectionInfo);

            if (connection != null) {
                this.Connection = connection;

                if (!connection.Connected) {
                    connection.Connect(connectionInfo);
                }
            } else {
                this.Connection = new SolmetorInSightDisplayConnection();
                this.Connection.Connect(connectionInfo);
            }
        }

        /// <summary>
        /// Disconnects by replacing the current connection with a new, unconnected one instead of
        /// closing the old connection.
        /// </summary>
        public void Disconnect() {
            this.Connection = new SolmetorInSightDisplayConnection();
        }
    }
}
