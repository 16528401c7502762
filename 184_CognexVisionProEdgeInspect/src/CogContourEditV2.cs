/*
 * Lets a user edit a CogGeneralContour drawn over an image in a CogDisplay, keeping every change
 * on a working contour until OK is pressed. SetSubjectAndImage stores the contour and image, then
 * builds the working contour, draws it as a non-interactive graphic and places a draggable point
 * marker on each vertex through CogPointMarkerList, which maps each marker to a segment index.
 * Dragging a marker, or choosing an item from the right-click menu of a marker or of the contour
 * line, calls ClosedContourHandler or OpenContourHandler, which rewrite segments of the working
 * contour in place; the markers are then placed again from the result. Mouse hit testing stores
 * the segment and location under the cursor in mCurEditSegmentInfo, which the segment menu
 * handlers read later. OK writes the working contour to Subject and raises OKClicked with the
 * Modified flag, Cancel raises CancelClicked, and both clear the display first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using System.Linq;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using System.Xml.Linq;


namespace Cognex.VisionPro.EdgeInspect
{
    /// <summary>
    /// The Contour Editor provides a graphical user 
    /// interface to allow the user to edit a contour.
    /// </summary>
    [ToolboxItem(true)]
    public class CogContourEditV2 : CogEditControlBaseV2
    {
        #region  Fields

        /// <summary>
        /// Group name of the working contour in InteractiveGraphics; AddContourToDisplay clears all
        /// graphics and then adds the contour under this group.
        /// </summary>
        private static readonly string mContourGraphicGroupName = "EditContour";
        /// <summary>
        /// Group name shared by all point markers, so AddPointMarkersForContour can remove every
        /// marker at once before placing them again without touching the contour group.
        /// </summary>
        private static readonly string mPointMarkerGraphicGroupName = "PointMarker";

        // A private reference to the Contour that is 
        // being edited by this Contour Editor.     
        private CogGeneralContour mContour = null;
        /// <summary>
        /// Working contour that every drag and menu action edits. It is built from mContour in
        /// updateDisplayContent, replaced by ReCreateContour, handed to Subject only on OK, and set
        /// to null by detachAndCleanup.
        /// </summary>
        private CogGeneralContour mModifiedContour = null;

        /// <summary>
        /// Image shown under the contour; it is cast to ICogImage both for display and for the
        /// space check, so an object that is not an ICogImage is treated as no image.
        /// </summary>
        private IPellaRioData  mImage = null;

        /// <summary>
        /// Set by the Changed handler on the working contour, reported through OKClicked, and reset
        /// by detachAndCleanup; Cancel always reports false regardless of this value.
        /// </summary>
        private bool mModified = false;

        /// <summary>
        /// Marker the last right-click landed on, either from the display's attention graphic or
        /// from the near-vertex hit test; it is null when the click was not on a marker, and the
        /// point menu handlers return early in that case.
        /// </summary>
        private CogPointMarker  mCurEditPointMarker = null;

        /// <summary>
        /// Snapshot written by IsMouseOnContour: the iterator Position of the segment under the
        /// cursor and the cursor location in the contour's selected space. The Position is turned
        /// back into an ordinal index by GetSegmentIndexFromSegmentPosition.
        /// </summary>
        private class CurEditSegmentInfo
        {
            public int CurEditSegmentPosition;
            public double CurXPos;
            public double CurYPos;
        };

        /// <summary>
        /// Null until the cursor first hits the contour, and the segment menu handlers return early
        /// while it is null. Mouse moves refresh it too, so it holds the latest hit, not
        /// necessarily the one from the right-click that opened the menu.
        /// </summary>
        private CurEditSegmentInfo mCurEditSegmentInfo = null;

        /// <summary>
        /// Raised after detachAndCleanup, so handlers see an empty display and can read the result
        /// from Subject.
        /// </summary>
        public event EventHandler<CogContourEditEventArgs> OKClicked;
        public event EventHandler<CogContourEditEventArgs> CancelClicked;
        /// <summary>
        /// Subscribed by the constructor to CogContourEditV2_ShapeClick and raised from
        /// CogDisplay_MouseUp with the graphic under a right-click, or null when nothing was hit.
        /// </summary>
        public event CogShapeEventHandler mShapeClick;

        #endregion

        #region  Public Constructor

        /// <summary>
        /// Creates a Contour Edit.
        /// </summary>
        public CogContourEditV2()
            : this(false, false)
        {
          
            // Only the parameterless constructor localizes the button texts; callers of the
            // two-argument constructor keep the designer texts.
            LocalizeString();
        }


        #endregion

        /// <summary>
        /// Pool of point markers reused across rebuilds, plus a map from each displayed marker to
        /// the segment whose start vertex it marks. For an open contour it also tracks one extra
        /// marker on the end vertex of the last segment.
        /// </summary>
        private class CogPointMarkerList
        {
            /// <summary>
            /// The pool only grows; markers beyond the current vertex count stay in the list but
            /// are neither displayed nor mapped.
            /// </summary>
            private List<CogPointMarker> mPointMarkerList = new List<CogPointMarker>();
            /// <summary>
            /// Marker on the final end vertex of an open contour; it stays null for a closed
            /// contour, where the last segment ends at vertex 0.
            /// </summary>
            private CogPointMarker mLastPointMarker = null;

            /// <summary>
            /// Rebuilt on every AddPointMarkersForContour call. The end marker of an open contour
            /// maps to the last segment index, the same value as that segment's start marker, so a
            /// lookup by index alone cannot tell the two apart.
            /// </summary>
            private Dictionary<CogPointMarker, int> mMapPointMarkerToSegmentIndex = new Dictionary<CogPointMarker, int>();

            /// <summary>
            /// New markers are interactive and selected with all degrees of freedom enabled, so the
            /// user can drag them at once.
            /// </summary>
            private CogPointMarker CreatePointMarker()
            {
                CogPointMarker pointMarker = new CogPointMarker();
                pointMarker.GraphicType = CogPointMarkerGraphicTypeConstants.CircleCross;
                pointMarker.Interactive = true;
                pointMarker.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
                pointMarker.Selected = true;
                
                return pointMarker;
            }

            /// <summary>
            /// Places markers from the current pool so that marker i sits on the start of segment
            /// i, and for an open contour adds one more on the last segment's end. Example: an open
            /// contour with 3 segments and an empty pool gets markers 0 to 2 on the segment starts
            /// plus a fourth on segment 2's end, mapped to 2. If the next call passes a closed
            /// contour with 3 segments, markers 0 to 2 are reused and the fourth is left off the
            /// display. The open branch reads segment SegmentCount - 1, so it expects at least one
            /// segment.
            /// </summary>
            public void AddPointMarkersForContour(CogGeneralContour contour, CogDraggingEventHandler draggingEventHandler, CogDraggingStoppedEventHandler dragEndEventHandler, CogDisplay cogDisplay, string displayGroupName)
            {
                mMapPointMarkerToSegmentIndex.Clear();
                mLastPointMarker = null;

                // FindItem returns -1 when the group is absent; removing an existing group first
                // stops markers from being added to the display twice.
                if (cogDisplay.InteractiveGraphics.FindItem(displayGroupName, CogDisplayZOrderConstants.Front) != -1)
                {
                    cogDisplay.InteractiveGraphics.Remove(displayGroupName);
                }

                int numSegments = contour.SegmentCount;

                CogGeneralContourSegmentIterator segmentIterator = contour.CreateSegmentIterator(0);
                
                int contourDataPointIndex = 0;
                // Existing markers are reused in order, and each is bound to segment i again.
                // Handlers are removed before being added again, so a reused marker keeps a single
                // Dragging and DraggingStopped subscription.
                for (int i = 0; i < mPointMarkerList.Count; i++)
                {
                    // The contour has fewer segments than the pool holds markers; the remaining
                    // pooled markers stay off the display.
                    if (segmentIterator.IsEnd)
                    {
                        break;
                    }

                    mPointMarkerList[i].X = segmentIterator.StartX;
                    mPointMarkerList[i].Y = segmentIterator.StartY;
                    mPointMarkerList[i].Dragging -= draggingEventHandler;
                    mPointMarkerList[i].Dragging += draggingEventHandler;
                    mPointMarkerList[i].DraggingStopped -= dragEndEventHandler;
                    mPointMarkerList[i].DraggingStopped += dragEndEventHandler;
                    mMapPointMarkerToSegmentIndex[mPointMarkerList[i]] = contourDataPointIndex;

                    cogDisplay.InteractiveGraphics.Add(mPointMarkerList[i], displayGroupName, true);

                    contourDataPointIndex++;
                    segmentIterator.MoveToNext();
                }

                // Runs only when the pool ran out before the segments did, so it starts at the
                // first segment with no pooled marker.
                if (numSegments > mPointMarkerList.Count)
                {
                    CogGeneralContourSegmentIterator startIterator = contour.CreateSegmentIterator(mPointMarkerList.Count);

                    for (int i = mPointMarkerList.Count; i < numSegments; i++)
                    {
                        CogPointMarker pointMarker = CreatePointMarker();
                        pointMarker.X = startIterator.StartX;
                        pointMarker.Y = startIterator.StartY;
                        // A fresh marker has no earlier subscriptions, so the handlers are added
                        // without first being removed.
                        pointMarker.Dragging += draggingEventHandler;
                        pointMarker.DraggingStopped += dragEndEventHandler;

                        mPointMarkerList.Add(pointMarker);
                        mMapPointMarkerToSegmentIndex[pointMarker] = contourDataPointIndex;

                        cogDisplay.InteractiveGraphics.Add(pointMarker, displayGroupName, true);

                        contourDataPointIndex++;
                        startIterator.MoveToNext();
                    }
                }

                // Markers sit on segment starts only, so an open contour needs one more for the
                // end vertex of its last segment.
                if (!contour.Closed)
                {
                    // A spare pooled marker at index numSegments is the first one the loops above
                    // left unused, so it is reused as the end marker.
                    if (mPointMarkerList.Count > numSegments)
                    {
                        mLastPointMarker = mPointMarkerList[numSegments];
                    }
                    else
                    {
                        mLastPointMarker = CreatePointMarker();
                        mPointMarkerList.Add(mLastPointMarker);
                    }

                    // The end marker takes the end point of the last segment rather than a start
                    // point.
                    CogGeneralContourSegmentIterator lastIterator = contour.CreateSegmentIterator(contour.SegmentCount - 1);
                    mLastPointMarker.X = lastIterator.EndX;
                    mLastPointMarker.Y = lastIterator.EndY;
                    mLastPointMarker.Dragging -= draggingEventHandler;
                    mLastPointMarker.Dragging += draggingEventHandler;
                    mLastPointMarker.DraggingStopped -= dragEndEventHandler;
                    mLastPointMarker.DraggingStopped += dragEndEventHandler;

                    // After both loops the counter equals numSegments, so the end marker maps to
                    // the last segment index; IsLastPointMarker is what separates it from that
                    // segment's start marker.
                    mMapPointMarkerToSegmentIndex[mLastPointMarker] = contourDataPointIndex - 1;

                    cogDisplay.InteractiveGraphics.Add(mLastPointMarker, displayGroupName, true);
                }
            }

            /// <summary>
            /// Returns -1 for markers outside the current map, such as idle pooled markers; callers
            /// pass the result on to the handlers unchecked.
            /// </summary>
            public int GetContourSegmentIndexFromPointMarker(CogPointMarker cogPointMarker)
            {
                if (mMapPointMarkerToSegmentIndex.ContainsKey(cogPointMarker))
                    return mMapPointMarkerToSegmentIndex[cogPointMarker];

                return -1;
            }

            /// <summary>
            /// Compares by reference, and a null marker is never the end marker.
            /// </summary>
            public bool IsLastPointMarker(CogPointMarker pointMarker)
            {
                return (pointMarker != null) && (pointMarker == mLastPointMarker);
            }

            /// <summary>
            /// Scans the map linearly and returns null when no entry has that index, for example
            /// -1. For an open contour's last index two markers qualify, and the result is
            /// whichever the dictionary yields first.
            /// </summary>
            public CogPointMarker GetPointMarkerFromContourSegmentIndex(int index)
            {
                return mMapPointMarkerToSegmentIndex.FirstOrDefault(x => x.Value == index).Key;
            }
        }


        #region  Public Constructor

        /// <summary>
        /// One pool lives for the whole life of the control, so markers and their handler
        /// subscriptions carry over from one rebuild to the next.
        /// </summary>
        private CogPointMarkerList mPointMarkerList = new CogPointMarkerList();

        /// <summary>
        /// Creates a Contour Edit.
        /// </summary>
        public CogContourEditV2(bool subjectInUse, bool enableDelegateQueuing)
               : base(false, enableDelegateQueuing)
        {
            InitializeComponent();

            // Hook up the event handlers
            cogDisplayStatusBar.Display = cogDisplay;
            cogDisplayToolStrip.Display = cogDisplay;

            cogDisplay.MouseUp += new MouseEventHandler(CogDisplay_MouseUp);
            cogDisplay.MouseMove += new MouseEventHandler(CogDisplay_MouseMove);

            mShapeClick += new CogShapeEventHandler(CogContourEditV2_ShapeClick);

            cogDisplay.PopupMenu = false;

            cogDisplay.Top = 0;
            cogDisplay.Left = 0;
            cogDisplay.Width = 700;
            cogDisplay.Height = 600;
        }

        #endregion

        #region  Public Properties

        /// <summary>
        /// Gets and sets the CogGeneralContour the edit will edit
        /// </summary>
        public CogGeneralContour Subject
        {
            get
            {
                // Reads the subject from the base class; the editor only updates it through the
                // setter, which OnEditPathOk calls with the working contour.
                return (CogGeneralContour)GetSubject();
            }
            set
            {
                // The setter stores the contour but does not rebuild the display; only
                // SetSubjectAndImage draws a new subject.
                mContour = value;
                SetSubject(value);
            }
        }
        #endregion

        /// <summary>
        /// Entry point for starting an edit. The subject and image are set and the display fitted
        /// before updateDisplayContent adds graphics, so the contour and markers are drawn at the
        /// fitted view.
        /// </summary>
        public void SetSubjectAndImage(CogGeneralContour contour, IPellaRioData image)
        {
            mContour = contour;
            SetSubject(mContour);

            mImage = image;
            cogDisplay.Image = mImage as ICogImage;
            cogDisplay.Fit(true);

            updateDisplayContent();
        }

        /// <summary>
        /// Does nothing while either the image or the contour is null, or when the contour's space
        /// does not reach the image root; the display and working contour then stay as they were.
        /// </summary>
        private void updateDisplayContent()
        {
            if ((mImage != null) && (mContour != null))
            {
                if(!IsValidSpace(mImage as ICogImage, mContour.SelectedSpaceName))
                {
                    return;
                }

                // Builds a new working contour from mContour, so drags and menu actions change
                // only this object until OK assigns it back.
                mModifiedContour = new CogGeneralContour(mContour);

                AddContourToDisplay();
                // Markers must be added after AddContourToDisplay, because that method clears
                // every interactive graphic.
                AddOrUpdateAllPointMarkers();
            }
        }

        /// <summary>
        /// The same drag handler serves both Dragging and DraggingStopped, the latter through a
        /// wrapper.
        /// </summary>
        private void AddOrUpdateAllPointMarkers()
        {
            mPointMarkerList.AddPointMarkersForContour(mModifiedContour, CircleCenter_Dragging, CircleCenter_DraggingStopped, cogDisplay, mPointMarkerGraphicGroupName);
        }

        private void ModifiedContour_Changed(object sender, CogChangedEventArgs e)
        {
            mModified = true;
        }

        /// <summary>
        /// Applies the final drop position the same way as each move during the drag, so the
        /// contour ends exactly where the marker was released.
        /// </summary>
        private void CircleCenter_DraggingStopped(object sender, CogDraggingEventArgs e)
        {
            CircleCenter_Dragging(sender, e);
        }

        /// <summary>
        /// Finds the segment index from the marker that raised the event and takes the new position
        /// from the graphic being dragged. Only that one vertex of the working contour changes, so
        /// the markers are not placed again here.
        /// </summary>
        private void CircleCenter_Dragging(object sender, CogDraggingEventArgs e)
        {
            CogPointMarker dragPointMarker = e.DragGraphic as CogPointMarker;

            if (dragPointMarker == null)
                return;

            CogPointMarker senderPointMarker = sender as CogPointMarker;
            if (senderPointMarker != null)
            {
                int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(senderPointMarker);

                if (mModifiedContour.Closed)
                {
                    ClosedContourHandler.DragPoint(mModifiedContour, segmentIndex, dragPointMarker.X, dragPointMarker.Y);
                }
                else
                {
                    // Check whether it's last contour point.                
                    bool lastMark = mPointMarkerList.IsLastPointMarker(senderPointMarker);
                    OpenContourHandler.DragPoint(mModifiedContour, segmentIndex, dragPointMarker.X, dragPointMarker.Y, lastMark);
                }
            }
        }

        /// <summary>
        /// Shows the display's own context menu when nothing was hit, otherwise builds a menu for a
        /// marker or for the contour line. The type checks are exact, so a subclass of either type
        /// gets no menu. The first and last vertices of an open contour get no menu at all: with 4
        /// segments, the markers mapped to 0 and the end marker show nothing, while the markers for
        /// 1 to 3 get the point menu.
        /// </summary>
        private void CogContourEditV2_ShapeClick(object sender, CogShapeEventArgs e)
        {
            if (e.Shape == null)
            {
                cogDisplay.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);

                return;
            }
            else
            {
                cogDisplay.ContextMenuStrip.Hide();
            }

            ContextMenuStrip contextMenuStrip = null;

            if (e.Shape.GetType() == typeof(CogPointMarker))
            {
                CogPointMarker pointMarker = e.Shape as CogPointMarker;
                int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(pointMarker);

                bool lastPoint = mPointMarkerList.IsLastPointMarker(pointMarker);
                if (!mModifiedContour.Closed && ((segmentIndex == 0) || lastPoint))
                {
                    return;
                }

                contextMenuStrip = CreatePointMarkerContextMenu();
            }
            else if (e.Shape.GetType() == typeof(CogGeneralContour))
            {
                contextMenuStrip = CreateContourContextMenu();
            }

            if (contextMenuStrip != null)
            {
                // Each menu is built for one click; its disposal is queued to the message loop
                // through BeginInvoke instead of running inside the Closed event.
                contextMenuStrip.Closed += (s, a) => BeginInvoke(new Action(contextMenuStrip.Dispose));
                contextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            }
        }

        /// <summary>
        /// Converts an iterator Position, as stored by IsMouseOnContour, into the ordinal index the
        /// handlers use by walking from segment 0; returns -1 when no segment has that position.
        /// </summary>
        private int GetSegmentIndexFromSegmentPosition(int position)
        {
            CogGeneralContourSegmentIterator segmentIterator = mModifiedContour.CreateSegmentIterator(0);
             
            int index = 0;
            while (!segmentIterator.IsEnd)
            {
                if (segmentIterator.Position == position)
                {
                    return index;
                }
                index++;
                segmentIterator.MoveToNext();
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds the working contour as an open run of line segments that begins at segment
        /// index and wraps the segments before it to the end; no Closed vertex constant is used.
        /// Example: a closed contour of 5 segments loses segment 2 in OpenContourFromPoint, leaving
        /// A0, A1, A3, A4; with index 2 the result is A3, A4, A0, A1, starting at the vertex after
        /// the gap. If index equals SegmentCount, the removed segment was the last one, the order
        /// is already right, and nothing is rebuilt.
        /// </summary>
        private void ReCreateContour(int index)
        {
            if (index == mModifiedContour.SegmentCount)
                return;

            CogGeneralContour tempContour = new CogGeneralContour();
            tempContour.SelectedSpaceName = mModifiedContour.SelectedSpaceName;

            CogGeneralContourSegmentIterator startIterator = mModifiedContour.CreateSegmentIterator(index);

            // Only the first segment gets a NonTangential start; every later segment starts
            // Tangential.
            tempContour.AddLineSegment(null, CogGeneralContourVertexConstants.NonTangential, startIterator.StartX, startIterator.StartY, CogGeneralContourVertexConstants.NonTangential, startIterator.EndX, startIterator.EndY);

            startIterator.MoveToNext();
            while (!startIterator.IsEnd)
            {
                tempContour.AddLineSegment(null, CogGeneralContourVertexConstants.Tangential, startIterator.StartX, startIterator.StartY, CogGeneralContourVertexConstants.NonTangential, startIterator.EndX, startIterator.EndY);

                startIterator.MoveToNext();
            }

            for (int i = 0; i < index; i++)
            {
                CogGeneralContourSegmentIterator iterator = mModifiedContour.CreateSegmentIterator(i);

                tempContour.AddLineSegment(null, CogGeneralContourVertexConstants.Tangential, iterator.StartX, iterator.StartY, CogGeneralContourVertexConstants.NonTangential, iterator.EndX, iterator.EndY);
            }

            // The rebuilt contour is a new object, so it must be drawn again, and the caller adds
            // the markers again afterwards.
            mModifiedContour = new CogGeneralContour(tempContour);
            AddContourToDisplay();
        }

        /// <summary>
        /// Styles the working contour, subscribes its Changed event and makes it the only graphic
        /// on the display. It is made non-interactive so that only the markers can be dragged.
        /// Because every graphic is cleared, callers must add the markers again afterwards.
        /// </summary>
        private void AddContourToDisplay()
        {
            mModifiedContour.Interactive = false;
            mModifiedContour.Color = CogColorConstants.Green;
            mModifiedContour.SelectedLineWidthInScreenPixels = 5;
            mModifiedContour.DirectionAdornment = CogGeneralContourDirectionAdornmentConstants.LeftToRight;

            mModifiedContour.Changed += ModifiedContour_Changed;

            cogDisplay.InteractiveGraphics.Clear();
            cogDisplay.InteractiveGraphics.Add(mModifiedContour, mContourGraphicGroupName, false);
        }

        /// <summary>
        /// With no image only the root space "#" counts as valid. Otherwise "." is resolved to the
        /// image's selected space, and the space is valid when the image can give a transform from
        /// it to "#"; any exception from GetTransform counts as invalid.
        /// </summary>
        private bool IsValidSpace(ICogImage image, string spaceName)
        {
            if (image == null)
            {
                if (spaceName == "#")
                {
                    return true;
                }
                return false;
            }

            string space;
            if (spaceName == ".")
            {
                space = image.SelectedSpaceName;
            }
            else
            {
                space = spaceName;
            }

            ICogTransform2D imageTransform = null;
            try
            {
                imageTransform = image.GetTransform(space, "#");
            }
            catch (Exception)
            {
                imageTransform = null;
            }
            return imageTransform != null;
        }


        /// <summary>
        /// Menu for a right-click on the contour line: Insert Point is always offered, and Open
        /// Closed Contour only for a closed contour.
        /// </summary>
        private ContextMenuStrip CreateContourContextMenu()
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

            // Insert point
            ToolStripMenuItem itemInsert = new ToolStripMenuItem("Insert Point");
            itemInsert.Click += MenuItem_InsertPoint;
            contextMenuStrip.Items.Add(itemInsert);

            // Open closed contour
            if (mModifiedContour.Closed)
            {
                ToolStripMenuItem itemOpen = new ToolStripMenuItem("Open Closed Contour");
                itemOpen.Click += MenuItem_OpenClosedContour_FromSegment;
                contextMenuStrip.Items.Add(itemOpen);
            }

            return contextMenuStrip;
        }

        /// <summary>
        /// Removes the segment under the cursor, so the index now points at the segment that
        /// followed it, then rotates the contour to start there and places the markers again.
        /// </summary>
        private void MenuItem_OpenClosedContour_FromSegment(object sender, EventArgs e)
        {
            if (mCurEditSegmentInfo == null)
                return;

            int position = mCurEditSegmentInfo.CurEditSegmentPosition;
            int segmentIndex = GetSegmentIndexFromSegmentPosition(position);
            ClosedContourHandler.OpenContourFromPoint(mModifiedContour, segmentIndex);

            ReCreateContour(segmentIndex);
            AddOrUpdateAllPointMarkers();
        }

        /// <summary>
        /// Splits the segment under the cursor at the point the hit test stored; the point is in
        /// the contour's selected space, the same space as the segment coordinates.
        /// </summary>
        private void MenuItem_InsertPoint(object sender, EventArgs e)
        {
            if (mCurEditSegmentInfo == null)
                return;

            int position = mCurEditSegmentInfo.CurEditSegmentPosition;
            int segmentIndex = GetSegmentIndexFromSegmentPosition(position);
            double newPointX = mCurEditSegmentInfo.CurXPos;
            double newPointY = mCurEditSegmentInfo.CurYPos;

            if (mModifiedContour.Closed)
            {
                ClosedContourHandler.AddPoint(mModifiedContour, segmentIndex, newPointX, newPointY);
            }
            else
            {
                OpenContourHandler.AddPoint(mModifiedContour, segmentIndex, newPointX, newPointY);
            }
           
            // Insertion adds a vertex and shifts the later indices up by one, so every marker must
            // be placed and mapped again.
            AddOrUpdateAllPointMarkers();
        }

        /// <summary>
        /// Menu for a right-click on a vertex. Delete is hidden for a closed contour with fewer
        /// than 4 segments, so deleting never takes a closed contour below 3; a closed triangle
        /// offers only Open Closed Contour. Open contours also get Delete Points Before and Delete
        /// Points After.
        /// </summary>
        private ContextMenuStrip CreatePointMarkerContextMenu()
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

            // Delete point
            if (!mModifiedContour.Closed || (mModifiedContour.Closed && mModifiedContour.SegmentCount >= 4))
            {
                ToolStripMenuItem itemDelete = new ToolStripMenuItem("Delete Point");
                itemDelete.Click += MenuItem_DeletePoint;
                contextMenuStrip.Items.Add(itemDelete);
            }

            if (!mModifiedContour.Closed)
            {
                // Delete points before
                ToolStripMenuItem itemDeleteBefore = new ToolStripMenuItem("Delete Points Before");
                itemDeleteBefore.Click += MenuItem_DeletePointsBefore;
                contextMenuStrip.Items.Add(itemDeleteBefore);

                // Delete points After
                ToolStripMenuItem itemDeleteAfter = new ToolStripMenuItem("Delete Points After");
                itemDeleteAfter.Click += MenuItem_DeletePointsAfter;
                contextMenuStrip.Items.Add(itemDeleteAfter);
            }
            else
            {
                // Open closed drawing
                ToolStripMenuItem itemOpen = new ToolStripMenuItem("Open Closed Contour");
                itemOpen.Click += MenuItem_OpenClosedContour_FromPoint;
                contextMenuStrip.Items.Add(itemOpen);
            }

            return contextMenuStrip;
        }

        /// <summary>
        /// Removes the segment that starts at the clicked vertex, then rotates the open result so
        /// it starts where the removed segment ended, and places the markers again.
        /// </summary>
        private void MenuItem_OpenClosedContour_FromPoint(object sender, EventArgs e)
        {
            if (mCurEditPointMarker == null)
                return;

            int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(mCurEditPointMarker);
            ClosedContourHandler.OpenContourFromPoint(mModifiedContour, segmentIndex);

            ReCreateContour(segmentIndex);
            AddOrUpdateAllPointMarkers();
        }

        /// <summary>
        /// The segment index comes from the marker map, so it must match the current contour; each
        /// handler that changes the vertex count places the markers again afterwards.
        /// </summary>
        private void MenuItem_DeletePoint(object sender, EventArgs e)
        {
            if (mCurEditPointMarker == null)
                return;

            int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(mCurEditPointMarker);

            if (mModifiedContour.Closed)
            {
                ClosedContourHandler.DeletePoint(mModifiedContour, segmentIndex);
            }
            else
            {
                OpenContourHandler.DeletePoint(mModifiedContour, segmentIndex);
            }

            AddOrUpdateAllPointMarkers();
        }

        private void MenuItem_DeletePointsBefore(object sender, EventArgs e)
        {
            if (mCurEditPointMarker == null)
                return;

            // Passes segment 0 and the clicked marker's segment as the ends of the range to
            // remove.
            int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(mCurEditPointMarker);

            OpenContourHandler.RemoveSegmentsBefore(mModifiedContour, segmentIndex);
            AddOrUpdateAllPointMarkers();
        }

        private void MenuItem_DeletePointsAfter(object sender, EventArgs e)
        {
            if (mCurEditPointMarker == null)
                return;

            // Removes from the clicked marker's segment through the end of the contour.
            int segmentIndex = mPointMarkerList.GetContourSegmentIndexFromPointMarker(mCurEditPointMarker);

            OpenContourHandler.RemoveSegmentsAfter(mModifiedContour, segmentIndex);
            AddOrUpdateAllPointMarkers();
        }

        /// <summary>
        /// Maps the cursor into the contour's selected space with the transform from "*", finds the
        /// nearest segment, and maps its ends back to screen pixels through the inverted transform.
        /// A cursor within 2 pixels of either end returns false with isWithinCircle set, and within
        /// 3 pixels of the segment line it returns true; both cases store mCurEditSegmentInfo. The
        /// ends are tested first, so near a vertex the vertex wins over the line.
        /// </summary>
        private bool IsMouseOnContour(int cursorX, int cursorY, out bool isWithinCircle)
        {
            isWithinCircle = false;
            if (mModifiedContour == null)
            {
                return false;
            }

            string selectedSpaceName = mModifiedContour.SelectedSpaceName;
            CogTransform2DLinear spaceToScreenTransform = cogDisplay.GetTransform(selectedSpaceName, "*") as CogTransform2DLinear;

            double xPos;
            double yPos;
            spaceToScreenTransform.MapPoint(cursorX, cursorY, out xPos, out yPos);

            // The using statement disposes the nearest-segment iterator when the block ends.
            using (CogGeneralContourSegmentIterator segmentIterator = mModifiedContour.NearestSegment(xPos, yPos))
            if (segmentIterator != null)
            {
                CogLineSegment line = new CogLineSegment();

                double screenStartX;
                double screenStartY;
                spaceToScreenTransform.Invert().MapPoint(segmentIterator.StartX, segmentIterator.StartY, out screenStartX, out screenStartY);
                double screenEndX;
                double screenEndY;
                spaceToScreenTransform.Invert().MapPoint(segmentIterator.EndX, segmentIterator.EndY, out screenEndX, out screenEndY);

                    line.SetStartEnd(screenStartX, screenStartY, screenEndX, screenEndY);

                double xDistanceFromLine = line.DistanceToPoint(cursorX, cursorY);

                double dummy;
                double dist2EndPoint = CogMath.DistancePointPoint(cursorX, cursorY, screenEndX, screenEndY, out dummy);
                double dist2StartPoint = CogMath.DistancePointPoint(cursorX, cursorY, screenStartX, screenStartY, out dummy);
                if (dist2EndPoint < 2.0 || dist2StartPoint < 2.0)
                {
                    // Near the end point, the vertex belongs to the next segment's start, so the
                    // iterator moves on. Example: 1 pixel from the end of segment 2 stores the
                    // position of segment 3, whose marker sits on that vertex.
                    if ((dist2EndPoint < 2.0) && !(segmentIterator.IsEnd))
                    {
                        segmentIterator.MoveToNext();
                    }

                    mCurEditSegmentInfo = new CurEditSegmentInfo
                    {
                        CurEditSegmentPosition = segmentIterator.Position,
                        CurXPos = xPos,
                        CurYPos = yPos
                    };

                    isWithinCircle = true;
                    return false;
                }

                if (Math.Abs(xDistanceFromLine) < 3)
                {
                    mCurEditSegmentInfo = new CurEditSegmentInfo
                    {
                        CurEditSegmentPosition = segmentIterator.Position,
                        CurXPos = xPos,
                        CurYPos = yPos
                    };
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles right-clicks only. An exception while reading the attention graphic is swallowed
        /// and leaves it null. With nothing under the cursor, a hit on the line yields the contour,
        /// and a hit near a vertex yields that vertex's marker looked up by segment index, which
        /// also becomes mCurEditPointMarker; otherwise the shape is null and the display's own menu
        /// is shown.
        /// </summary>
        private void CogDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ICogGraphicInteractive attentionGraphic = null;
                try
                {
                    attentionGraphic = cogDisplay.AttentionGraphic;
                    // Overwritten on every right-click, so it is null unless this click landed on
                    // a marker.
                    mCurEditPointMarker = attentionGraphic as CogPointMarker;
                }
                catch
                { }

                if (attentionGraphic == null)
                {
                    bool isWithinCircle;
                    if (IsMouseOnContour(e.Location.X, e.Location.Y, out isWithinCircle))
                    {
                        attentionGraphic = mModifiedContour;
                    }
                    else if (isWithinCircle)
                    {
                        int position = mCurEditSegmentInfo.CurEditSegmentPosition;
                        int segmentIndex = GetSegmentIndexFromSegmentPosition(position);
                        // Iterate dictionary
                        CogPointMarker centerCross = mPointMarkerList.GetPointMarkerFromContourSegmentIndex(segmentIndex);
                        attentionGraphic = centerCross;
                        mCurEditPointMarker = centerCross;
                    }

                }

                mShapeClick(this, new CogShapeEventArgs(attentionGraphic));
            }
        }

        /// <summary>
        /// Besides setting a cross cursor over the contour or a vertex, each call refreshes
        /// mCurEditSegmentInfo through the hit test.
        /// </summary>
        private void CogDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            bool isWithinCircle;
            if (IsMouseOnContour(e.Location.X, e.Location.Y, out isWithinCircle))
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Cross;
            }
            else if (isWithinCircle)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Cross;
            }
        }

        #region  Public Event Handling

        /// <summary>
        /// This instance calls when the OK Button has been clicked.
        /// </summary>        
        private void OnEditPathOk(object sender, System.EventArgs e)
        {
            // Subject, and so mContour, must be set before detachAndCleanup sets the working
            // contour to null.
            if (mModifiedContour != null)
            {
                Subject = mModifiedContour;
            }
            CogContourEditEventArgs args = new CogContourEditEventArgs();
            // The flag is read before detachAndCleanup resets it to false.
            args.Modified = mModified;

            detachAndCleanup();

            OKClicked(this, args);
        }

        /// <summary>
        /// This instance calls when the CANCEL Button has been clicked.
        /// </summary>        
        private void OnEditPathCancel(object sender, System.EventArgs e)
        {
            // Cancel leaves mContour and Subject untouched and always reports no modification.
            CogContourEditEventArgs args = new CogContourEditEventArgs();
            args.Modified = false;

            detachAndCleanup();
            
            CancelClicked(this, args);
        }

        // Utility routine, common to Cancel and OK event handlers
        private void detachAndCleanup()
        {
            cogDisplay.InteractiveGraphics.Clear();
            cogDisplay.Image = null;
            mModified = false;
            if (mModifiedContour != null)
            {
                mModifiedContour.Changed -= ModifiedContour_Changed;
                mModifiedContour = null;
            }
        }

        /// <summary>
        /// Replaces the designer button texts with localized strings from the resource keys.
        /// </summary>
        private void LocalizeString()
        {
            btnOK.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkOkButton");
            btnCancel.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCancelButton");
        }

        #endregion

        #region Component Designer Methods
        private System.ComponentModel.IContainer components;
        private Cognex.VisionPro.CogDisplayToolStrip cogDisplayToolStrip;
        private Cognex.VisionPro.CogDisplayStatusBarV2 cogDisplayStatusBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.VisionPro.Display.CogDisplay cogDisplay;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStripButton toolStripButton1;

        /// <summary>
        /// When disposing, releases the designer components and the display before the base class
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    cogDisplay.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the display, tool strip and status bar fill the top panel of a
        /// horizontal split container, and the OK and Cancel buttons dock right in a fixed 30-pixel
        /// bottom panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogContourEditV2));
            this.cogDisplayToolStrip = new Cognex.VisionPro.CogDisplayToolStrip();
            this.cogDisplayStatusBar = new Cognex.VisionPro.CogDisplayStatusBarV2();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cogDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.cogDisplayToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cogDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // cogDisplayToolStrip
            // 
            this.cogDisplayToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.cogDisplayToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cogDisplayToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cogDisplayToolStrip.Location = new System.Drawing.Point(0, 0);
            this.cogDisplayToolStrip.Name = "cogDisplayToolStrip";
            this.cogDisplayToolStrip.Size = new System.Drawing.Size(949, 25);
            this.cogDisplayToolStrip.TabIndex = 2;
            this.cogDisplayToolStrip.Text = "cogDisplayToolStrip1";
            // 
            // cogDisplayStatusBar
            // 
            this.cogDisplayStatusBar.CoordinateSpaceName = "*\\#";
            this.cogDisplayStatusBar.CoordinateSpaceName3D = "*\\#";
            this.cogDisplayStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cogDisplayStatusBar.Location = new System.Drawing.Point(0, 596);
            this.cogDisplayStatusBar.Name = "cogDisplayStatusBar";
            this.cogDisplayStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cogDisplayStatusBar.Size = new System.Drawing.Size(949, 25);
            this.cogDisplayStatusBar.TabIndex = 3;
            this.cogDisplayStatusBar.Use3DCoordinateSpaceTree = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.cogDisplay);
            this.splitContainer1.Panel1.Controls.Add(this.cogDisplayToolStrip);
            this.splitContainer1.Panel1.Controls.Add(this.cogDisplayStatusBar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2MinSize = 30;
            this.splitContainer1.Size = new System.Drawing.Size(949, 655);
            this.splitContainer1.SplitterDistance = 621;
            this.splitContainer1.TabIndex = 4;
            // 
            // cogDisplay
            // 
            this.cogDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.cogDisplay.ColorMapLowerRoiLimit = 0D;
            this.cogDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.cogDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.cogDisplay.ColorMapUpperRoiLimit = 1D;
            this.cogDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogDisplay.DoubleTapZoomCycleLength = 2;
            this.cogDisplay.DoubleTapZoomSensitivity = 2.5D;
            this.cogDisplay.Location = new System.Drawing.Point(0, 25);
            this.cogDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.cogDisplay.MouseWheelSensitivity = 1D;
            this.cogDisplay.Name = "cogDisplay";
            this.cogDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cogDisplay.OcxState")));
            this.cogDisplay.Size = new System.Drawing.Size(949, 571);
            this.cogDisplay.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(799, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "~OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnEditPathOk);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(874, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "~Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnEditPathCancel);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // CogContourEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CogContourEditV2";
            this.Size = new System.Drawing.Size(949, 655);
            this.cogDisplayToolStrip.ResumeLayout(false);
            this.cogDisplayToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cogDisplay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Carries whether the working contour changed during the edit; Cancel always sends false.
        /// </summary>
        public class CogContourEditEventArgs : EventArgs
        {
            private bool mModified;
            public bool Modified
            {
                get
                {
                    return mModified;
                }
                set
                {
                    mModified = value;
                }
            }
        };
        /// <summary>
        /// Edits a closed contour in place by segment index. Segment i starts at vertex i, and the
        /// last segment ends on vertex 0 with the Closed vertex constant. Edits that could disturb
        /// that final segment call ReCloseLastSegment to add it again with a Closed end.
        /// </summary>
        private static class ClosedContourHandler
        {
            private static void SanityCheck(CogGeneralContour contour, int ptIndex)
            {
            }

            /// <summary>
            /// Reads the last segment, removes it and re-adds it at the end with the same
            /// coordinates, a Tangential start and a Closed end.
            /// </summary>
            private static void ReCloseLastSegment(CogGeneralContour contour)
            {
                using (CogGeneralContourSegmentIterator prevIter = contour.CreateSegmentIterator(contour.SegmentCount - 1))
                {

                    double prevStartX = prevIter.StartX;
                    double prevStartY = prevIter.StartY;
                    double prevEndX = prevIter.EndX;
                    double prevEndY = prevIter.EndY;

                    contour.RemoveSegment(prevIter);
                    contour.AddLineSegment(null, CogGeneralContourVertexConstants.Tangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.Closed, prevEndX, prevEndY);
                }
            }

            /// <summary>
            /// Deletes vertex ptIndex by removing the segment that ends there and the one that
            /// starts there, then adding one line from the first one's start to the second one's
            /// end. Example: with 5 segments and ptIndex 2, segments 1 and 2 become one line
            /// inserted before old segment 3, and the contour is closed again. For ptIndex 0 the
            /// segment before is the last one. When ptIndex is the last index, the merged line is
            /// added at the end with a Closed end instead.
            /// </summary>
            public static void DeletePoint(CogGeneralContour contour, int ptIndex)
            {
                SanityCheck(contour, ptIndex);

                CogGeneralContourSegmentIterator ptIter = contour.CreateSegmentIterator(ptIndex);
                CogGeneralContourSegmentIterator prevIter = ptIndex == 0 ? contour.CreateSegmentIterator(contour.SegmentCount - 1) : contour.CreateSegmentIterator(ptIndex - 1);
                Boolean isLast = (ptIndex == (contour.SegmentCount - 1));

                CogGeneralContourSegmentIterator nextIter = isLast ? null : contour.CreateSegmentIterator(ptIndex + 1);

                double prevStartX = prevIter.StartX;
                double prevStartY = prevIter.StartY;

                double ptEndX = ptIter.EndX;
                double ptEndY = ptIter.EndY;


                contour.RemoveSegment(prevIter);
                contour.RemoveSegment(ptIter);

                if (isLast)
                {
                    contour.AddLineSegment(null, CogGeneralContourVertexConstants.Tangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.Closed, ptEndX, ptEndY);
                }
                else
                {
                    // For vertex 0 or 1 the merged line is inserted with NonTangential ends, and
                    // the segment now at index 1 is re-added with Tangential ends at the same
                    // coordinates.
                    if ((ptIndex == 0) || (ptIndex == 1))
                    {
                        contour.AddLineSegment(nextIter, CogGeneralContourVertexConstants.NonTangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.NonTangential, ptEndX, ptEndY);
                  
                        nextIter = contour.CreateSegmentIterator(1);

                        double nextStartX = nextIter.StartX;
                        double nextStartY = nextIter.StartY;
                        double nextEndX = nextIter.EndX;
                        double nextEndY = nextIter.EndY;

                        CogGeneralContourSegmentIterator nextNextIter = contour.RemoveSegment(nextIter);
                        contour.AddLineSegment(nextNextIter, CogGeneralContourVertexConstants.Tangential, nextStartX, nextStartY, CogGeneralContourVertexConstants.Tangential, nextEndX, nextEndY);
                    }
                    else
                    {
                        contour.AddLineSegment(nextIter, CogGeneralContourVertexConstants.Tangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.Tangential, ptEndX, ptEndY);
                    }
                    ReCloseLastSegment(contour);
                }

                if (nextIter != null && !nextIter.IsInvalid)
                {
                    nextIter.Dispose();
                }
            }

            /// <summary>
            /// Only removes the segment at ptIndex; the contour's vertex order is left for the
            /// caller to rotate.
            /// </summary>
            public static void OpenContourFromPoint(CogGeneralContour contour, int ptIndex)
            {
                SanityCheck(contour, ptIndex);

                CogGeneralContourSegmentIterator ptIter = contour.CreateSegmentIterator(ptIndex);
                contour.RemoveSegment(ptIter);
            }

            /// <summary>
            /// Splits segment index at (x, y): the segment is replaced by a line from (x, y) to its
            /// old end, and a line from its old start to (x, y) is inserted before it. Example:
            /// (0,0)-(10,0) with a point at (5,0) becomes (0,0)-(5,0) and (5,0)-(10,0), so the new
            /// vertex is index + 1. Only index 0 keeps a NonTangential start, and the contour is
            /// closed again at the end.
            /// </summary>
            public static void AddPoint(CogGeneralContour contour, int index, double x, double y)
            {
                SanityCheck(contour, index);

                using (CogGeneralContourSegmentIterator oldIter = contour.CreateSegmentIterator(index))
                {
                    double oldStartX = oldIter.StartX;
                    double oldStartY = oldIter.StartY;
                    double oldEndX = oldIter.EndX;
                    double oldEndY = oldIter.EndY;

                    if (index == 0)
                    {
                        CogGeneralContourSegmentIterator newIter = contour.ReplaceSegmentWithLineSegment(oldIter, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.Tangential, oldIter.EndX, oldIter.EndY);
                        contour.AddLineSegment(newIter, CogGeneralContourVertexConstants.NonTangential, oldStartX, oldStartY, CogGeneralContourVertexConstants.Tangential, x, y);
                    }
                    else if (index == (contour.SegmentCount - 1))
                    {
                        CogGeneralContourSegmentIterator newIter = contour.ReplaceSegmentWithLineSegment(oldIter, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.NonTangential, oldIter.EndX, oldIter.EndY);
                        contour.AddLineSegment(newIter, CogGeneralContourVertexConstants.Tangential, oldStartX, oldStartY, CogGeneralContourVertexConstants.Tangential, x, y);
                    }
                    else
                    {
                        CogGeneralContourSegmentIterator newIter = contour.ReplaceSegmentWithLineSegment(oldIter, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.Tangential, oldIter.EndX, oldIter.EndY);
                        contour.AddLineSegment(newIter, CogGeneralContourVertexConstants.Tangential, oldStartX, oldStartY, CogGeneralContourVertexConstants.Tangential, x, y);
                    }
                    ReCloseLastSegment(contour);
                }
            }

            // Update the contour using the x,y positions from point markers as the control points.
            public static void DragPoint(CogGeneralContour contour, int index, double x, double y)
            {
                SanityCheck(contour, index);

                // Algorithm:
                // For each semgent, when we drag a point marker, we replace the segment that the point marker 
                // represents, and the previous segment.

                int prevIndex = index == 0 ? contour.SegmentCount - 1 : index - 1;

                CogGeneralContourSegmentIterator segmentIterIndex = contour.CreateSegmentIterator(index);
                CogGeneralContourSegmentIterator segmentIterPrev = contour.CreateSegmentIterator(prevIndex);

                if (index == 0)
                {
                    contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.Tangential, segmentIterIndex.EndX, segmentIterIndex.EndY);
                    contour.ReplaceSegmentWithLineSegment(segmentIterPrev, CogGeneralContourVertexConstants.Tangential, segmentIterPrev.StartX, segmentIterPrev.StartY, CogGeneralContourVertexConstants.Closed, x, y);
                }
                else if (index == 1)
                {
                    contour.ReplaceSegmentWithLineSegment(segmentIterPrev, CogGeneralContourVertexConstants.NonTangential, segmentIterPrev.StartX, segmentIterPrev.StartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                    contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.Tangential, x, y, CogGeneralContourVertexConstants.Tangential, segmentIterIndex.EndX, segmentIterIndex.EndY);

                    ReCloseLastSegment(contour);
                }
                else if (index == contour.SegmentCount - 1)
                {
                    contour.ReplaceSegmentWithLineSegment(segmentIterPrev, CogGeneralContourVertexConstants.Tangential, segmentIterPrev.StartX, segmentIterPrev.StartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                    contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.Tangential, x, y, CogGeneralContourVertexConstants.Closed, segmentIterIndex.EndX, segmentIterIndex.EndY);
                }
                else
                {
                    contour.ReplaceSegmentWithLineSegment(segmentIterPrev, CogGeneralContourVertexConstants.Tangential, segmentIterPrev.StartX, segmentIterPrev.StartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                    contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.Tangential, x, y, CogGeneralContourVertexConstants.Tangential, segmentIterIndex.EndX, segmentIterIndex.EndY);

                    ReCloseLastSegment(contour);
                }

                // Only iterators that are still valid after the replacements are disposed.
                if (!segmentIterIndex.IsInvalid)
                {
                    segmentIterIndex.Dispose();
                }

                if (!segmentIterPrev.IsInvalid)
                {
                    segmentIterPrev.Dispose();
                }
            }

        }

        /// <summary>
        /// Edits an open contour in place by segment index, using NonTangential vertices
        /// throughout. Vertex i is the start of segment i, and the final vertex is the end of the
        /// last segment, which the end marker reaches through the isLast flag of DragPoint.
        /// </summary>
        private static class OpenContourHandler
        {
            private static void SanityCheck(CogGeneralContour contour, int curIndex)
            {
            }

            /// <summary>
            /// Removes the range that runs from segment 0 to the given segment, leaving the given
            /// vertex as the new start.
            /// </summary>
            public static void RemoveSegmentsBefore(CogGeneralContour contour, int curIndex)
            {
                SanityCheck(contour, curIndex);

                // from first segment, to the specified contour segment
                CogGeneralContourSegmentIterator firstSegmentIter = contour.CreateSegmentIterator(0);
                CogGeneralContourSegmentIterator prevSegmentIter = contour.CreateSegmentIterator(curIndex);

                contour.RemoveSegments(firstSegmentIter, prevSegmentIter);
            }

            /// <summary>
            /// Passing null as the range end removes everything from curIndex to the end of the
            /// contour.
            /// </summary>
            public static void RemoveSegmentsAfter(CogGeneralContour contour, int curIndex)
            {
                SanityCheck(contour, curIndex);

                // from the specified contour segment to the last segment
                CogGeneralContourSegmentIterator nextSegmentIter = contour.CreateSegmentIterator(curIndex);
                contour.RemoveSegments(nextSegmentIter, null);
            }

            /// <summary>
            /// Merges segments curIndex - 1 and curIndex into one line from the first one's start
            /// to the second one's end, so curIndex must be at least 1; the point menu offers no
            /// Delete for vertex 0 of an open contour. Example: S0, S1, S2 with curIndex 1 becomes
            /// one line from S0's start to S1's end, followed by S2.
            /// </summary>
            public static void DeletePoint(CogGeneralContour contour, int curIndex)
            {
                SanityCheck(contour, curIndex);

                CogGeneralContourSegmentIterator prevSegmentIter = contour.CreateSegmentIterator(curIndex - 1);
                CogGeneralContourSegmentIterator ptIter = contour.CreateSegmentIterator(curIndex);

                double prevStartX = prevSegmentIter.StartX;
                double prevStartY = prevSegmentIter.StartY;

                double ptEndX = ptIter.EndX;
                double ptEndY = ptIter.EndY;

                // With at most 2 segments the merged line is added first and the old segments
                // removed afterwards, so the contour always holds at least one segment.
                if (contour.SegmentCount <= 2)
                {
                    contour.AddLineSegment(null, CogGeneralContourVertexConstants.NonTangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.NonTangential, ptEndX, ptEndY);

                    contour.RemoveSegment(prevSegmentIter);
                    contour.RemoveSegment(ptIter);
                }
                else
                {
                    contour.RemoveSegment(prevSegmentIter);
                    // RemoveSegment returns an iterator at the segment that followed, which is
                    // where the merged line is inserted.
                    CogGeneralContourSegmentIterator nextIter = contour.RemoveSegment(ptIter);
                    contour.AddLineSegment(nextIter, CogGeneralContourVertexConstants.NonTangential, prevStartX, prevStartY, CogGeneralContourVertexConstants.NonTangential, ptEndX, ptEndY);
                }
                if (!prevSegmentIter.IsInvalid)
                {
                    prevSegmentIter.Dispose();
                }

                if (!ptIter.IsInvalid)
                {
                    ptIter.Dispose();
                }
            }

            /// <summary>
            /// Splits segment curIndex at (x, y) into a line from its old start to (x, y) followed
            /// by a line from (x, y) to its old end.
            /// </summary>
            public static void AddPoint(CogGeneralContour contour, int curIndex, double x, double y)
            {
                SanityCheck(contour, curIndex);

                using (CogGeneralContourSegmentIterator oldIter = contour.CreateSegmentIterator(curIndex))
                {
                    double oldStartX = oldIter.StartX;
                    double oldStartY = oldIter.StartY;
                    CogGeneralContourSegmentIterator newIter = contour.ReplaceSegmentWithLineSegment(oldIter, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.NonTangential, oldIter.EndX, oldIter.EndY);
                    contour.AddLineSegment(newIter, CogGeneralContourVertexConstants.NonTangential, oldStartX, oldStartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                }
            }

            /// <summary>
            /// Moves one vertex. The end marker moves the end of segment curIndex, vertex 0 moves
            /// only the start of segment 0, and any other vertex moves both the end of segment
            /// curIndex - 1 and the start of segment curIndex. Example: dragging the marker for 2
            /// rewrites the end of segment 1 and the start of segment 2.
            /// </summary>
            public static void DragPoint(CogGeneralContour contour, int curIndex, double x, double y, bool isLast)
            {
                SanityCheck(contour, curIndex);

                using (CogGeneralContourSegmentIterator segmentIterIndex = contour.CreateSegmentIterator(curIndex))
                {
                    bool firstMark = (curIndex == 0);

                    if (isLast)
                    {
                        contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.NonTangential, segmentIterIndex.StartX, segmentIterIndex.StartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                        return;
                    }

                    if (firstMark)
                    {
                        contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.NonTangential, segmentIterIndex.EndX, segmentIterIndex.EndY);
                        return;
                    }

                    using (CogGeneralContourSegmentIterator iter = contour.CreateSegmentIterator(curIndex - 1))
                    {
                        contour.ReplaceSegmentWithLineSegment(iter, CogGeneralContourVertexConstants.NonTangential, iter.StartX, iter.StartY, CogGeneralContourVertexConstants.NonTangential, x, y);
                        contour.ReplaceSegmentWithLineSegment(segmentIterIndex, CogGeneralContourVertexConstants.NonTangential, x, y, CogGeneralContourVertexConstants.NonTangential, segmentIterIndex.EndX, segmentIterIndex.EndY);
                        return;
                    }
                }
            }
        }
    }
}
