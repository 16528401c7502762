/*
 * Keeps the list of editable graphics that a display shows while graphics are being edited
 * interactively, and turns mouse, keyboard and context-menu input into changes to those graphics.
 * StartIgmMode fills the list, sets mEditing and picks a focus graphic, and EditGraphicsEnd hands
 * the graphics back and clears all state. In between, Draw paints the graphics and the focus
 * graphic's edit handles. Mouse moves hit-test those handles to drive highlighting, and a press on
 * a handle begins a drag that OnMouseMove applies and OnMouseUp ends. Each finished mouse drag,
 * arrow-key run or menu command becomes an undo entry stored against the parent graphic.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Telvaren.Diagnostics;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.Explorer.Diagnostics;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Owns the edit session for one display. The display and its context are reached only through
    /// the two interfaces passed in, and every visible change ends in a call to
    /// mDisplay.Invalidate.
    /// </summary>
    public class SolmetorInSightDisplayInteractiveGraphics : IEnumerable<ISolmetorEditableDisplayGraphic>,
        IDisposable
    {
        /// <summary>
        /// Floating brush window. Only the public constructor creates it, so instances built with
        /// the internal constructor skip its Begin and End calls.
        /// </summary>
        private SolmetorEditableGraphicBrushFloatingWindow mBrushWindow;

        /// <summary>
        /// Passes display.Controller as both the display interface and the display context, then
        /// creates the brush window for that display.
        /// </summary>
        public SolmetorInSightDisplayInteractiveGraphics(SolmetorInSightDisplay display)
            : this(display.Controller, display.Controller)
        {
            mBrushWindow = new SolmetorEditableGraphicBrushFloatingWindow(display);
        }

        #region Private members

        /// <summary>
        /// Receives the callbacks for the edit session: start and end of edit mode, graphic and
        /// focus change notices, accept and cancel, popups and cursor changes.
        /// </summary>
        private readonly IInteractiveGraphicsDisplay mDisplay;
        /// <summary>
        /// Converts client points to sensor locations and gives the display bounds and cell fonts
        /// that painting and hit tests use.
        /// </summary>
        private readonly ISolmetorDisplayContext mDisplayContext;
        /// <summary>
        /// Every graphic being edited, including children and graphics supplied by providers. Order
        /// sets paint order and the order that keyboard focus cycles through.
        /// </summary>
        private readonly List<ISolmetorEditableDisplayGraphic> mEditGraphics = new List<ISolmetorEditableDisplayGraphic>();
        /// <summary>
        /// The single graphic whose edit handles are shown and adjusted. When it is set it must be
        /// in mEditGraphics, and OnEditGraphicRemoved clears it when it leaves the list.
        /// </summary>
        private ISolmetorEditableDisplayGraphic mFocusGraphic;
        /// <summary>
        /// The graphic under the mouse. It is changed only through the HighlightGraphic property so
        /// that the Highlighted flags stay in step.
        /// </summary>
        private ISolmetorEditableDisplayGraphic mHighlightGraphic;
        /// <summary>
        /// The handle that a mouse press grabbed. It stays set until AfterEditGraphic, and while it
        /// is set UpdateHighlightedEditHandle leaves highlights alone.
        /// </summary>
        private ISolmetorEditHandle mCurrentEditHandle;
        /// <summary>
        /// Cached result of mFocusGraphic.GetEditHandles(). It must be rebuilt whenever the focus
        /// graphic changes or is edited, because hit tests and painting read only this list.
        /// </summary>
        private readonly List<ISolmetorEditHandle> mFocusGraphicEditHandles = new List<ISolmetorEditHandle>();
        /// <summary>
        /// Set only around SetFocusGraphic in OnMouseDown. While it is set, a focus request for a
        /// graphic whose child is this graphic focuses the child instead.
        /// </summary>
        private ISolmetorEditableDisplayGraphic mDesiredFocusGraphic;

        /// <summary>
        /// True from a mouse press on a handle until the next mouse up. While it is true, mouse
        /// moves adjust the handle rather than hit-test.
        /// </summary>
        private bool mIsDragging;
        private bool mStartedInBounds;
        /// <summary>
        /// Sensor location of the mouse press. Every drag step passes it to Adjust, so the handle
        /// moves by the offset from the press rather than from the last move.
        /// </summary>
        private SolmetorImageLocation mOriginalMouse;
        private SolmetorImageLocation mCurrentEditHandleLocation;
        /// <summary>
        /// Undo snapshot taken before a mouse drag or the first arrow key. PushToUndoStack
        /// completes it and clears it on mouse up or key up.
        /// </summary>
        private UndoEditGraphic mPendingUndoAction;

        /// <summary>
        /// Edit mode that arrow keys apply to the focus graphic. None means no mode is chosen yet,
        /// and no origin marker is painted.
        /// </summary>
        private SolmetorEditFlags mKeyboardEditMode;
        /// <summary>
        /// Keyboard edit mode of the last grabbed handle. SelectNextEditMode tries it first when
        /// mKeyboardEditMode is None.
        /// </summary>
        private SolmetorEditFlags mLastEditMode;

        private SolmetorKeyboardState mKeyboardState;
        /// <summary>
        /// True between StartIgmMode and EditGraphicsEnd. Adding or removing graphics outside this
        /// span throws, and key handling and Draw do nothing.
        /// </summary>
        private bool mEditing;
        /// <summary>
        /// While true, Draw paints nothing, and mouse presses and focus selection are ignored.
        /// </summary>
        private bool mHideInteractiveGraphics;
        /// <summary>
        /// When false, CanAcceptChanges refuses to accept changes while an editable graphic lies
        /// out of bounds.
        /// </summary>
        private bool mAllowOutOfBoundsGraphics;
        /// <summary>
        /// Anything but Disabled turns off undo recording and the brush window, and changes how
        /// some graphic types are built in GetDisplayableGraphic.
        /// </summary>
        private SolmetorEasyBuilderConnectionMode mEasyBuilderConnectionMode;
        #endregion

        #region Public Interface

        /// <summary>
        /// The current focus graphic, or null. It is changed through SetFocusGraphic, mouse
        /// presses, Tab-like keyboard selection or undo.
        /// </summary>
        public ISolmetorEditableDisplayGraphic FocusGraphic
        {
            get { return mFocusGraphic; }
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Leaves mBrushWindow null, so a session built this way has no brush window.
        /// </summary>
        internal SolmetorInSightDisplayInteractiveGraphics(IInteractiveGraphicsDisplay display, ISolmetorDisplayContext context)
        {
            mDisplay = display;
            mDisplayContext = context;
        }

        /// <summary>
        /// Counts every graphic in the edit list, so children and provider graphics are counted as
        /// well as the graphics passed to EditGraphicsStart.
        /// </summary>
        public int Count
        {
            get { return mEditGraphics.Count; }
        }

        /// <summary>
        /// Shift, Control and Alt as last seen by OnKeyDown or OnKeyUp. They are updated even when
        /// not editing.
        /// </summary>
        public SolmetorKeyboardState KeyboardState
        {
            get { return mKeyboardState; }
        }

        /// <summary>
        /// Setting the value repaints straight away. EditGraphicsEnd resets the field to false
        /// without a repaint.
        /// </summary>
        public bool HideInteractiveGraphics
        {
            get { return mHideInteractiveGraphics; }
            set
            {
                mHideInteractiveGraphics = value;
                mDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Focuses the first visible graphic in the list. If none is visible, focus is null and no
        /// graphic is selected.
        /// </summary>
        public void EditGraphicsStart(List<ISolmetorEditableDisplayGraphic> graphics, bool usingKeyboard, InteractiveGraphicsDisplayParameters displayParameters)
        {
            var firstVisibleGraphic = graphics.FirstOrDefault(g => g.Visible);
            StartIgmMode(graphics, firstVisibleGraphic, usingKeyboard, displayParameters);
        }

        /// <summary>
        /// focusGraphic may be null. If it is not null it must be in graphics or among the graphics
        /// their providers supply, or SetFocusGraphic throws.
        /// </summary>
        public void EditGraphicsStart(List<ISolmetorEditableDisplayGraphic> graphics, ISolmetorEditableDisplayGraphic focusGraphic, bool usingKeyboard, InteractiveGraphicsDisplayParameters displayParameters)
        {
            StartIgmMode(graphics, focusGraphic, usingKeyboard, displayParameters);
        }

        /// <summary>
        /// Adds a graphic and its direct children during an active session, and focuses it if
        /// asked.
        /// </summary>
        public void EditGraphicAdd(ISolmetorEditableDisplayGraphic graphic, bool hasFocus)
        {
            if (graphic == null)
                throw new ArgumentNullException("graphic");
            // Graphics can be added only between EditGraphicsStart and EditGraphicsEnd.
            if (!mEditing)
                throw new ApplicationException("Must be in edit mode to add graphic");
            // SetFocusGraphic does not test visibility, so this check stops an invisible graphic
            // from holding focus. Draw would drop such a graphic again on its next paint.
            if (hasFocus && !graphic.Visible)
                throw new ArgumentException("Graphic can't take focus if it is not visible", "hasFocus");

            // AddGraphic skips graphics already in the list, so adding the same graphic twice has
            // no effect.
            AddGraphic(graphic);
            EditGraphicAddChildren(graphic);

            // SetFocusGraphic repaints on its own, so only the branch without a focus change needs
            // an explicit Invalidate.
            if (hasFocus)
                SetFocusGraphic(graphic);
            else
                mDisplay.Invalidate();
        }

        /// <summary>
        /// Adds the graphic at most once. A graphic that is a provider gets its GraphicsChanged
        /// handler hooked up through OnEditGraphicAdded.
        /// </summary>
        private void AddGraphic(ISolmetorEditableDisplayGraphic graphic)
        {
            if (!mEditGraphics.Contains(graphic))
            {
                mEditGraphics.Add(graphic);
                OnEditGraphicAdded(graphic);
            }
        }

        /// <summary>
        /// Calls OnEditGraphicRemoved even when the graphic was not in the list. That also unhooks
        /// provider events and clears focus, desired focus and highlight references to it.
        /// </summary>
        private void RemoveGraphic(ISolmetorEditableDisplayGraphic graphic)
        {
            mEditGraphics.Remove(graphic);
            OnEditGraphicRemoved(graphic);
        }

        /// <summary>
        /// Adds each graphic through AddGraphic, so duplicates in the input are dropped.
        /// </summary>
        private void AddGraphics(IEnumerable<ISolmetorEditableDisplayGraphic> graphics)
        {
            foreach (var g in graphics)
            {
                AddGraphic(g);
            }
        }

        /// <summary>
        /// Runs the removal hook for each graphic before clearing, so provider event handlers are
        /// unhooked and focus and highlight are cleared without a list change during the loop.
        /// </summary>
        private void RemoveAllGraphics()
        {
            foreach (var g in mEditGraphics)
            {
                OnEditGraphicRemoved(g);
            }
            mEditGraphics.Clear();
        }

        // The EZ-Builder view's point tools (140) remove a graphic without moving the focus on, as its other tools ask.
        public void EditGraphicRemove(ISolmetorEditableDisplayGraphic graphic)
        {
            EditGraphicRemove(graphic, false);
        }

        /// <summary>
        /// Removes children first, depth first, using the same nextFocus choice, and then removes
        /// the graphic itself if it is still in the list.
        /// </summary>
        public void EditGraphicRemove(ISolmetorEditableDisplayGraphic graphic, bool nextFocus)
        {
            if (graphic == null)
                throw new ArgumentNullException("graphic");
            if (!mEditing)
                throw new ApplicationException("Must be in edit mode to remove graphic");
            // A null Children collection is treated as empty.
            var graphicNotNull = graphic.Children ?? Enumerable.Empty<ISolmetorEditableDisplayGraphic>();
            foreach (var childGraphic in graphicNotNull)
            {
                EditGraphicRemove(childGraphic, nextFocus);
            }

            // Graphics that are not in the list, for example ones already removed as children, are
            // skipped without error.
            if (mEditGraphics.Contains(graphic))
            {
                // With nextFocus, SelectNextGraphic(true, true) removes the current focus graphic
                // and moves focus forward. Only when it reports no change is the graphic removed
                // here.
                if (nextFocus)
                {
                    if (!SelectNextGraphic(true, true))
                    {
                        RemoveGraphic(graphic);
                        mDisplay.Invalidate();
                    }
                }
                else
                {
                    // Focus is cleared before removal so that FocusGraphicChanged is raised and
                    // the edit handles are emptied. SetFocusGraphic also repaints.
                    if (mFocusGraphic == graphic)
                    {
                        SetFocusGraphic(null);
                        RemoveGraphic(graphic);
                    }
                    else
                    {
                        RemoveGraphic(graphic);
                        mDisplay.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the session and returns the edited graphics with the focus graphic first. It
        /// returns null when no session is active.
        /// </summary>
        public List<ISolmetorEditableDisplayGraphic> EditGraphicsEnd()
        {
            List<ISolmetorEditableDisplayGraphic> graphics = null;

            // This runs whether or not a session is active, so every end call restores the default
            // in-bounds check.
            AllowOutOfBoundsGraphics = false;

            if (mEditing)
            {
                graphics = new List<ISolmetorEditableDisplayGraphic>();
                // Removing the focus graphic before AddRange keeps it from appearing twice in the
                // returned list. The removal also sets mFocusGraphic to null through the removal
                // hook.
                if (mFocusGraphic != null)
                {
                    graphics.Add(mFocusGraphic);
                    RemoveGraphic(mFocusGraphic);
                }
                graphics.AddRange(mEditGraphics);

                // The display leaves edit mode before the graphics are unhooked, while the list
                // still holds them.
                mDisplay.EndIgmMode();

                if (mBrushWindow != null)
                    mBrushWindow.End();

                // Unhooks the remaining graphics' provider events. The returned list keeps its own
                // references, so clearing mEditGraphics does not empty it.
                RemoveAllGraphics();
                mFocusGraphic = null;
                mFocusGraphicEditHandles.Clear();
                mEditing = false;
                mHideInteractiveGraphics = false;
                mIsDragging = false;
                HighlightGraphic = null;
                mDesiredFocusGraphic = null;
            }

            return graphics;
        }

        /// <summary>
        /// Returns null for a null graphic. Otherwise it returns the editable wrapper for a graphic
        /// that is not locked, cloning it first when it is locked.
        /// </summary>
        internal SolmetorEditableDisplayGraphic GetEditableGraphic(SolmetorGraphic graphic, SolmetorCell cell)
        {
            SolmetorEditableDisplayGraphic displayableGraphic = null;

            if (graphic != null)
            {
                // ensure it's not locked - MUST CLONE
                if (graphic.IsLocked)
                    graphic = graphic.Clone();

                displayableGraphic = GetDisplayableGraphic(graphic, cell, null) as SolmetorEditableDisplayGraphic;
                // Graphic types that have no wrapper, or whose wrapper is not editable, raise
                // ArgumentException here rather than returning null.
                if (displayableGraphic == null)
                    throw new ArgumentException(InSightDisplay.GraphicNotEditableException);
            }

            return displayableGraphic;
        }

        /// <summary>
        /// Plain flag with no repaint. EditGraphicsEnd resets it to false.
        /// </summary>
        public bool AllowOutOfBoundsGraphics
        {
            get { return mAllowOutOfBoundsGraphics; }
            set { mAllowOutOfBoundsGraphics = value; }
        }

        /// <summary>
        /// Returns false if any graphic with edit flags lies out of bounds, unless out-of-bounds
        /// graphics are allowed. Both ways of accepting (Return and a double click) check this
        /// first.
        /// </summary>
        internal bool CanAcceptChanges()
        {
            if (!AllowOutOfBoundsGraphics)
            {
                foreach (var graphic in mEditGraphics)
                {
                    // Graphics with EditFlags None cannot be edited, so their position never
                    // blocks acceptance.
                    if (!graphic.IsInBounds() && graphic.EditFlags != SolmetorEditFlags.None)
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region Draw

        /// <summary>
        /// Paints the other visible graphics first, then the focus graphic on top, then its
        /// handles, then the keyboard origin marker.
        /// </summary>
        public void Draw(ISolmetorImageBuffer buffer)
        {
            // With an empty list, or while hidden or not editing, nothing is painted, not even the
            // focus graphic.
            if (mEditing && !HideInteractiveGraphics && mEditGraphics.Count > 0)
            {
                foreach (var graphic in mEditGraphics)
                {
                    if ((graphic != mFocusGraphic) && graphic.Visible)
                        graphic.Paint(buffer, mDisplayContext);
                }
                // Painting the focus graphic last puts it and its handles above every other
                // graphic.
                if (mFocusGraphic != null)
                {
                    if (mFocusGraphic.Visible)
                    {
                        mFocusGraphic.Paint(buffer, mDisplayContext);

                        if (mFocusGraphicEditHandles.Any())
                        {
                            // We don't want to show the highlighted handle while we are dragging.
                            // In addition, we won't show any handles except the one that is allowed to paint in the drag.
                            if (mIsDragging)
                            {
                                if (mCurrentEditHandle != null && mCurrentEditHandle.PaintInDrag)
                                    SafePaintEditHandle(buffer, mCurrentEditHandle);
                            }
                            else
                            {
                                // The highlighted handle is skipped in the loop and painted after
                                // it, so it is drawn above the other handles.
                                var highlightedHandle = GetHighlightedEditHandle();

                                foreach (var handle in mFocusGraphicEditHandles)
                                {
                                    if (handle != highlightedHandle)
                                        SafePaintEditHandle(buffer, handle);
                                }
                                SafePaintEditHandle(buffer, highlightedHandle);
                            }
                        }

                        // if the graphic has a 'hit' point, paint it
                        if (mKeyboardEditMode != SolmetorEditFlags.None)
                        {
                            // Draws the origin marker for the active keyboard edit mode. It is
                            // shown only while a mode is chosen.
                            mFocusGraphic.PaintOrigin(buffer, mDisplayContext, mKeyboardEditMode);
                        }
                    }
                    else
                    {
                        // A focus graphic that has become invisible loses focus during painting.
                        // SetFocusGraphic then raises the focus change and asks for another
                        // repaint.
                        SetFocusGraphic(null);
                    }
                }
            }
        }

        /// <summary>
        /// Paints one handle and logs any exception. A single failing handle does not stop the rest
        /// of Draw, and a null handle, such as no highlighted handle, is skipped.
        /// </summary>
        private void SafePaintEditHandle(ISolmetorImageBuffer buffer, ISolmetorEditHandle handle)
        {
            try
            {
                if (handle != null)
                    handle.Paint(buffer, mDisplayContext);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        #endregion


        #region Mouse / Keyboard events

        /// <summary>
        /// While dragging, applies the grabbed handle's move. Otherwise it updates the hover
        /// highlight of graphics and handles.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            var pt = new Point(e.X, e.Y);
            // Clamps the pointer to the display bounds, so a drag outside the control pins to the
            // edge. With a width of 640, X = 700 becomes 640 and X = -5 becomes 0.
            pt.X = Math.Max(0, Math.Min(mDisplayContext.DisplayBounds.Width, pt.X));
            pt.Y = Math.Max(0, Math.Min(mDisplayContext.DisplayBounds.Height, pt.Y));

            // If focus was lost while dragging, for example because the graphic was hidden, the
            // branch does nothing until mouse up clears mIsDragging.
            if (mIsDragging)
            {
                if ((mCurrentEditHandle != null) && (mFocusGraphic != null))
                {
                    SolmetorImageLocation currentLocation = mDisplayContext.ClientToSensor(pt);
                    // The adjustment is always measured from the press point mOriginalMouse, not
                    // from the previous move.
                    mCurrentEditHandle.Adjust(mOriginalMouse, currentLocation, mDisplayContext);

                    mFocusGraphic.UpdateAdjustmentString(mCurrentEditHandle.CurrentAdjustmentString);
                    // GraphicChanged gets true here, and false at every other call in this class.
                    mDisplay.GraphicChanged(mFocusGraphic, true);
                    mDisplay.Invalidate();
                }
            }
            else    // mouse is just moving
            {
                // Hover path. The handle hit test decides whether the graphic under the mouse
                // would take focus, and that graphic becomes the highlight.
                SolmetorImageLocation currentLocation = mDisplayContext.ClientToSensor(pt);
                var hitTestResult = HitTestEditHandles(currentLocation, mDisplayContext);

                // SelectFocusGraphic is only asked here. Focus itself changes only on a mouse
                // press.
                var newFocusGraphic = SelectFocusGraphic(currentLocation, hitTestResult);

                HighlightGraphic = newFocusGraphic;

                // Handle highlighting is refreshed with the same hit result, so the graphic and
                // handle highlights agree.
                UpdateHighlightedEditHandle(currentLocation, hitTestResult);
            }
        }

        /// <summary>
        /// Picks among hit results that carry an edit handle. The first one is kept and is replaced
        /// only by a later result that has a Classification no greater than it and a strictly
        /// smaller DistanceToMouse.
        /// </summary>
        private static ISolmetorHitTestResult FindBestHitTestResult(IEnumerable<ISolmetorHitTestResult> results)
        {
            ISolmetorHitTestResult result = null;
            foreach (var hitTestResult in results)
            {
                if (hitTestResult.EditHandle != null)
                {
                    if (result != null)
                    {
                        // Both conditions must hold. A closer result with a larger Classification,
                        // or an equally distant one, does not replace the current pick.
                        if (hitTestResult.Classification <= result.Classification
                            && hitTestResult.DistanceToMouse < result.DistanceToMouse)
                        {
                            result = hitTestResult;
                        }
                    }
                    else
                        result = hitTestResult;
                }
            }
            return result;
        }

        /// <summary>
        /// Hit-tests only the focus graphic's cached handles. With no visible focus graphic the
        /// sequence is empty and the result is null.
        /// </summary>
        private ISolmetorHitTestResult HitTestEditHandles(SolmetorImageLocation location, ISolmetorDisplayContext context)
        {
            using (var perf = SolmetorTrace.Ise.InteractiveGraphics.HitTest.TraceFunction("HitTestEditHandles"))
            {
                // The query is lazy, so HitTest runs as FindBestHitTestResult walks it, inside the
                // trace scope.
                var results = GetFocusGraphicEditHandles()
                    .Select(h => h.HitTest(location, context))
                    .Where(res => res != null);
                return FindBestHitTestResult(results);
            }
        }

        /// <summary>
        /// Returns the visible, selectable graphic that contains the location and has the smallest
        /// Area, or null. With forHighlight, only AutoHighlight graphics are considered.
        /// </summary>
        private ISolmetorEditableDisplayGraphic FindGraphicAt(SolmetorImageLocation location, bool forHighlight)
        {
            var ch = SolmetorTrace.Ise.InteractiveGraphics.HitTest;

            using (ch.TraceFunction("FindGraphicAt"))
            {
                ch.TraceMessage("location={0}, forHighlight={1}", location, forHighlight);

                ISolmetorEditableDisplayGraphic result = null;
                // Starts at double.MaxValue so the first containing graphic is always taken. The
                // strict < then keeps the earlier graphic when areas tie.
                var area = double.MaxValue;

                var i = 0;
                foreach (var graphic in mEditGraphics)
                {
                    ch.TraceMessage("{4}:{0}, Visible={1}, Selectable={2}, AutoHighlight={3}", graphic.GetType().Name, graphic.Visible, graphic.Selectable, graphic.AutoHighlight, i++);
                    if (graphic.Visible && graphic.Selectable)
                    {
                        // if forHighlight is false then choose any visible graphic
                        // otherwise only choose a graphic that auto highlights
                        if ((!forHighlight) || graphic.AutoHighlight)
                        {
                            bool thisContains = graphic.Contains(location, mDisplayContext);
                            ch.TraceMessage("contained={0}", thisContains);

                            if (thisContains)
                            {
                                double thisArea = graphic.Area;
                                if (thisArea < area)
                                {
                                    result = graphic;
                                    area = thisArea;
                                }

                                ch.TraceMessage("area={0:F2}", thisArea);
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Decides whether a press or hover at this location may pick a new focus graphic. Focus
        /// stays only when a handle was hit and either the location lies outside the focus graphic
        /// or the hit is a Point or an Edge.
        /// </summary>
        private bool CheckUpdateFocusGraphic(SolmetorImageLocation location, ISolmetorHitTestResult hitTestResult)
        {
            var updateFocusGraphic = false;
            var ch = SolmetorTrace.Ise.InteractiveGraphics.HitTest;
            using (ch.TraceFunction("CheckUpdateFocusGraphic"))
            {
                // A hit with no handle, or no hit at all, always allows a change. Clicking away
                // from every handle lets another graphic take focus.
                if (mFocusGraphic == null)
                {
                    ch.TraceMessage("(mFocusGraphic == null) => yes");
                    updateFocusGraphic = true;
                }
                else if (hitTestResult?.EditHandle == null)
                {
                    ch.TraceMessage("(hitTestResult?.EditHandle == null) => yes");
                    updateFocusGraphic = true;
                }
                else if (mFocusGraphic.Contains(location, mDisplayContext))
                {
                    // Inside the focus graphic, a Point or Edge hit keeps focus so that its handle
                    // can be dragged. An Interior, OpenSpace or other hit lets a smaller graphic
                    // inside it take focus.
                    switch (hitTestResult.Classification)
                    {
                        case SolmetorHitTestClassification.Point:
                        case SolmetorHitTestClassification.Edge:
                            ch.TraceMessage("(hitTestResult.Classification == {0}) => no", hitTestResult.Classification);
                            updateFocusGraphic = false;
                            break;

                        case SolmetorHitTestClassification.Interior:
                        case SolmetorHitTestClassification.OpenSpace:
                        default:
                            ch.TraceMessage("(hitTestResult.Classification == {0}) => yes", hitTestResult.Classification);
                            updateFocusGraphic = true;
                            break;
                    }
                }
            }

            // If a handle was hit outside the focus graphic's own area, none of the branches run
            // and the result stays false, so the focus is kept.
            return updateFocusGraphic;
        }

        /// <summary>
        /// Returns null while graphics are hidden. Otherwise it returns the current focus, or the
        /// smallest graphic at the location when a change is allowed.
        /// </summary>
        private ISolmetorEditableDisplayGraphic SelectFocusGraphic(SolmetorImageLocation location, ISolmetorHitTestResult hitTestResult)
        {
            if (HideInteractiveGraphics)
            {
                return null;
            }
            // The new pick may be null when no graphic contains the location.
            return CheckUpdateFocusGraphic(location, hitTestResult) ? FindGraphicAt(location, false) : mFocusGraphic;
        }

        /// <summary>
        /// Handles accept by double click, focus change on a single click, and the start of a
        /// handle drag. Right-button presses are left to OnMouseUp, which shows the context menu.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (HideInteractiveGraphics || e.Button == MouseButtons.Right)
                return;
            // Unlike OnMouseMove, the press location is not clamped to the display bounds.
            SolmetorImageLocation location = mDisplayContext.ClientToSensor(new PointF(e.X, e.Y));

            // Any even click count (2, 4, and so on) inside the visible focus graphic accepts the
            // edit, subject to the bounds check, and nothing else happens for that press.
            if (e.Clicks % 2 == 0 && mFocusGraphic != null && mFocusGraphic.Visible && mFocusGraphic.Contains(location, mDisplayContext))
            {
                if (CanAcceptChanges())
                {
                    mDisplay.AcceptChanges();
                }

                return;
            }
            // Click counts of 3 or more that are odd are ignored.
            if (e.Clicks == 1)	// selected one graphic
            {
                // The hit test runs against the current focus graphic's handles before any focus
                // change.
                var hitTestResult = HitTestEditHandles(location, mDisplayContext);
                var newFocusGraphic = SelectFocusGraphic(location, hitTestResult);
                // The desired-focus field is set around SetFocusGraphic so that SetFocusGraphic
                // can keep this exact graphic, even when it is a child of the graphic that a
                // nested call asks for.
                if (newFocusGraphic != mFocusGraphic)
                {
                    if (newFocusGraphic != null)
                    {
                        mDesiredFocusGraphic = newFocusGraphic;
                        SetFocusGraphic(newFocusGraphic);
                        mDesiredFocusGraphic = null;
                    }
                    else
                    {
                        // Allow deselection only if there is more than
                        // one graphic on the display.
                        if (mEditGraphics.Count > 1)
                            SetFocusGraphic(null);
                    }

                    // Focus changed, so the handles changed as well. The hit test is repeated
                    // against the new focus graphic's handles before a drag can start.
                    hitTestResult = HitTestEditHandles(location, mDisplayContext);
                }

                if ((mFocusGraphic != null) && mFocusGraphic.Visible)
                {
                    // A graphic with no edit modes can take focus but cannot be dragged.
                    if (mFocusGraphic.GetEditModes().Length > 0)
                    {
                        // Clicking a focus graphic away from every handle leaves
                        // mCurrentEditHandle null, so no drag starts.
                        mCurrentEditHandle = hitTestResult?.EditHandle;
                        if (mCurrentEditHandle != null)
                        {
                            mOriginalMouse = location;
                            mKeyboardEditMode = SolmetorEditFlags.None;
                            mLastEditMode = mCurrentEditHandle.KeyboardEditMode;
                            // The undo snapshot is taken before any handle movement, so Undo
                            // returns the graphic to its state before the press.
                            mPendingUndoAction = CreateUndoState(mFocusGraphic);
                            // Both the start call and the drag flag are set before the first move
                            // event can reach OnMouseMove.
                            mCurrentEditHandle.MouseAdjustStart();

                            mStartedInBounds = mFocusGraphic.IsInBounds();
                            mCurrentEditHandleLocation = mCurrentEditHandle.GetLocation(mDisplayContext);
                            mIsDragging = true;
                            mDisplay.Invalidate();
                            mFocusGraphic.UpdateAdjustmentString(mCurrentEditHandle.CurrentAdjustmentString);
                        }
                    }
                }

                // Every handle of the visible focus graphic gets the press, whether or not it was
                // hit or a drag started.
                foreach (var handle in GetFocusGraphicEditHandles())
                {
                    handle.MouseDown(location, mDisplayContext);
                }
            }
        }

        /// <summary>
        /// Runs a context-menu command inside an undo scope, so the state before and after the
        /// command becomes one undo entry.
        /// </summary>
        private void ExecuteMenuCommand(ISolmetorEditableGraphicMenuCommand command)
        {
            using (new UndoEditGraphicScope(this, command.Graphic, command.UndoText))
            {
                command.Command.Execute(null);
                // Refreshing handles and state inside the scope means the redo snapshot, taken on
                // Dispose, sees the finished command.
                AfterEditGraphic();
            }
        }

        /// <summary>
        /// Builds one menu item that runs the command through ExecuteMenuCommand. It returns null
        /// for a null command.
        /// </summary>
        private RadMenuItemBase GraphicMenuCommandToRadMenu(ISolmetorEditableGraphicMenuCommand command)
        {
            if (command == null)
                return null;

            EventHandler handler = (sender, args) => ExecuteMenuCommand(command);
            RadMenuItem item = MenuItemFactory.Create(command.DisplayText, handler);
            // Enabled is read from CanExecute(null) once, when the menu is built.
            item.Enabled = command.Command.CanExecute(null);
            item.Tag = command;

            return item;
        }

        /// <summary>
        /// Builds a submenu from a collection, recursing through GraphicMenuItemToRadMenu. It
        /// returns null for a null collection or one with no items, so an empty submenu is never
        /// shown.
        /// </summary>
        private RadMenuItemBase GraphicMenuItemCollectionToRadMenu(ISolmetorEditableGraphicMenuItemCollection graphicMenuItems)
        {
            if (graphicMenuItems == null)
                return null;

            var radItems = graphicMenuItems.Items
                .Select(GraphicMenuItemToRadMenu)
                .ToArray();

            if (!radItems.Any())
                return null;
            
            return MenuItemFactory.Create(graphicMenuItems.DisplayText, radItems);
        }

        /// <summary>
        /// Items that are neither a command nor a collection produce null, and ShowContextMenu
        /// drops them.
        /// </summary>
        private RadMenuItemBase GraphicMenuItemToRadMenu(ISolmetorEditableGraphicMenuItem item)
        {
            RadMenuItemBase menuItem = null;
            var itemAsCommand = item as ISolmetorEditableGraphicMenuCommand;
            if (itemAsCommand != null)
                menuItem = GraphicMenuCommandToRadMenu(itemAsCommand);
            else
            {
                var itemAsCollection = item as ISolmetorEditableGraphicMenuItemCollection;
                if (itemAsCollection != null)
                    menuItem = GraphicMenuItemCollectionToRadMenu(itemAsCollection);
            }

            return menuItem;
        }

        /// <summary>
        /// Yields menu providers in priority order: the first highlighted handle that is a
        /// provider, then the focus graphic, then its parent.
        /// </summary>
        private IEnumerable<ISolmetorEditableGraphicMenuItemProvider> EditGraphicCommandProviders
        {
            get
            {
                // Only a highlighted handle contributes, so the menu offers handle commands only
                // when the right click lands on a handle.
                var editHandleCommandProvider = mFocusGraphicEditHandles
                    .Where(h => h.HighlightInfo != null)
                    .OfType<ISolmetorEditableGraphicMenuItemProvider>()
                    .FirstOrDefault();
                if (editHandleCommandProvider != null)
                {
                    yield return editHandleCommandProvider;
                }

                if (mFocusGraphic != null)
                {
                    var focusCommandProvider = mFocusGraphic as ISolmetorEditableGraphicMenuItemProvider;
                    if (focusCommandProvider != null)
                    {
                        yield return focusCommandProvider;
                    }

                    var parentCommandProvider = mFocusGraphic.Parent as ISolmetorEditableGraphicMenuItemProvider;
                    if (parentCommandProvider != null)
                    {
                        yield return parentCommandProvider;
                    }
                }
            }
        }

        /// <summary>
        /// Merges the providers' commands in order. Among items with the same UniqueIdentifier, the
        /// first provider's item wins. Items with a null identifier are never removed as
        /// duplicates.
        /// </summary>
        private IEnumerable<ISolmetorEditableGraphicMenuItem> GraphicMenuItems
        {
            get
            {
                // Holds the identifiers already yielded, so a parent command repeated by the focus
                // graphic appears only once.
                var checkList = new HashSet<object>();
                foreach (var provider in EditGraphicCommandProviders)
                {
                    var commandCollection = provider.GetCommands(this);
                    if (commandCollection != null)
                    {
                        foreach (var item in commandCollection.Items)
                        {
                            if (item != null)
                            {
                                var uniqueItem = item.UniqueIdentifier;
                                if (uniqueItem != null)
                                {
                                    if (checkList.Contains(uniqueItem))
                                        continue;
                                    checkList.Add(uniqueItem);
                                }

                                yield return item;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds and shows a context menu at the mouse location. When no provider supplies an
        /// item, nothing is shown.
        /// </summary>
        private void ShowContextMenu(MouseEventArgs args)
        {
            var items = GraphicMenuItems
                .Select(GraphicMenuItemToRadMenu)
                .Where(radItem => radItem != null)
                .Cast<RadItem>()
                .ToArray();

            if (items.Any())
            {
                var contextMenu = new RadContextMenu();
                contextMenu.Items.AddRange(items.ToArray());
                mDisplay.ShowPopup(contextMenu, args.Location);
            }
        }

        /// <summary>
        /// The right button shows the context menu. Any other button ends an active drag and
        /// records it as one undo entry.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    ShowContextMenu(e);
                }
                else
                {
                    // A drag ended by a focus loss has a null focus graphic, so no undo entry is
                    // pushed and only the flag is cleared.
                    if (mIsDragging && mFocusGraphic != null && mCurrentEditHandle != null)
                    {
                        mCurrentEditHandle.MouseAdjustStop();
                        // The undo text comes from the grabbed handle's keyboard edit mode, so the
                        // entry names the kind of adjustment made.
                        PushToUndoStack(ref mPendingUndoAction, GetUndoText(mFocusGraphic, mCurrentEditHandle.KeyboardEditMode));
                        AfterEditGraphic();
                    }
                }
            }
            finally
            {
                // Clearing the flag in finally ends the drag even when the menu or the undo push
                // throws.
                mIsDragging = false;
            }
        }

        /// <summary>
        /// Updates modifier state, then lets the focus graphic handle the key. Otherwise Return
        /// accepts, Escape cancels, and the navigation keys move focus or nudge the graphic.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            // update keyboard state
            mKeyboardState.Shift = e.Shift;
            mKeyboardState.Control = e.Control;
            mKeyboardState.Alt = e.Alt;

            // Modifier keys are tracked even outside a session, but no keys act until
            // StartIgmMode.
            if (!mEditing)
                return;

            // When the graphic consumes the key, none of the built-in handling runs and e.Handled
            // is left as the graphic set it.
            if (!FocusGraphicCustomKeyDownHandler(e))
            {
                // The key is marked handled up front. Branches that should let it through reset it
                // to false.
                e.Handled = true;

                switch (e.KeyCode)
                {
                    case Keys.Return:
                        if (CanAcceptChanges())
                        {
                            mDisplay.AcceptChanges();
                        }
                        break;

                    case Keys.Escape:
                        mDisplay.CancelChanges();
                        break;

                    case Keys.Home:
                    case Keys.End:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Next:
                    case Keys.Prior:
                        // if the shift key is down, the arrow keys are left unhandled
                        if (mKeyboardState.Shift)
                        {
                            e.Handled = false;
                            break;
                        }
                        // Left and Right move focus to another graphic when allowed. Otherwise
                        // every navigation key nudges the focus graphic.
                        if (SelectNextGraphic(e))
                        {
                            e.Handled = true;
                            break;
                        }

                        // The key counts as handled only when a focus graphic existed and the key
                        // maps to a direction.
                        e.Handled = AdjustFocusGraphic(e);
                        break;

                    case Keys.F1:
                        break;

                    // F9 = Step
                    case Keys.F9:
                        // F9 alone cycles the keyboard edit mode. Shift+F9 is passed on, and
                        // Ctrl+F9 or Alt+F9 stays marked handled without doing anything.
                        if (!e.Control && !e.Alt)
                        {
                            if (e.Shift)
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                SelectNextEditMode();
                                mDisplay.Invalidate();
                            }
                            break;
                        }
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }

            // The cursor is refreshed only for keys not handled here, such as Shift-modified
            // arrows or keys the graphic did not mark handled.
            if (!e.Handled)
            {
                UpdateCursorForHandle();
            }
        }

        /// <summary>
        /// Gives the focus graphic the first chance at a key. If it takes the key, handles are
        /// rebuilt without setting Selected, since the key may have changed the graphic's shape.
        /// </summary>
        private bool FocusGraphicCustomKeyDownHandler(KeyEventArgs e)
        {
            bool c_key_processed = false;

            if (mFocusGraphic != null)
            {
                c_key_processed = mFocusGraphic.CustomKeyDownHandler(e);
                if (c_key_processed)
                {
                    RefreshEditHandles(false);
                }
            }

            return c_key_processed;
        }

        /// <summary>
        /// Moves the focus graphic one step in the current keyboard edit mode. It returns false
        /// when there is no focus graphic or the key has no direction.
        /// </summary>
        private bool AdjustFocusGraphic(KeyEventArgs e)
        {
            var graphicAdjusted = false;
            var createUndoState = false;

            if (mFocusGraphic != null)
            {
                graphicAdjusted = true;
                // Auto-repeat sends many KeyDown events, but only the first one takes a snapshot.
                // OnKeyUp pushes the single entry for the whole run.
                if (mPendingUndoAction == null)
                {
                    mPendingUndoAction = CreateUndoState(mFocusGraphic);
                    createUndoState = true;
                }

                // With no mode chosen yet, the first arrow press picks one, trying the last mode
                // used before the graphic's first valid mode.
                if (mKeyboardEditMode == SolmetorEditFlags.None)
                    SelectNextEditMode();

                // adjust the graphic accordingly
                switch (e.KeyCode)
                {
                    // X grows to the right and Y grows downward, so Up is (0, -1).
                    case Keys.Left:
                        mFocusGraphic.Adjust(mKeyboardEditMode, -1, 0);
                        break;

                    case Keys.Right:
                        mFocusGraphic.Adjust(mKeyboardEditMode, 1, 0);
                        break;

                    case Keys.Up:
                        mFocusGraphic.Adjust(mKeyboardEditMode, 0, -1);
                        break;

                    case Keys.Down:
                        mFocusGraphic.Adjust(mKeyboardEditMode, 0, 1);
                        break;

                    // The diagonals follow the numeric keypad layout: Home is up-left, PageUp
                    // up-right, PageDown down-right and End down-left.
                    case Keys.Home:
                        mFocusGraphic.Adjust(mKeyboardEditMode, -1, -1);
                        break;

                    case Keys.Prior:
                        mFocusGraphic.Adjust(mKeyboardEditMode, 1, -1);
                        break;

                    case Keys.Next:
                        mFocusGraphic.Adjust(mKeyboardEditMode, 1, 1);
                        break;

                    case Keys.End:
                        mFocusGraphic.Adjust(mKeyboardEditMode, -1, 1);
                        break;

                    default:
                        graphicAdjusted = false;
                        break;
                }
            }

            // No adjustment string is passed for keyboard moves. GraphicChanged gets false, the
            // same as for edits that are not drags.
            if (graphicAdjusted)
            {
                mFocusGraphic.UpdateAdjustmentString(null);
                mDisplay.GraphicChanged(mFocusGraphic, false);
            }
            else if (createUndoState)
                mPendingUndoAction = null;


            // The display is repainted even when nothing moved, so a newly chosen keyboard mode
            // and its origin marker appear.
            mDisplay.Invalidate();
            return graphicAdjusted;
        }

        /// <summary>
        /// Releasing any key closes a pending keyboard undo run. The entry is named after the
        /// current keyboard mode, or the generic text when there is no focus graphic.
        /// </summary>
        public void OnKeyUp(KeyEventArgs e)
        {
            // If there is an undo action pending, push it on the stack now
            if (mPendingUndoAction != null)
                PushToUndoStack(ref mPendingUndoAction, GetUndoText(mFocusGraphic, mKeyboardEditMode));

            // update keyboard state
            mKeyboardState.Shift = e.Shift;
            mKeyboardState.Control = e.Control;
            mKeyboardState.Alt = e.Alt;
            UpdateCursorForHandle();
        }

        public void OnKeyPress(KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Sets the arrow-key mode directly and skips the validity checks in SelectNextEditMode. No
        /// repaint is requested.
        /// </summary>
        internal void SetKeyboardEditMethod(SolmetorEditFlags editMode)
        {
            mKeyboardEditMode = editMode;
        }
        #endregion

        #region Undo
        /// <summary>
        /// Returns the handler only when the display is a SolmetorInSightDisplayController with a
        /// non-null InSight. Otherwise every undo call here does nothing.
        /// </summary>
        private UndoHandler UndoHandler
        {
            get
            {
                var controller = mDisplay as SolmetorInSightDisplayController;
                if (controller == null)
                    return null;

                var insight = controller.InSight;
                if (insight == null)
                    return null;

                return insight.GetInternalIsp().UndoHandler;
            }
        }

        /// <summary>
        /// Records an entry with given before and after states, stored against the parent graphic
        /// together with the child's index, so Undo can focus the child again.
        /// </summary>
        public void AddToUndoStack(ISolmetorEditableDisplayGraphic graphic, SolmetorGraphic undoState, SolmetorGraphic redoState, string text)
        {
            // Nothing is recorded while an EasyBuilder connection mode is active.
            if (UndoHandler != null && EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled)
            {
                // Focus is checked on the original graphic, before it is replaced by its parent.
                bool focused = (graphic == mFocusGraphic);
                int childIndex;
                graphic = GetParentGraphic(graphic, out childIndex);
                var action = new UndoEditGraphic(graphic, childIndex, focused, text, undoState, redoState, AfterUndoEditGraphic);
                UndoHandler.AddUndo(action);
            }
        }

        /// <summary>
        /// Snapshots the parent of the graphic, or the graphic itself when it has no parent. It
        /// returns null in EasyBuilder modes, and PushToUndoStack ignores a null entry.
        /// </summary>
        private UndoEditGraphic CreateUndoState(ISolmetorEditableDisplayGraphic graphic)
        {
            UndoEditGraphic undoAction = null;
            if (EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled)
            {
                bool focused = (graphic == mFocusGraphic);
                int childIndex;
                graphic = GetParentGraphic(graphic, out childIndex);
                if (graphic != null)
                {
                    undoAction = new UndoEditGraphic(graphic, childIndex, focused, AfterUndoEditGraphic);
                }
            }

            return undoAction;
        }

        /// <summary>
        /// Completes the entry's redo snapshot, adds it to the handler, and always clears the
        /// caller's field, even when nothing was pushed.
        /// </summary>
        private void PushToUndoStack(ref UndoEditGraphic undoAction, string text)
        {
            if (UndoHandler != null && undoAction != null)
            {
                undoAction.Text = text;
                // Entries built with given states are already complete. Snapshot entries take
                // their redo clone here, after the edit.
                if (!undoAction.IsInitializationComplete)
                    undoAction.CompleteInitialization();

                UndoHandler.AddUndo(undoAction);
            }

            undoAction = null;
        }

        /// <summary>
        /// Falls back to the generic undo text when there is no focus graphic.
        /// </summary>
        private static string GetUndoText(ISolmetorEditableDisplayGraphic graphic, SolmetorEditFlags keyboardEditMode)
        {
            if (graphic == null)
                return InSightDisplay.UndoEditGraphic;

            return graphic.GetAdjustUndoText(keyboardEditMode);
        }

        /// <summary>
        /// Brings state back in line after any edit: rebuilds the cached handles, clears the
        /// adjustment string and drag origin, and ends keyboard mode and handle capture.
        /// </summary>
        private void AfterEditGraphic()
        {
            mFocusGraphicEditHandles.Clear();
            if (mFocusGraphic != null)
            {
                mFocusGraphicEditHandles.AddRange(mFocusGraphic.GetEditHandles());
                mFocusGraphic.UpdateAdjustmentString(null);
            }

            // The keyboard mode goes back to None, so the next arrow key chooses a mode again
            // through SelectNextEditMode.
            mOriginalMouse = new SolmetorImageLocation(0f, 0f);
            mKeyboardEditMode = SolmetorEditFlags.None;
            mCurrentEditHandle = null;
            mDisplay.GraphicChanged(mFocusGraphic, false);
            mDisplay.Invalidate();
            UpdateCursorForHandle();
        }

        /// <summary>
        /// Callback run after Undo or Redo restores a graphic. It refocuses the graphic chosen by
        /// the entry, when there is one, and then refreshes handles and cursor.
        /// </summary>
        private void AfterUndoEditGraphic(ISolmetorEditableDisplayGraphic focusGraphic)
        {
            if (focusGraphic != null)
                SetFocusGraphic(focusGraphic);

            AfterEditGraphic();
        }

        /// <summary>
        /// Helper class used to support undo/redo for graphics. Provides an interface
        /// that the undo manager can use to undo/redo changes to a display graphic.
        /// </summary>
        private class UndoEditGraphic : IUndoAction
        {
            #region Private Fields

            /// <summary>
            /// Called after each restore with the graphic to refocus, which may be null.
            /// </summary>
            private readonly PostRestoreDelegate mPostAction;
            /// <summary>
            /// The top-level graphic whose InSightGraphic is snapshotted and restored. For a child
            /// graphic this is its parent.
            /// </summary>
            private readonly ISolmetorEditableDisplayGraphic mEditGraphic;
            private readonly SolmetorGraphic mUndoValue;
            private SolmetorGraphic mRedoValue;
            private string mText;
            private readonly bool mFocused;

            /// <summary>
            /// Index of the edited child within mEditGraphic.Children, or -1 when the edit was on a
            /// top-level graphic.
            /// </summary>
            private readonly int mChildIndex;
            #endregion


            /// <summary>
            /// Builds a complete entry from given states. It is used by AddToUndoStack, whose
            /// callers capture both states.
            /// </summary>
            public UndoEditGraphic(
                ISolmetorEditableDisplayGraphic editGraphic,
                int childIndex,
                bool focused,
                string text,
                SolmetorGraphic undoValue,
                SolmetorGraphic redoValue,
                PostRestoreDelegate postAction)
            {
                mText = text;
                mEditGraphic = editGraphic;
                mUndoValue = undoValue;
                mRedoValue = redoValue;
                mPostAction = postAction;
                mFocused = focused;
                mChildIndex = childIndex;
            }

            /// <summary>
            /// Clones the current state as the undo value and leaves the redo value null until
            /// CompleteInitialization.
            /// </summary>
            public UndoEditGraphic(ISolmetorEditableDisplayGraphic editGraphic, int childIndex, bool focused, PostRestoreDelegate postAction)
            {
                mEditGraphic = editGraphic;
                mUndoValue = editGraphic.InSightGraphic.Clone();
                mRedoValue = null;
                mPostAction = postAction;
                mFocused = focused;
                mChildIndex = childIndex;
            }

            /// <summary>
            /// Takes the redo snapshot from the graphic's current state. It is called after the
            /// edit so that Redo restores the edited shape.
            /// </summary>
            public void CompleteInitialization(string text = null)
            {
                if (text != null)
                {
                    Text = text;
                }

                if (mEditGraphic != null)
                    mRedoValue = mEditGraphic.InSightGraphic.Clone();
            }

            /// <summary>
            /// The redo value is set only by construction or CompleteInitialization, so a null
            /// value means the after-edit state has not been captured yet.
            /// </summary>
            public bool IsInitializationComplete
            {
                get { return mRedoValue != null; }
            }

            #region Public delegates

            public delegate void PostRestoreDelegate(ISolmetorEditableDisplayGraphic focusGraphic);

            #endregion

            #region Public Properties

            public ISolmetorEditableDisplayGraphic EditGraphic
            {
                get { return mEditGraphic; }
            }

            public SolmetorGraphic RedoValue
            {
                get { return mRedoValue; }
                set { mRedoValue = value; }
            }
            #endregion

            #region IUndoAction implementation
            /// <summary>
            /// Each entry reports a fixed cost of 100 to the undo handler.
            /// </summary>
            public int Cost
            {
                get { return 100; }
            }

            /// <summary>
            /// Returns an empty string rather than null when no text was set.
            /// </summary>
            public string Text
            {
                get { return mText ?? string.Empty; }
                set { mText = value; }
            }

            /// <summary>
            /// No work is needed here, because the snapshots are taken by the constructor and by
            /// CompleteInitialization.
            /// </summary>
            public void SaveState()
            {
                // do nothing
            }

            public void Do()
            {
                // do nothing
            }

            /// <summary>
            /// Redo and Undo differ only in which snapshot is copied back. Both then run the
            /// refocus callback.
            /// </summary>
            public void Redo()
            {
                Restore(mRedoValue);
                PostRestore();
            }

            public void Undo()
            {
                Restore(mUndoValue);
                PostRestore();
            }

            /// <summary>
            /// Copies the snapshot into the live graphic in place, so existing references to it see
            /// the restored shape.
            /// </summary>
            private void Restore(SolmetorGraphic source)
            {
                try
                {
                    // The cast of a null InSightGraphic yields null and the copy is skipped. A
                    // graphic that does not implement the interface throws and is logged.
                    var editableTarget = (ISolmetorEditableGraphic)mEditGraphic.InSightGraphic;
                    if (editableTarget != null)
                    {
                        editableTarget.CopyFrom((ISolmetorEditableGraphic)source);
                    }
                }
                catch (System.Exception e)
                {
                    ExceptionHelper.LogAndDebug(e);
                }
            }

            /// <summary>
            /// The focus target is worked out only when a callback exists.
            /// </summary>
            private void PostRestore()
            {
                if (mPostAction != null)
                {
                    var focusGraphic = GraphicToFocus();
                    mPostAction(focusGraphic);
                }
            }

            /// <summary>
            /// For a child edit it returns the child at the saved index, or null if there are now
            /// fewer children. A top-level graphic is returned only if it had focus when the entry
            /// was made.
            /// </summary>
            private ISolmetorEditableDisplayGraphic GraphicToFocus()
            {
                ISolmetorEditableDisplayGraphic afterUndoFocusGraphic = null;
                if (mChildIndex >= 0)
                {
                    var graphicNotNull = mEditGraphic.Children ?? Enumerable.Empty<ISolmetorEditableDisplayGraphic>();
                    afterUndoFocusGraphic = graphicNotNull.ElementAtOrDefault(mChildIndex);
                }
                else if (mFocused)
                    afterUndoFocusGraphic = mEditGraphic;
                return afterUndoFocusGraphic;
            }

            #endregion
        }

        /// <summary>
        /// Disposable scope that turns any change made inside a using block into one undo entry.
        /// Setting Cancel skips the entry.
        /// </summary>
        internal class UndoEditGraphicScope : IDisposable
        {
            private readonly SolmetorInSightDisplayInteractiveGraphics mInteractiveGraphics;
            private readonly ISolmetorEditableDisplayGraphic mGraphic;
            private readonly string mOperationText;
            private readonly SolmetorGraphic mUndoValue;

            /// <summary>
            /// The graphic's parent must have an InSightGraphic at construction, or the clone call
            /// fails.
            /// </summary>
            public UndoEditGraphicScope(
                SolmetorInSightDisplayInteractiveGraphics interactiveGraphics,
                ISolmetorEditableDisplayGraphic graphic,
                string operation)
            {
                mInteractiveGraphics = interactiveGraphics;
                mOperationText = operation;
                mGraphic = graphic;

                // Save the current state of the graphic the undo entry is stored against.
                mUndoValue = GetParentGraphic(mGraphic).InSightGraphic.Clone();

                Cancel = false;
            }

            /// <summary>
            /// The after state is taken from the same parent, and AddToUndoStack stores it with the
            /// child's index.
            /// </summary>
            public void Dispose()
            {
                if (!Cancel)
                {
                    var redoValue = GetParentGraphic(mGraphic).InSightGraphic.Clone();
                    mInteractiveGraphics.AddToUndoStack(mGraphic, mUndoValue, redoValue, mOperationText);
                }
            }

            /// <summary>
            /// Starts false. Set it before Dispose to drop the entry.
            /// </summary>
            public bool Cancel { get; set; }
        }

        #endregion

        #region Edit handles

        /// <summary>
        /// Exposes the cached handles only while a focus graphic is visible, so hit tests ignore
        /// handles of an invisible focus graphic.
        /// </summary>
        private IEnumerable<ISolmetorEditHandle> GetFocusGraphicEditHandles()
        {
            if (mFocusGraphic != null && mFocusGraphic.Visible)
                return mFocusGraphicEditHandles;

            return Enumerable.Empty<ISolmetorEditHandle>();
        }

        /// <summary>
        /// SetHighlightedEditHandle keeps at most one handle highlighted, so the first one with
        /// HighlightInfo is the only one.
        /// </summary>
        private ISolmetorEditHandle GetHighlightedEditHandle()
        {
            return mFocusGraphicEditHandles.FirstOrDefault(handle => handle.HighlightInfo != null);
        }

        /// <summary>
        /// Gives HighlightInfo only to the hit handle and clears it on the others. It returns true
        /// if any highlight was cleared, a new handle became highlighted, or the mouse location on
        /// the highlighted handle moved.
        /// </summary>
        private bool SetHighlightedEditHandle(ISolmetorHitTestResult hitTestResult)
        {
            var highlightChanged = false;
            var handleToHighlight = hitTestResult?.EditHandle;

            // The filter is lazy, but only the HighlightInfo of elements is changed, not the list,
            // so the loop is valid.
            var handlesToClear = mFocusGraphicEditHandles
                .Where(h => h != handleToHighlight)
                .Where(h => h.HighlightInfo != null);
            foreach (var handle in handlesToClear)
            {
                handle.HighlightInfo = null;
                highlightChanged = true;
            }

            if (handleToHighlight != null)
            {
                // Once highlightChanged is true, the later checks are skipped. The second check
                // runs only when HighlightInfo is non-null.
                highlightChanged = highlightChanged || handleToHighlight.HighlightInfo == null;
                highlightChanged = highlightChanged || handleToHighlight.HighlightInfo.MouseLocation != hitTestResult.MouseLocation;
                handleToHighlight.HighlightInfo = hitTestResult;
            }

            return highlightChanged;
        }

        /// <summary>
        /// Clears handle highlights when the pointer would move focus to another graphic. Otherwise
        /// it highlights the handle under the pointer, unless a handle has been grabbed.
        /// </summary>
        private void UpdateHighlightedEditHandle(SolmetorImageLocation location, ISolmetorHitTestResult hitTestResult)
        {
            using (SolmetorTrace.Ise.InteractiveGraphics.HitTest.TraceFunction("UpdateHighlightedEditHandle"))
            {
                var highlightChanged = false;
                // Asks SelectFocusGraphic again with the same hit result, which gives the same
                // answer OnMouseMove used for the graphic highlight.
                if (mFocusGraphic != SelectFocusGraphic(location, hitTestResult))
                    highlightChanged = SetHighlightedEditHandle(null);
                else if (mCurrentEditHandle == null)
                    highlightChanged = SetHighlightedEditHandle(hitTestResult);

                if (highlightChanged)
                {
                    UpdateCursorForHandle();
                    UpdateAdjustmentString(mFocusGraphic, hitTestResult?.EditHandle);
                    mDisplay.Invalidate();
                }
            }
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// Shows the highlighted handle's cursor, or the default cursor when no handle is
        /// highlighted. Assigning only on change avoids needless cursor updates.
        /// </summary>
        private void UpdateCursorForHandle()
        {
            var cursor = Cursors.Default;

            var handle = GetHighlightedEditHandle();
            if (handle != null)
                cursor = handle.GetMouseCursor(mDisplayContext);

            if (mDisplay.Cursor != cursor)
                mDisplay.Cursor = cursor;
        }

        #endregion

        #region Common methods

        /// <summary>
        /// Shows the handle's adjustment text on the graphic, or clears it when no handle is given.
        /// The display is told to update the text even when the graphic is null.
        /// </summary>
        private void UpdateAdjustmentString(ISolmetorEditableDisplayGraphic graphic, ISolmetorEditHandle editHandle)
        {
            string adjust_string = null;
            if (graphic != null)
            {
                if (editHandle != null)
                    adjust_string = editHandle.CurrentAdjustmentString;

                graphic.UpdateAdjustmentString(adjust_string);
            }

            mDisplay.UpdateGraphicAdjustmentText(graphic);
        }

        /// <summary>
        /// Only graphics with AutoHighlight have their Highlighted flag toggled. The others are
        /// still tracked as the hover graphic.
        /// </summary>
        private ISolmetorEditableDisplayGraphic HighlightGraphic
        {
            get
            {
                return mHighlightGraphic;
            }
            set
            {
                // Setting the same graphic again does nothing and does not repaint.
                if (value == mHighlightGraphic)
                    return;

                if (mHighlightGraphic != null
                    && mHighlightGraphic.AutoHighlight)
                {
                    mHighlightGraphic.Highlighted = false;
                }

                mHighlightGraphic = value;

                if (mHighlightGraphic != null
                    && mHighlightGraphic.AutoHighlight)
                {
                    mHighlightGraphic.Highlighted = true;
                }

                mDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Moves focus to a graphic in the list or clears it with null. It throws ArgumentException
        /// for a graphic not in the list.
        /// </summary>
        public void SetFocusGraphic(ISolmetorEditableDisplayGraphic graphic)
        {
            // If the desired focus graphic is among the requested graphic's children, the child is
            // focused instead.
            if ((mDesiredFocusGraphic != null) && (graphic != null) && graphic != mDesiredFocusGraphic)
            {
                var children = graphic.Children;
                if (children != null)
                    foreach (var childGraphic in children)
                    {
                        if (childGraphic == mDesiredFocusGraphic)
                        {
                            graphic = childGraphic;
                            break;
                        }
                    }
            }

            // if the focus graphic is changing, update it and unload its focus edit handles tool
            if ((mFocusGraphic == null) || (graphic != mFocusGraphic))
            {
                // The membership check runs only when focus actually changes, so passing the
                // current focus is always allowed.
                if (graphic != null && !mEditGraphics.Contains(graphic))
                    throw new ArgumentException("Graphic is not contained in the current list", "graphic");

                // Disable selection on the previous focus graphic.
                if (mFocusGraphic != null)
                    mFocusGraphic.Selected = false;

                // Keyboard and last-used modes are reset on every focus change, so the next arrow
                // key starts from the new graphic's own valid modes.
                mKeyboardEditMode = SolmetorEditFlags.None;
                mLastEditMode = SolmetorEditFlags.None;

                mFocusGraphic = graphic;

                // The handle cache is rebuilt here so that hit tests and painting never use the
                // previous graphic's handles.
                mFocusGraphicEditHandles.Clear();
                if (mFocusGraphic != null)
                {
                    mFocusGraphic.Selected = true;
                    mFocusGraphicEditHandles.AddRange(mFocusGraphic.GetEditHandles());

                    // Clear adjustment string in case one was being shown after the
                    // last adjustment.  If the string is fully applicable, it will
                    // be added as soon as the user attempts to adjust the new focus
                    // graphic, otherwise it will be ignored, such as for a circle
                    // internal point adjustment.
                    //
                    mFocusGraphic.UpdateAdjustmentString(null);
                }
                else
                {
                    // Without a focus graphic a drag cannot continue, so it ends here.
                    mIsDragging = false;		// no longer dragging
                }

                // Runs when both old and new focus are null as well, so clearing focus while
                // nothing is focused still notifies the display.
                mDisplay.FocusGraphicChanged(mFocusGraphic);
                mDisplay.GraphicChanged(mFocusGraphic, false);
                mDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds the handle cache after the focus graphic's shape or handle set changes outside
        /// this class, and reapplies its current adjustment text.
        /// </summary>
        public void RefreshEditHandles(bool selectGraphic = true)
        {
            mFocusGraphicEditHandles.Clear();
            if (mFocusGraphic != null)
            {
                if (selectGraphic)
                    mFocusGraphic.Selected = true;

                // Update the list of edit handles.
                mFocusGraphicEditHandles.AddRange(mFocusGraphic.GetEditHandles());

                // The graphic's own current AdjustmentString is reapplied, so refreshing keeps the
                // text shown rather than clearing it.
                mFocusGraphic.UpdateAdjustmentString(mFocusGraphic.AdjustmentString);
                mDisplay.GraphicChanged(mFocusGraphic, false);
            }

            mDisplay.Invalidate();
        }

        /// <summary>
        /// Lets callers report an outside change to the focus graphic, with no handle rebuild. Use
        /// RefreshEditHandles when the handles may differ.
        /// </summary>
        public void FocusGraphicChanged()
        {
            mDisplay.GraphicChanged(mFocusGraphic, false);
            mDisplay.Invalidate();
        }
        #endregion

        #region Keyboard Click
        /// <summary>
        /// Moves the arrow-key mode to the focus graphic's next valid edit mode, wrapping around.
        /// An invalid or None mode starts again from the last-used mode or the first valid one.
        /// </summary>
        private void SelectNextEditMode()
        {
            if (mFocusGraphic != null)
            {
                var editModes = mFocusGraphic.GetEditModes();

                // A mode missing from the list gives a negative index, and that negative index
                // resets the mode to None below.
                var editModeIndex = editModes.IndexOf(mKeyboardEditMode);

                // If the current edit mode hasn't been set yet (or is no longer valid for this graphic),
                // set the current edit mode to None so that we don't try to move to "the next" after
                // selecting something that isn't even in this graphic's list.
                if (editModeIndex < 0)
                    mKeyboardEditMode = SolmetorEditFlags.None;

                // When we bounce from one graphic to another, first try the last edit mode the user was using with the keyboard.
                if (mKeyboardEditMode == SolmetorEditFlags.None
                    && mFocusGraphic.IsKeyboardEditModeValid(mLastEditMode))
                {
                    mKeyboardEditMode = mLastEditMode;
                }
                // If we just switched to a new graphic, or we switched back from having an invalid mode here, then try the primary mode first.
                else if (mKeyboardEditMode == SolmetorEditFlags.None)
                {
                    mKeyboardEditMode = editModes.FirstOrNull(mFocusGraphic.IsKeyboardEditModeValid) ?? SolmetorEditFlags.None;
                }
                // We were already pointed at a mode, so we'll look for something else.
                else
                {
                    // Searches the modes after the current one and then wraps to the start. For
                    // modes [A, B, C] with B current, the order tried is [C, A, B], so B is kept
                    // if it is the only valid mode.
                    var nextIndex = editModeIndex + 1;

                    mKeyboardEditMode = editModes.Skip(nextIndex)
                        .Concat(editModes.Take(nextIndex))
                        .FirstOrNull(mFocusGraphic.IsKeyboardEditModeValid) ?? SolmetorEditFlags.None;
                }
            }
            else
            {
                mKeyboardEditMode = SolmetorEditFlags.None;
            }
        }

        /// <summary>
        /// Moves focus to the next (forward) or previous visible, selectable graphic without
        /// removing the current one.
        /// </summary>
        private bool SelectNextGraphic(bool forward)
        {
            return SelectNextGraphic(forward, false);
        }

        /// <summary>
        /// Cycles focus through the list, skipping graphics that are not visible or selectable.
        /// With removeFocusGraphic it also removes the old focus graphic. It returns whether a new
        /// focus target was found.
        /// </summary>
        private bool SelectNextGraphic(bool forward, bool removeFocusGraphic)
        {
            var incrementValue = forward ? 1 : -1;
            var graphicChanged = false;
            ISolmetorEditableDisplayGraphic newFocusGraphic = null;

            if (mEditGraphics.Count > 0)
            {
                if (mFocusGraphic != null)
                {
                    var index = mEditGraphics.IndexOf(mFocusGraphic);
                    do
                    {
                        // Adding Count keeps the index non-negative when stepping back. With 3
                        // graphics, forward from 2 gives (2 + 1 + 3) % 3 = 0, and back from 0
                        // gives (0 - 1 + 3) % 3 = 2.
                        index = (index + incrementValue + mEditGraphics.Count) % mEditGraphics.Count;
                        if (mEditGraphics[index].Visible && mEditGraphics[index].Selectable)
                        {
                            newFocusGraphic = mEditGraphics[index];
                            graphicChanged = true;
                        }
                        // Stops after one full lap. If only the current focus qualifies, it is
                        // picked again, which counts as a change.
                        if (index == mEditGraphics.IndexOf(mFocusGraphic))
                            break;
                    }
                    while (newFocusGraphic == null);
                }
                else
                {
                    // With no current focus, the first visible, selectable graphic in list order
                    // is chosen.
                    newFocusGraphic = null;

                    foreach (var graphic in mEditGraphics)
                    {
                        if (graphic.Visible && graphic.Selectable)
                        {
                            newFocusGraphic = graphic;
                            graphicChanged = true;
                            break;
                        }
                    }
                }

                // When the only candidate is the graphic being removed, focus becomes null instead
                // of pointing at a removed graphic.
                if (removeFocusGraphic && mFocusGraphic != null)
                {
                    if (newFocusGraphic == mFocusGraphic)
                        newFocusGraphic = null;
                    mFocusGraphic.Selected = false;
                    RemoveGraphic(mFocusGraphic);
                }

                // A keyboard mode is chosen right away for the new focus, so arrow keys can nudge
                // it without pressing F9 first.
                if (graphicChanged)
                {
                    SetFocusGraphic(newFocusGraphic);
                    SelectNextEditMode();
                }

                return graphicChanged;
            }

            return graphicChanged;
        }

        /// <summary>
        /// Left and Right change focus when Control is held or when the focus graphic has no edit
        /// flags. It returns true only in those cases, and other keys go on to nudge the graphic.
        /// </summary>
        private bool SelectNextGraphic(KeyEventArgs e)
        {
            var changed = false;

            // Special case indicating whether mouse must be over a graphic
            // to select next graphic using the keyboard.
            //
            var allowChangeGraphic = e.Control ||
                ((FocusGraphic != null) &&
                 (FocusGraphic.EditFlags == SolmetorEditFlags.None));

            // Left cycles backward and Right forward through the list. The result of
            // SelectNextGraphic is ignored, so the key counts as handled even when no other
            // graphic qualifies.
            if (allowChangeGraphic)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        // CTRL+Left & Left don't work when allowChangeGraphic is false, so
                        // no matter what edit handle has the focus, if none of the focus
                        // edit flags are set (i.e, allowChangeGraphic) change focus.
                        //
                        SelectNextGraphic(false);
                        changed = true;
                        break;

                    case Keys.Right:
                        // CTRL+Right & Right don't work when allowChangeGraphic is false, so
                        // no matter what edit handle has the focus, if none of the focus
                        // edit flags are set (i.e, allowChangeGraphic) change focus.
                        //
                        SelectNextGraphic(true);
                        changed = true;
                        break;
                    default:
                        break;
                }
            }

            // SelectNextGraphic may already have repainted through SetFocusGraphic. This repaint
            // also covers the case where focus did not change.
            if (changed)
                mDisplay.Invalidate();

            return changed;
        }

        private ISolmetorEditableDisplayGraphic GetNextGraphic(bool forward, int curIndex)
        {
            var incrementValue = forward ? 1 : -1;
            if ((curIndex < -1) || (curIndex > mEditGraphics.Count))
                throw new ArgumentOutOfRangeException("curIndex");

            var index = curIndex;

            // need to iterate through the graphics list looking for one that's visible
            do
            {
                index = (index + incrementValue + mEditGraphics.Count) % mEditGraphics.Count;
            }
            while ((index != curIndex) && (!mEditGraphics[index].Visible));

            if (!mEditGraphics[index].Visible)
                return null;
            else
                return mEditGraphics[index];
        }

        /// <summary>
        /// Returns the graphic's position among its parent's children, treating null children as
        /// empty. It returns -1 when the graphic has no parent.
        /// </summary>
        private static int GetChildIndex(ISolmetorEditableDisplayGraphic graphic)
        {
            var childIndex = -1;

            if (graphic != null && graphic.Parent != null)
            {
                var siblings = (from s in graphic.Parent.Children ?? Enumerable.Empty<ISolmetorEditableDisplayGraphic>()
                                select s).ToArray();

                childIndex = siblings.IndexOf(graphic);
            }

            return childIndex;
        }

        /// <summary>
        /// Goes up one level only, returning the parent and the child's index. A top-level graphic
        /// is returned unchanged with index -1.
        /// </summary>
        private static ISolmetorEditableDisplayGraphic GetParentGraphic(
            ISolmetorEditableDisplayGraphic graphic,
            out int index)
        {
            index = -1;
            if (graphic != null && graphic.Parent != null)
            {
                index = GetChildIndex(graphic);
                graphic = graphic.Parent;
            }
            return graphic;
        }

        /// <summary>
        /// The same one-level lookup without the child index.
        /// </summary>
        private static ISolmetorEditableDisplayGraphic GetParentGraphic(
            ISolmetorEditableDisplayGraphic graphic)
        {
            if (graphic != null && graphic.Parent != null)
            {
                graphic = graphic.Parent;
            }
            return graphic;
        }
        #endregion


        /// <summary>
        /// Adds only the direct children. Deeper descendants are not added here.
        /// </summary>
        private void EditGraphicAddChildren(ISolmetorEditableDisplayGraphic graphic)
        {
            if (graphic == null)
                return;

            var graphicNotNull = graphic.Children ?? Enumerable.Empty<ISolmetorEditableDisplayGraphic>();
            foreach (var child in graphicNotNull)
            {
                AddGraphic(child);
            }
        }

        /// <summary>
        /// Keeps the list in step with a provider's graphics: graphics it now supplies are added
        /// and list entries whose Parent is the provider but which it no longer supplies are
        /// removed.
        /// </summary>
        private void EditGraphic_GraphicsChanged(object sender, EventArgs args)
        {
            var provider = sender as ISolmetorEditableDisplayGraphicProvider;
            if (provider != null)
            {
                // Existing children are found by their Parent reference, so only graphics parented
                // to this provider are considered for removal.
                var childGraphics = mEditGraphics.Where(g => g.Parent == provider).ToArray();
                var graphicsToAdd = provider.Graphics.Except(childGraphics).ToArray();
                var graphicsToRemove = childGraphics.Except(provider.Graphics).ToArray();

                // For example, list children {A, B} and provider graphics {B, C} add C and remove
                // A. The removal hook also clears focus or highlight on A.
                foreach (var graphicToAdd in graphicsToAdd)
                {
                    mEditGraphics.Add(graphicToAdd);
                    OnEditGraphicAdded(graphicToAdd);
                }

                foreach (var graphicToRemove in graphicsToRemove)
                {
                    mEditGraphics.Remove(graphicToRemove);
                    OnEditGraphicRemoved(graphicToRemove);
                }
            }
        }

        /// <summary>
        /// Subscribes to provider change events so that later changes to a provider's graphics
        /// update the list.
        /// </summary>
        private void OnEditGraphicAdded(ISolmetorEditableDisplayGraphic graphic)
        {
            var provider = graphic as ISolmetorEditableDisplayGraphicProvider;
            if (provider != null)
            {
                provider.GraphicsChanged += EditGraphic_GraphicsChanged;
            }
        }

        /// <summary>
        /// Every removal path comes through here. It unhooks provider events and clears focus,
        /// desired focus and highlight that point at the graphic, but does not notify the display
        /// of the focus loss.
        /// </summary>
        private void OnEditGraphicRemoved(ISolmetorEditableDisplayGraphic graphic)
        {
            var provider = graphic as ISolmetorEditableDisplayGraphicProvider;
            if (provider != null)
            {
                provider.GraphicsChanged -= EditGraphic_GraphicsChanged;
            }

            // Setting the field directly skips SetFocusGraphic, so the cached handles and Selected
            // flag are left as they were.
            if (mFocusGraphic == graphic)
                mFocusGraphic = null;
            if (mDesiredFocusGraphic == graphic)
                mDesiredFocusGraphic = null;
            if (HighlightGraphic == graphic)
                HighlightGraphic = null;
        }

        /// <summary>
        /// Returns the display wrapper for a graphic, creating it and caching it in graphic.Ext on
        /// first use. It returns null for types that have no wrapper.
        /// </summary>
        internal SolmetorDisplayableGraphic GetDisplayableGraphic(
            SolmetorGraphic graphic,
            SolmetorCell cell,
            SolmetorCellTagCollection tags = null)
        {
            // A cached wrapper is returned as it is, without the type-specific setup below. A
            // non-null Ext of another type makes this cast throw.
            var displayableGraphic = (SolmetorDisplayableGraphic)graphic.Ext;

            if (displayableGraphic != null)
                return displayableGraphic;

            // The type tests use "is", so a graphic that matches several of these types gets the
            // wrapper of the first match in this chain.
            if (graphic is SolmetorGraphicRegion)
            {
                var displayableRegion = new SolmetorDisplayableRegion(
                    (SolmetorGraphicRegion)graphic, cell,
                    mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
                // In EasyBuilder modes, a region that shows no path line shows only the arrows as
                // axis labels.
                if (EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled
                    && !displayableRegion.ShowPathLine)
                {
                    displayableRegion.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.ArrowsOnly;
                }
                displayableGraphic = displayableRegion;
            }
            else if (graphic is SolmetorGraphic4Side)
                displayableGraphic = new SolmetorDisplayable4Side((SolmetorGraphic4Side)graphic);
            else if (graphic is SolmetorGraphicArc)
                displayableGraphic = new SolmetorDisplayableArc((SolmetorGraphicArc)graphic, mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
            else if (graphic is SolmetorGraphicBlobProperties)
                displayableGraphic = new SolmetorDisplayableChain((SolmetorGraphicBlobProperties)graphic);
            else if (graphic is SolmetorGraphicBlob)
                displayableGraphic = new SolmetorDisplayableChain((SolmetorGraphicBlob)graphic);
            else if (graphic is SolmetorGraphicCircle)
                displayableGraphic = new SolmetorDisplayableCircle((SolmetorGraphicCircle)graphic, mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
            else if (graphic is SolmetorGraphicPatternMatch)
                displayableGraphic = new SolmetorDisplayablePatMaxModel((SolmetorGraphicPatternMatch)graphic);
            else if (graphic is SolmetorGraphicCross)
                displayableGraphic = new SolmetorDisplayableCross((SolmetorGraphicCross)graphic, mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
            else if (graphic is SolmetorGraphicEdgeProfile)
                displayableGraphic = null;
            else if (graphic is SolmetorGraphicFixture)
                displayableGraphic = new SolmetorDisplayableFixture((SolmetorGraphicFixture)graphic);
            else if (graphic is SolmetorGraphicHistogram)
                displayableGraphic = null;
            else if (graphic is SolmetorGraphicLine)
                displayableGraphic = new SolmetorDisplayableLine((SolmetorGraphicLine)graphic, mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
            else if (graphic is SolmetorGraphicOffset)
                displayableGraphic = new SolmetorDisplayableOffset((SolmetorGraphicOffset)graphic);
            else if (graphic is SolmetorGraphicPoint)
                displayableGraphic = new SolmetorDisplayablePoint((SolmetorGraphicPoint)graphic, mDisplayContext.GetGraphicCellFont(graphic.CellLocation));
            else if (graphic is SolmetorGraphicPolyline)
                displayableGraphic = new SolmetorDisplayablePolyline((SolmetorGraphicPolyline)graphic);
            else if (graphic is SolmetorGraphicAnnulus)
                displayableGraphic = new SolmetorDisplayableAnnulus((SolmetorGraphicAnnulus)graphic);
            else if (graphic is SolmetorGraphicText)
            {
                var textGraphic = (SolmetorGraphicText)graphic;
                var font = mDisplayContext.GetGraphicCellFont(graphic.CellLocation);
                displayableGraphic = new SolmetorDisplayableText(textGraphic, font);
            }
            else if (graphic is SolmetorGraphicImage)
            {
                displayableGraphic = new SolmetorDisplayableImage((SolmetorGraphicImage)graphic);
                // In EasyBuilder modes, an image whose cell tag holds "Hide" starts invisible. The
                // tag lookup needs both tags and a cell.
                if (EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled && tags != null && cell != null)
                {
                    var tagString = tags[cell.Location];
                    var tag = SolmetorEasyTag.FromTag(tagString);
                    if (tag != null && tag.Contains("Hide"))
                    {
                        displayableGraphic.Visible = false;
                    }
                }
            }
            else if (graphic is SolmetorGraphicPolygon)
                displayableGraphic = new SolmetorDisplayablePolygon((SolmetorGraphicPolygon)graphic, cell)
                {
                    Font = mDisplayContext.GetGraphicCellFont(graphic.CellLocation)
                };
            else if (graphic is SolmetorGraphicPolylinePath)
                displayableGraphic = new SolmetorDisplayablePolylinePath((SolmetorGraphicPolylinePath)graphic);
            else if (graphic is SolmetorGraphicMaskedRegion)
                displayableGraphic = new SolmetorDisplayableMaskedRegion((SolmetorGraphicMaskedRegion)graphic);
            else if (graphic is SolmetorGraphicComposite)
                displayableGraphic = new SolmetorDisplayableComposite((SolmetorGraphicComposite)graphic);
            else if (graphic is SolmetorGraphicEdgePoints)
                displayableGraphic = new SolmetorDisplayableEdgePoints((SolmetorGraphicEdgePoints)graphic);
            else if (graphic is SolmetorGraphicDefectPoints)
                displayableGraphic = new SolmetorDisplayableDefectPoints((SolmetorGraphicDefectPoints)graphic);
            else if (graphic is SolmetorGraphicExtremePoints)
                displayableGraphic = new SolmetorDisplayableExtremePoints((SolmetorGraphicExtremePoints)graphic);
            else if (graphic is SolmetorGraphicArrows)
                displayableGraphic = new SolmetorDisplayableArrows((SolmetorGraphicArrows)graphic);
            else if (graphic is SolmetorGraphicFilledBox)
                displayableGraphic = new SolmetorDisplayableFilledBox((SolmetorGraphicFilledBox)graphic);
            else if (graphic is SolmetorGraphicBeadPath)
                displayableGraphic = new SolmetorDisplayableBeadPath((SolmetorGraphicBeadPath)graphic);
            else if (graphic is SolmetorGraphicColorSampleList)
                displayableGraphic = new SolmetorDisplayableColorSampleList((SolmetorGraphicColorSampleList)graphic);
            else
                return null;
            // Edge-profile and histogram graphics reach this line with a null wrapper, so their
            // Ext is set to null. Unknown types returned earlier and leave Ext unchanged.
            graphic.Ext = displayableGraphic;
            return displayableGraphic;
        }

        #region Start IGM

        /// <summary>
        /// A static switch shared by all instances. When it is set, starting an edit session while
        /// one is active is traced and ignored instead of throwing.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool TryStartIgmMode { get; set; }

        /// <summary>
        /// Fills the list from the given graphics and the graphics their providers supply, tells
        /// the display to enter edit mode, then sets focus and, if asked, a keyboard edit mode.
        /// </summary>
        private void StartIgmMode(IEnumerable<ISolmetorEditableDisplayGraphic> graphics, ISolmetorEditableDisplayGraphic focusGraphic, bool usingKeyboard, InteractiveGraphicsDisplayParameters options)
        {
            // The session is left untouched in either branch.
            if (mEditing)
            {
                // This can happen if the display is still in IGM mode when the user opens
                // the Task Config Editing form.
                if (TryStartIgmMode)
                {
                    SolmetorTrace.Draw.Graphics.TraceMessage("This display is already editing graphics.");
                    return;
                }
                throw new ApplicationException(InSightDisplay.AlreadyEditingGraphicsException);
            }

            // Clears any graphics left from an earlier session before adding the new ones.
            RemoveAllGraphics();
            AddGraphics(graphics);
            // The providers are snapshotted with ToArray because AddGraphics changes mEditGraphics
            // inside the loop. Only providers among the graphics present at that point have their
            // graphics added.
            var editableGraphicsWithGraphics =
                mEditGraphics.OfType<ISolmetorEditableDisplayGraphicProvider>().ToArray();
            foreach (var editableGraphicsWithGraphics1 in editableGraphicsWithGraphics)
            {
                AddGraphics(editableGraphicsWithGraphics1.Graphics);
            }

            // The brush window gets the full list, including provider graphics, and only when no
            // EasyBuilder mode is active.
            if (mEasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled && mBrushWindow != null)
                mBrushWindow.Begin(mEditGraphics);

            mDisplay.StartIgmMode(options);

            mCurrentEditHandle = null;
            // mEditing must be true before focus is set and before later keyboard and mouse input
            // is handled.
            mEditing = true;

            // Throws if focusGraphic is not null and is not in the list built above.
            SetFocusGraphic(focusGraphic);

            // Initialize the current edit mode.
            mKeyboardEditMode = SolmetorEditFlags.None;		// not in edit mode
            // Without the keyboard flag, the mode stays None until the first arrow key or F9
            // chooses one.
            if (usingKeyboard)
                SelectNextEditMode();
        }

        #endregion

        /// <summary>
        /// Yields the focus graphic first and then the rest in list order, skipping the focus
        /// graphic so that it appears once.
        /// </summary>
        public IEnumerator<ISolmetorEditableDisplayGraphic> GetEnumerator()
        {
            if (mFocusGraphic != null) yield return mFocusGraphic;

            int pos = 0;
            while (pos < (mEditGraphics != null ? mEditGraphics.Count : 0))
            {
                var g = mEditGraphics[pos++];
                if (g != mFocusGraphic) yield return g;
            }

            yield break;
        }

        /// <summary>
        /// The non-generic enumerator uses the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            IEnumerable<ISolmetorEditableDisplayGraphic> enumerable = this;
            return enumerable.GetEnumerator();
        }

        /// <summary>
        /// Plain field access. Read when undo entries are created, when the brush window starts,
        /// and when wrappers are built, so it should be set before EditGraphicsStart.
        /// </summary>
        internal SolmetorEasyBuilderConnectionMode EasyBuilderConnectionMode
        {
            get { return mEasyBuilderConnectionMode; }
            set { mEasyBuilderConnectionMode = value; }
        }

        /// <summary>
        /// Ends and disposes the brush window once and then clears it, so a second Dispose does
        /// nothing. The graphics list and its provider subscriptions are not cleared here.
        /// </summary>
        public void Dispose()
        {
            if (mBrushWindow != null)
            {
                mBrushWindow.End();
                mBrushWindow.Dispose();
                mBrushWindow = null;
            }
        }
    }
}
#pragma warning restore 1591
