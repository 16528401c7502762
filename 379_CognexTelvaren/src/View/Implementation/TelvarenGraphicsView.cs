/*
 * Draws a list of graphics taken from the view's Content and lets the user edit them. The user
 * selects graphics with the mouse and picks, drags or nudges their handles with the mouse and the
 * arrow keys. An optional adjuster sub-view can be shown for the selection. GetGraphics builds and
 * caches the graphics array once, and records each graphic's initial pen and label color so that
 * dimming of unselected graphics can be undone. Selection state is kept in _selectedIndices,
 * _visibleHandles and _selectedHandle, and is shared by drawing, hit testing and keyboard
 * handling. A drag always runs OnMouseDown (BeginDrag), then OnMouseMove (DragTo), then OnMouseUp
 * (EndDrag), and a content change resets every cache and the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

using Cognex.Telvaren.Properties;

namespace Cognex.Telvaren.View.Implementation
{
  /// <summary>
  /// Changes the Pen and LabelForeColor of the TelvarenGraphicBase graphics it shows, so the
  /// graphics' look depends on this view's selection while editing is on.
  /// </summary>
  public class TelvarenGraphicsView : TelvarenAggregateView
  {
    public TelvarenGraphicsView(ITelvarenNamedItem name)
      : base(name)
    {
      // Sets the view to start with no background brush of its own; _displayGraphicAdjuster keeps
      // its default of false, so this constructor never shows the adjuster sub-view.
      BackBrush = null;
    }

    public TelvarenGraphicsView(ITelvarenNamedItem name, Boolean displayNudgeButtons)
      : this(name)
    {
      // Fixed for the view's lifetime (readonly); OnSelectionChanged only creates a
      // TelvarenGraphicAdjusterView when this is true.
      this._displayGraphicAdjuster = displayNudgeButtons;
    }

    public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
    {
      // The provider is created once from the type name and cached in ProviderFragment, so later
      // reads return the same instance.
      get { return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenGraphicsViewProvider")); }
    }

    public event EventHandler SelectedHandleChanged;

    public ITelvarenEditableGraphicHandle SelectedHandle
    {
      get
      {
        return this._selectedHandle;
      }

      set
      {
        // Acts only on a real change, so assigning the same handle raises no event; callers that
        // must notify anyway (SelectNextVisibleHandle, OnMouseDown) raise SelectedHandleChanged
        // themselves.
        if (this._selectedHandle != value)
        {
          this._selectedHandle = value;

          if (this._selectedHandle != null)
          {
            // Gives the new handle the view's current transform so that its frame-to-client
            // mapping matches the view; OnFrameToClientTransformChanged keeps it in step later.
            this._selectedHandle.FrameToClientTransform = this.FrameToClientTransform;
          }

          if (this.SelectedHandleChanged != null)
          {
            this.SelectedHandleChanged(this, EventArgs.Empty);
          }

          this.OnInvalidated();
        }
      }
    }

    public Boolean AllowEditing
    {
      get
      {
        return this._allowEditing;
      }

      set
      {
        if (this._allowEditing != value)
        {
          this._allowEditing = value;
          // Drops the cached handle list so GetVisibleHandles rebuilds it under the new editing
          // state.
          this._visibleHandles = null;
          // Turning editing on dims unselected graphics, and turning it off puts back the pens
          // recorded in GetGraphics; DimUnselectedGraphics does nothing while editing is off, so
          // this order matters.
          if (value)
          {
            this.DimUnselectedGraphics();
          }
          else
          {
            this.RestoreInitialPens();
          }
          this.OnInvalidated();
        }
      }
    }

    public TelvarenRectangleF SelectedBoundingBox
    {
      get
      {
        if (this.IsDisposed)
        {
          return TelvarenRectangleF.Empty;
        }

        // Goes through GetSelectedGraphics, which builds the graphics cache if needed and skips
        // selected indices that are out of range.
        ITelvarenGraphic[] selectedGraphics = this.GetSelectedGraphics();
        int selectedGraphicsCount = selectedGraphics.Length;

        // With no selection the result is a default rectangle; otherwise the boxes are unioned in
        // selection order, e.g. boxes spanning x 0..10 and x 20..25 give one box spanning x 0..25.
        TelvarenRectangleF bbox = selectedGraphicsCount == 0 ? new TelvarenRectangleF() : selectedGraphics[0].GetBoundingBox(null);
        for (int i = 1; i < selectedGraphicsCount; ++i)
        {
          bbox = TelvarenRectangleF.Union(bbox, selectedGraphics[i].GetBoundingBox(null));
        }

        return bbox;
      }
    }

    public TelvarenRectangleF BoundingBox
    {
      get
      {
        // Reads _graphics directly and does not call GetGraphics, so before the first draw or
        // GetGraphics call this returns Empty even when Content holds graphics.
        if (this.IsDisposed || this._graphics == null)
        {
          return TelvarenRectangleF.Empty;
        }

        int graphicsCount = this._graphics.Length;

        // A null surface is passed to GetBoundingBox here, unlike FindGraphic, which passes a
        // surface carrying the view transform.
        TelvarenRectangleF bbox = graphicsCount == 0 ? new TelvarenRectangleF() : this._graphics[0].GetBoundingBox(null);

        for (int i = 1; i < graphicsCount; ++i)
        {
          bbox = TelvarenRectangleF.Union(bbox, this._graphics[i].GetBoundingBox(null));
        }

        return bbox;
      }
    }

    public virtual TelvarenRectangleF EditBounds
    {
      get
      {
        try
        {
          // Only an image base view supplies edit bounds; any other base view falls through to
          // FrameBounds.
          var view = this.BaseView as TelvarenImageView;
          if (view != null)
          {
            if (view.Image != null)
            {
              // The first image component that is a TelvarenGraphicEditBounds with non-empty
              // EditBounds wins; empty ones are passed over.
              foreach (var component in view.Image.Components)
              {
                TelvarenGraphicEditBounds graphicEditBounds = component as TelvarenGraphicEditBounds;
                if (graphicEditBounds != null)
                {
                  if (!graphicEditBounds.EditBounds.IsEmpty)
                  {
                    return graphicEditBounds.EditBounds;
                  }
                }
              }
            }
            // With no image, or no non-empty edit-bounds component, the image configuration's
            // valid bounds are used.
            return view.ImageConfigureService.NativeImageConfiguration.ValidBounds;
          }
        }
        catch (Exception ex)
        {
          // Any exception while reading the image or its configuration is traced and the method
          // falls back to FrameBounds.
          TelvarenTrace.TraceError("CnxgraphicsView.getEditBounds failed: " + ex.Message);
        }

        return this.FrameBounds;
      }
    }

    public Int32[] SelectedIndices
    {
      get
      {
        // Returns a copy, so changing the returned array does not change the selection.
        return this._selectedIndices.ToArray();
      }

      set
      {
        // The new indices are taken as given, with no range or duplicate check; out-of-range ones
        // are later logged and skipped by GetSelectedGraphics, and a duplicate makes that graphic
        // appear twice there.
        _selectedIndices.Clear();
        if (value != null)
        {
          _selectedIndices.AddRange(value);
        }

        // SelectedHandle is left as it is; only the handle cache, the dimming and the repaint are
        // updated.
        _visibleHandles = null;
        DimUnselectedGraphics();
        OnInvalidated();
      }
    }

    public void ClearGraphics()
    {
      if (_graphics != null)
      {
        // Unsubscribes from each cached graphic before dropping the array, so old graphics no
        // longer repaint this view; the next GetGraphics call rebuilds the array and subscribes
        // again.
        foreach (ITelvarenGraphic g in _graphics)
        {
          g.Invalidated -= Graphic_Invalidated;
        }
        this._graphics = null;
        // The recorded pens are dropped without being put back onto the graphics.
        _initialPens = null;
        _initialLabelFgs = null;
      }
    }

    /*************************************************************************
     * Event Handlers
     *************************************************************************/
    public void Graphic_Invalidated(Object sender, TelvarenInvalidatedEventArgs e)
    {
      // Any change to a subscribed graphic repaints the whole view.
      OnInvalidated();
    }

    /*************************************************************************
     * Public Methods
     *************************************************************************/
    public ITelvarenGraphic[] GetGraphics()
    {
      // create graphic content array
      if (_graphics == null)
      {
        // Content forms are tested in this order: an array is used as is (the same instance), a
        // List is copied, a single graphic is wrapped, a component's Components are filtered, any
        // other enumerable is filtered, and anything else gives an empty array; the array's order
        // fixes the indices that selection uses.
        if (Content as ITelvarenGraphic[] != null)
        {
          _graphics = (ITelvarenGraphic[])Content;
        }
        else if (Content as List<ITelvarenGraphic> != null)
        {
          _graphics = ((List<ITelvarenGraphic>)Content).ToArray();
        }
        else if (Content as ITelvarenGraphic != null)
        {
          _graphics = new ITelvarenGraphic[] { (ITelvarenGraphic)Content };
        }
        else if (Content as ITelvarenComponent != null)
        {
          _graphics = FindGraphics(((ITelvarenComponent)Content).Components);
        }
        else if (Content is IEnumerable)
        {
          _graphics = FindGraphics((IEnumerable)Content);
        }
        else
        {
          _graphics = new ITelvarenGraphic[0];
        }

        // Parallel to _graphics by index, and filled once per build, so dimming can always be
        // undone back to the pens the graphics had when the cache was built.
        _initialPens = new ITelvarenPen[_graphics.Length];
        _initialLabelFgs = new TelvarenColor[_graphics.Length];

        for (int i = 0; i < _graphics.Length; i++)
        {
          ITelvarenGraphic graphic = _graphics[i];
          // Subscriptions made here are undone only by ClearGraphics, which OnContentChanged and
          // Dispose call.
          graphic.Invalidated += Graphic_Invalidated;

          // Graphics that are not TelvarenGraphicBase record red, but DimUnselectedGraphics skips
          // them, so the value is not applied to them.
          _initialPens[i] = graphic as TelvarenGraphicBase != null ? (graphic as TelvarenGraphicBase).Pen : TelvarenPens.Red;
          _initialLabelFgs[i] = graphic as TelvarenGraphicBase != null ? (graphic as TelvarenGraphicBase).LabelForeColor : TelvarenColors.Red;
        }

        // Applies the current selection's dimming right away, so a rebuilt list matches
        // _selectedIndices.
        DimUnselectedGraphics();
      }
      // Returns the same cached array on every call until ClearGraphics sets it to null.
      return _graphics;
    }

    public ITelvarenGraphic[] FindGraphics(IEnumerable source)
    {
      // Keeps only items that are ITelvarenGraphic, in enumeration order; null items fail the type
      // test and are skipped.
      List<ITelvarenGraphic> graphics = new List<ITelvarenGraphic>();
      foreach (Object o in source)
      {
        if (o is ITelvarenGraphic)
        {
          graphics.Add((ITelvarenGraphic)o);
        }
      }
      return graphics.ToArray();
    }

    public ITelvarenGraphic[] GetSelectedGraphics()
    {
      if (IsDisposed)
      {
        // After disposal an empty array is returned and the graphics cache is not rebuilt.
        return new ITelvarenGraphic[0];
      }

      List<ITelvarenGraphic> l = new List<ITelvarenGraphic>();
      ITelvarenGraphic[] graphics = GetGraphics();
      // Follows the order of _selectedIndices rather than graphic order; e.g. indices {2, 0} over
      // three graphics give [g2, g0], while {5} throws on the lookup, is logged and gives an empty
      // array.
      for (int i = 0; i < this._selectedIndices.Count; i++)
      {
        try
        {
          l.Add(graphics[this._selectedIndices[i]]);
        }
        catch (Exception ex)
        {
          TelvarenApplication.LogCriticalException("GetSelectedGraphics", ex);
        }
      }
      return l.ToArray();
    }

    public ITelvarenEditableGraphicHandle[] GetVisibleHandles()
    {
      // Built lazily and cached until selection, editing or content changes set it back to null.
      if (_visibleHandles == null)
      {
        List<ITelvarenEditableGraphicHandle> l = new List<ITelvarenEditableGraphicHandle>();

        ITelvarenGraphic[] allGraphics = GetGraphics();
        for (int i = 0; i < allGraphics.Length; i++)
        {
          // Handles are gathered in graphic order, and only from selected graphics.
          if (_selectedIndices.Contains(i))
          {
            ITelvarenEditableGraphicHandle[] handles = allGraphics[i].GetHandles();
            for (int j = 0; j < handles.Length; j++)
            {
              // Handles whose location is invalid are left out, so they can be neither clicked nor
              // cycled to.
              if (!handles[j].Location.IsInvalid)
              {
                l.Add(handles[j]);
              }
            }
          }
        }

        _visibleHandles = (l.ToArray());
      }

      return _visibleHandles;
    }

    public void SelectNextVisibleHandle()
    {
      // Needs the graphics cache to have been built already (by drawing or by GetGraphics); with
      // no graphics built this does nothing.
      if (this.Visible && this.Enabled && this.AllowEditing && this._graphics != null && this._graphics.Length != 0)
      {
        ITelvarenEditableGraphicHandle oldhandle = this._selectedHandle;

        try
        {
          // With nothing selected, graphic 0 is selected first so there are handles to cycle
          // through.
          if (this._selectedIndices.Count == 0)
          {
            this.SelectedIndices = new Int32[] { 0 };
          }

          this.GetVisibleHandles();

          Int32 count = this._visibleHandles.Length;
          Int32 i = 0;
          // Finds the current handle's position; if it is not in the list, i ends equal to count.
          for (; i < count; i++)
          {
            if (this._visibleHandles[i] == this._selectedHandle)
            {
              break;
            }
          }

          // Steps forward and wraps, e.g. with 3 handles and the current one at 2, (2 + 1) % 3 = 0
          // picks the first; a handle not in the list restarts at index 0.
          this.SelectedHandle = (i < count) ? this._visibleHandles[(i + 1) % count] : this._visibleHandles[0];
        }
        catch
        {
          // An empty handle list makes the index lookup throw; the retry throws too, so the
          // selection ends up null.
          try
          {
            this.SelectedHandle = this._visibleHandles[0];
          }
          catch
          {
            this.SelectedHandle = null;
          }
        }
        // The setter stays silent when the handle does not change (e.g. a single visible handle),
        // so the event is raised here so listeners still hear about the key press.
        if ((this._selectedHandle == oldhandle) && (this.SelectedHandleChanged != null))
        {
          this.SelectedHandleChanged(this, EventArgs.Empty);
        }
      }
    }

    public void SelectPreviousVisibleHandle()
    {
      if (this.Visible && this.Enabled && this.AllowEditing && this._graphics != null && this._graphics.Length != 0)
      {
        ITelvarenEditableGraphicHandle oldhandle = this._selectedHandle;

        try
        {
          if (this._selectedIndices.Count == 0)
          {
            this.SelectedIndices = new Int32[] { 0 };
          }

          this.GetVisibleHandles();

          Int32 count = this._visibleHandles.Length;
          Int32 i = 0;
          for (; i < count; i++)
          {
            if (this._visibleHandles[i] == this._selectedHandle)
            {
              break;
            }
          }

          // Adding count keeps the left operand non-negative, e.g. with 3 handles and the current
          // one at 0, (0 + 3 - 1) % 3 = 2 wraps to the last.
          this.SelectedHandle = (i < count) ? this._visibleHandles[(i + count - 1) % count] : this._visibleHandles[0];
        }
        catch
        {
          try
          {
            this.SelectedHandle = this._visibleHandles[0];
          }
          catch
          {
            this.SelectedHandle = null;
          }
        }
        // Raised for the same reason as in SelectNextVisibleHandle: the setter does not notify
        // when the handle stays the same.
        if ((this._selectedHandle == oldhandle) && (this.SelectedHandleChanged != null))
        {
          this.SelectedHandleChanged(this, EventArgs.Empty);
        }
      }
    }

    /*************************************************************************
     * Overrides
     *************************************************************************/
    protected override void OnContentChanged()
    {
      // ClearGraphics comes first so the old graphics are unsubscribed before the selection is
      // reset; setting SelectedHandle to null raises SelectedHandleChanged if a handle was
      // selected.
      ClearGraphics();
      _visibleHandles = null;
      _selectedIndices.Clear();
      SelectedHandle = null;
    }

    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        // Reuses the content reset to unsubscribe from the graphics and clear the selection before
        // the dummy resources are released.
        OnContentChanged();
        if (_dummySurface != null)
        {
          // The dummy surface is disposed before the image it was created on.
          _dummySurface.Dispose();
          _dummySurface = null;
        }
        if (_dummyImage != null)
        {
          _dummyImage.Dispose();
          _dummyImage = null;
        }
      }
      base.Dispose(disposing);
    }

    protected override void InternalDraw(ITelvarenSurface surface)
    {
      #region Tracing

      // The switch is read once so the entry and exit trace lines always come as a pair.
      Boolean traceVerbose = TelvarenTrace.Switch.TraceVerbose;
      if (traceVerbose)
      {
        TelvarenTrace.TraceWithTimestamp(">TelvarenGraphicsView.InternalDraw");
      }
      using (TelvarenTraceCore.GUI.View.TraceBlock("GraphicsView"))
      {
        #endregion Tracing
        // grab ref to our content
        ITelvarenGraphic[] myContent = GetGraphics();

        // save surface state
        ITelvarenTransform2DLinear oldFcTransform = surface.FrameToClientTransform;
        // The surface's own transform is saved beforehand and put back at the end, so the surface
        // is left as it was found for other drawing.
        surface.FrameToClientTransform = FrameToClientTransform;

        // take the content scale from the underlying image view
        float oldScale = surface.ContentScale;
        if (BaseView is TelvarenImageView)
        {
          try
          {
            // Graphics are drawn at the image view's content scale; if reading it throws, a scale
            // of 1 is used.
            surface.ContentScale = ((TelvarenImageView)BaseView).GetContentScale();
          }
          catch
          {
            surface.ContentScale = 1f;
          }
        }

        // draw each unselected graphic
        for (int i = 0; i < myContent.Length; ++i)
        {
          // Unselected graphics are drawn first so selected graphics and their handles paint on
          // top of them.
          if (_selectedIndices.IndexOf(i) < 0)
          {
            // An axis graphic has AxisPointToQuater set false while unselected and true while
            // selected, so the axis draws differently when selected.
            if (myContent[i] is TelvarenGraphicAxis)
            {
              (myContent[i] as TelvarenGraphicAxis).AxisPointToQuater = false;
            }
            myContent[i].Draw(surface);
          }
        }

        // draw each selected graphic and its handles
        if (_selectedIndices.Count > 0)
        {
          for (int i = 0; i < myContent.Length; ++i)
          {
            if (_selectedIndices.IndexOf(i) >= 0)
            {
              if (myContent[i] is TelvarenGraphicAxis)
              {
                (myContent[i] as TelvarenGraphicAxis).AxisPointToQuater = true;
              }

              myContent[i].Draw(surface);

              // Null handles and handles with an invalid location are skipped.
              ITelvarenEditableGraphicHandle[] handles = myContent[i].GetHandles();
              ITelvarenEditableGraphicHandle selectedHandle = null;
              foreach (var h in handles)
              {
                if (h != null)
                {

                  if (h.Location.IsInvalid)
                  {
                    continue;
                  }

                  // automatically select the first handle
                  if (_selectedHandle == null)
                  {
                    // While drawing, if no handle is selected yet, the first valid handle of a
                    // selected graphic becomes selected and the selection is announced at its
                    // rounded client position.
                    SelectedHandle = h;
                    OnSelectionChanged(FrameToClientTransform.MapPoint(h.Location).Round());
                  }

                  if (h == _selectedHandle)
                  {
                    selectedHandle = h;
                  }
                  else
                  {
                    // The selected handle is held back and drawn after the others so it sits on
                    // top of them.
                    DrawHandle(surface, h);
                  }
                }
              }

              if (selectedHandle != null)
              {
                DrawHandle(surface, selectedHandle);
              }
            }
          }
        }

        // draw adjuster view
        if (_graphicAdjusterView != null)
        {
          TelvarenRectangleF oldClipBounds = surface.ClipBounds;
          // The adjuster is drawn clipped to where its bounds overlap the current clip, and
          // skipped when they do not overlap; the old clip is put back after it.
          TelvarenRectangleF newClipBounds = TelvarenRectangleF.Intersect(oldClipBounds, _graphicAdjusterView.ClientBounds);
          if (!newClipBounds.IsZeroSize)
          {
            surface.ClipBounds = newClipBounds;
            _graphicAdjusterView.Draw(surface);
            surface.ClipBounds = oldClipBounds;
          }
        }

        // restore state
        surface.FrameToClientTransform = oldFcTransform;
        surface.ContentScale = oldScale;

        #region Tracing
      }
      if (traceVerbose)
      {
        TelvarenTrace.TraceWithTimestamp("<TelvarenGraphicsView.InternalDraw");
      }
      #endregion Tracing
    }

    private void DrawHandle(ITelvarenSurface surface, ITelvarenEditableGraphicHandle handle)
    {
      // draw the handle
      ITelvarenImage handleIcon = GetHandleIcon(handle.ChangeMode, handle == this._selectedHandle ? __selectedHandleColor : __unselectedHandleColor);
      TelvarenRectangleF icBBox = handleIcon.Bounds;
      TelvarenVector2 p = FrameToClientTransform.MapPoint(handle.Location).Round();
      // Centers the icon on the handle's rounded client point, e.g. an 11 by 11 icon at (100, 50)
      // is placed at (94.5, 44.5).
      icBBox.Location = p - icBBox.Size * 0.5f;
      surface.DrawImageTransparent(handleIcon, icBBox, handleIcon.Bounds, TelvarenColors.Empty);
    }

    public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
    {
      // check for adjuster view selections
      if (base.OnMouseDown(location, buttons, clicks, modifiers))
      {
        return true;
      }

      // return out if editing disabled or mouse button isn't left button
      if (!this._allowEditing || buttons != TelvarenMouseButtons.Left)
      {
        return false;
      }

      // reassign selected handle (if any) from visible handles set
      ITelvarenEditableGraphicHandle oldhandle = this._selectedHandle;
      // Hit tests the visible handles within 25 client units; with no handle that close the
      // selected handle becomes null.
      this.SelectedHandle = FindHandle(GetVisibleHandles(), location, 25);
      // The event is raised even when the same handle was hit again, because the setter stays
      // silent in that case.
      if (this._selectedHandle == oldhandle && this.SelectedHandleChanged != null)
      {
        this.SelectedHandleChanged(this, EventArgs.Empty);
      }

      // handle the click of a handle
      if (this._selectedHandle != null)
      {
        // A click on a handle starts a drag at once and does not change which graphics are
        // selected.
        BeginDrag(location);
        OnSelectionChanged(location);
        return true;
      }

      // find the graphic closest to the click location
      int index = FindGraphic(location, 10);

      // allow selection of graphics based on modifier keys
      bool dirty = false;
      // Matches the exact modifier value: None replaces the selection (a click on empty space
      // clears it), Shift adds, Control toggles, and other combinations such as Ctrl+Shift leave
      // the selection as it is.
      switch (modifiers)
      {
        case TelvarenModifierKeys.None:
          _selectedIndices.Clear();
          if (index >= 0)
          {
            _selectedIndices.Add(index);
          }

          dirty = true;
          break;
        case TelvarenModifierKeys.Shift:
          if (index >= 0 && !_selectedIndices.Contains(index))
          {
            _selectedIndices.Add(index);
            dirty = true;
          }

          break;
        case TelvarenModifierKeys.Control:
          if (index >= 0)
          {
            if (_selectedIndices.Contains(index))
            {
              _selectedIndices.Remove(index);
            }
            else
            {
              _selectedIndices.Add(index);
            }

            dirty = true;
          }

          break;
      }

      // invalidate the visible handle set
      _visibleHandles = null;

      // When the selection changed, the clicked graphic's first handle is selected and dragging
      // starts, so one press both selects a graphic and starts moving it; with no graphic hit, the
      // handle stays null.
      if (dirty)
      {
        // determine whether the clicked graphic is selectable
        SelectedHandle = null;
        if (index >= 0)
        {
          ITelvarenEditableGraphicHandle[] handles = GetGraphics()[index].GetHandles();
          if (handles.Length != 0)
          {
            SelectedHandle = handles[0];

            // ...it is, so begin dragging it
            BeginDrag(location);
          }
        }
      }

      // Dim unselected graphics to clarify edit controls.
      DimUnselectedGraphics();

      OnSelectionChanged(location);

      // Reports the click as handled only when a handle ended up selected.
      return SelectedHandle != null;
    }

    private void BeginDrag(TelvarenVector2F location)
    {
      // Precondition: _selectedHandle is not null. Mouse capture keeps moves and the release
      // routed here until OnMouseUp clears the drag state.
      _dragStart = location;
      _editState = EditState.DraggingHandle;
      MouseCaptured = true;
      // The handle receives the start point in frame coordinates, the same space used by DragTo in
      // OnMouseMove.
      _selectedHandle.BeginDrag(ClientToFrameTransform.MapPoint(_dragStart));
    }

    private void OnSelectionChanged(TelvarenVector2F location)
    {
      // The adjuster view changes and the repaint are bracketed by BeginUpdate and EndUpdate, and
      // the finally makes sure EndUpdate runs even if a step throws.
      BeginUpdate();

      try
      {
        ITelvarenGraphic[] selectedGraphics = GetSelectedGraphics();

        // With no selected handle or no selected graphic, the adjuster view is removed and
        // unsubscribed so it no longer feeds handle changes back.
        if (_selectedHandle == null || selectedGraphics.Length == 0)
        {
          if (_graphicAdjusterView != null)
          {
            RemoveView(_graphicAdjusterView);
            _graphicAdjusterView.SelectedHandleChanged -= GraphicAdjusterView_SelectedHandleChanged;
            _graphicAdjusterView = null;
          }
        }
        else
        {
          // select our corner for placing the adjuster view
          SelectAdjusterViewCorner(location);

          // select graphic for our adjuster view
          if (_graphicAdjusterView == null && this._displayGraphicAdjuster)
          {
            _graphicAdjusterView = new TelvarenGraphicAdjusterView();
            _graphicAdjusterView.SelectedHandleChanged += GraphicAdjusterView_SelectedHandleChanged;
            AddView(_graphicAdjusterView);
          }

          if (_graphicAdjusterView != null)
          {
            // The adjuster only ever shows the first selected graphic, in selection order,
            // together with the current handle.
            _graphicAdjusterView.Content = selectedGraphics[0];
            _graphicAdjusterView.SelectedHandle = _selectedHandle;
          }
        }

        OnInvalidated();
      }
      finally
      {
        EndUpdate();
      }
    }

    // determine the corner of the client bounds that is furthest away
    // from our click location.
    private void SelectAdjusterViewCorner(TelvarenVector2F location)
    {
      // Picks the corner opposite the click, e.g. with the client center at (200, 150) a click at
      // (300, 250) gives NorthWest, which UpdateSubViewBounds places at ClientBounds.Location.
      if (location.X > ClientBounds.Center.X)
      {
        _adjusterViewCorner = location.Y > ClientBounds.Center.Y
          ? TelvarenCardinalDirections.NorthWest
          : TelvarenCardinalDirections.SouthWest;
      }
      else
      {
        _adjusterViewCorner = location.Y > ClientBounds.Center.Y
          ? TelvarenCardinalDirections.NorthEast
          : TelvarenCardinalDirections.SouthEast;
      }

      if (_graphicAdjusterView != null)
      {
        UpdateSubViewBounds(_graphicAdjusterView);
      }
    }

    private void GraphicAdjusterView_SelectedHandleChanged(Object sender, EventArgs e)
    {
      // A handle chosen in the adjuster becomes this view's selected handle, which also sets its
      // transform and raises SelectedHandleChanged.
      SelectedHandle = _graphicAdjusterView.SelectedHandle;
      OnInvalidated();
    }

    protected override void UpdateSubViewBounds(ITelvarenView view)
    {
      // Only the adjuster view is placed here; it gets a fixed 150 by 200 size set against the
      // corner picked by SelectAdjusterViewCorner.
      if (view == _graphicAdjusterView)
      {
        TelvarenVector2F size = new TelvarenVector2F(150, 200);
        TelvarenVector2F loc;

        switch (_adjusterViewCorner)
        {
          case TelvarenCardinalDirections.NorthEast:
            loc = new TelvarenVector2F(ClientBounds.LastX - size.X, ClientBounds.Y);
            break;
          case TelvarenCardinalDirections.SouthEast:
            loc = ClientBounds.LastLocation - size;
            break;
          case TelvarenCardinalDirections.SouthWest:
            loc = new TelvarenVector2F(ClientBounds.X, ClientBounds.LastY - size.Y);
            break;
          // NorthWest, and any other value, falls to the client bounds' own location.
          default:
            loc = ClientBounds.Location;
            break;
        }

        view.ClientBounds = new TelvarenRectangleF(loc, size);
      }
    }

    /// <summary>
    /// Determine the index of the graphic in the given view which is closest to
    /// the given location.
    /// </summary>
    /// <param name="location">The location from which to compute distance.</param>
    /// <returns>The index of the closest graphic to the given location.</returns>
    private int FindGraphic(TelvarenVector2F location, float maxDistance)
    {
      // The small dummy image and surface are made once and reused; each call gives the surface
      // the current view transform before bounding boxes and distances are measured with it.
      if (_dummySurface == null)
      {
        _dummyImage = new TelvarenImage(new TelvarenVector2(4, 1), 0);
        _dummySurface = TelvarenDrawing.CreateSurface(_dummyImage);
      }
      _dummySurface.FrameToClientTransform = FrameToClientTransform;
      int result = -1;
      float resultAlpha = float.MaxValue;
      bool hit = false;
      ITelvarenGraphic[] allGraphics = GetGraphics();
      for (int i = 0; i < allGraphics.Length; i++)
      {
        // Editable graphics whose EditFlags are None cannot be picked; graphics that are not
        // editable at all are still considered.
        if (allGraphics[i] is ITelvarenEditableGraphic == false || ((ITelvarenEditableGraphic)allGraphics[i]).EditFlags != TelvarenGraphicChangeMode.None)
        {
          TelvarenRectangleF bbox = allGraphics[i].GetBoundingBox(_dummySurface);
          float distCenter = TelvarenMath.PointToPointDist(bbox.Center, location);
          float dist = Math.Abs(allGraphics[i].GetDistance(_dummySurface, location));
          bool closeEnough = distCenter <= maxDistance;
          // A hit is a click inside the bounding box, or within maxDistance of the center of a
          // zero-size box; among hits the smallest absolute GetDistance wins, and the first hit
          // always replaces any earlier near-center guess.
          if (((bbox.Size.IsEmpty && closeEnough) || bbox.Contains(location)) && (!hit || dist < resultAlpha))
          {
            result = i;
            resultAlpha = dist;
            hit = true;
          }
          else if (!hit && distCenter < resultAlpha && closeEnough)
          {
            // Before any hit, the nearest center within maxDistance is kept as a fallback; e.g.
            // graphic A with its center 6 away gives result A, then graphic B containing the point
            // becomes the result, whatever its distance.
            result = i;
            resultAlpha = distCenter;
          }
        }
      }

      // Returns -1 when nothing was hit and no center lay within maxDistance.
      return result;
    }

    private ITelvarenEditableGraphicHandle FindHandle(ITelvarenEditableGraphicHandle[] handles, TelvarenVector2F clientLocation, float maxDistance)
    {
      ITelvarenEditableGraphicHandle result = null;
      // The comparison is strict, so a handle exactly maxDistance away is not picked, and with
      // equal distances the earlier handle in the array is kept.
      float resultDist = maxDistance;
      for (int i = 0; i < handles.Length; i++)
      {
        float dist = TelvarenMath.PointToPointDist(clientLocation, FrameToClientTransform.MapPoint(handles[i].Location));
        if (dist < resultDist)
        {
          resultDist = dist;
          result = handles[i];
        }
      }

      return result;
    }

    public override Boolean OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
    {
      // While dragging, every move is consumed even if the handle has gone, and the point is
      // converted to frame coordinates for the handle.
      if (_editState == EditState.DraggingHandle)
      {
        if (_selectedHandle != null)
        {
          _selectedHandle.DragTo(ClientToFrameTransform.MapPoint(location));
        }

        return true;
      }
      return base.OnMouseMove(location, buttons, modifiers);
    }

    public override Boolean OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
    {
      // Any button release ends the drag, releases mouse capture and ends the handle's drag if one
      // is still selected.
      if (_editState == EditState.DraggingHandle)
      {
        _editState = EditState.None;
        MouseCaptured = false;

        if (_selectedHandle != null)
        {
          _selectedHandle.EndDrag();
        }
        OnInvalidated();

        return true;
      }
      return base.OnMouseUp(location, buttons, modifiers);
    }

    public override Boolean OnKeystroke(TelvarenKeystroke keystroke)
    {
      // Same guard as the handle-cycling methods: keys are ignored unless the view is visible,
      // enabled, editable and has built graphics.
      if (!this.Visible || !this.Enabled || !this.AllowEditing || this._graphics == null || this._graphics.Length == 0)
      {
        return false;
      }
      Boolean ctrl = (keystroke.Modifier & TelvarenModifierKeys.Control) != 0;
      Boolean shift = (keystroke.Modifier & TelvarenModifierKeys.Shift) != 0;

      if (ctrl)
      {
        // Ctrl+Left and Ctrl+Right cycle handles, Ctrl+Up and Ctrl+Down are consumed without doing
        // anything, and any other Ctrl key is left unhandled.
        switch (keystroke.TelvarenKey)
        {
          case TelvarenKeys.Up:
          case TelvarenKeys.Down:
            break;
          case TelvarenKeys.Left: this.SelectPreviousVisibleHandle(); break;
          case TelvarenKeys.Right: this.SelectNextVisibleHandle(); break;
          default:
            return false;
        }

        return true;
      }

      ITelvarenEditableGraphicHandle handle = this.SelectedHandle;
      // With no handle the direction stays None, so arrow keys are still consumed but move
      // nothing.
      TelvarenCardinalDirections nudgeDir = handle != null ? handle.NudgeDirections : TelvarenCardinalDirections.None;
      // Each arrow keeps only the handle's allowed directions that match it; e.g. a handle
      // allowing North and East gives North on Up but None on Left, and nothing moves.
      switch (keystroke.TelvarenKey)
      {
        case TelvarenKeys.Left:
          nudgeDir &= TelvarenCardinalDirections.West | TelvarenCardinalDirections.CounterClockwise;
          break;
        case TelvarenKeys.Right:
          nudgeDir &= TelvarenCardinalDirections.East | TelvarenCardinalDirections.Clockwise;
          break;
        case TelvarenKeys.Up:
          nudgeDir &= TelvarenCardinalDirections.North | TelvarenCardinalDirections.Outward;
          break;
        case TelvarenKeys.Down:
          nudgeDir &= TelvarenCardinalDirections.South | TelvarenCardinalDirections.Inward;
          break;
        default:
          return false;
      }//end switch

      if (nudgeDir != TelvarenCardinalDirections.None)
      {
        // Shift nudges by 10 and a plain arrow by 1.
        handle.Nudge(shift ? TelvarenGraphicsView.GPixelsPerShiftNudge : TelvarenGraphicsView.GPixelsPerNudge, nudgeDir);
      }

      return true;
    }

    /// <summary>
    /// Discard change flags below some given threshold.
    /// </summary>
    /// <param name="changeMode">The change flags to be filtered.</param>
    /// <returns>The filtered change flags.</returns>
    private TelvarenGraphicChangeMode GetHandleType(TelvarenGraphicChangeMode changeMode)
    {
      // Location has the highest priority, e.g. Location with Rotation gives Location.
      if ((changeMode & TelvarenGraphicChangeMode.Location) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.Location;
      }

      // Any flag outside the listed set counts as Size, ahead of Rotation and the later checks.
      if ((changeMode & ~(TelvarenGraphicChangeMode.Location | TelvarenGraphicChangeMode.Rotation | TelvarenGraphicChangeMode.AngularBend | TelvarenGraphicChangeMode.Color | TelvarenGraphicChangeMode.Visible | TelvarenGraphicChangeMode.EditCollection | TelvarenGraphicChangeMode.RotateCenterX | TelvarenGraphicChangeMode.ArcStartAngle)) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.Size;
      }

      if ((changeMode & TelvarenGraphicChangeMode.Rotation) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.Rotation;
      }

      if ((changeMode & TelvarenGraphicChangeMode.AngularBend) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.AngularBend;
      }

      if ((changeMode & TelvarenGraphicChangeMode.EditCollection) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.EditCollection;
      }

      if ((changeMode & TelvarenGraphicChangeMode.RotateCenterX) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.RotateCenterX;
      }

      if ((changeMode & TelvarenGraphicChangeMode.ArcStartAngle) != TelvarenGraphicChangeMode.None)
      {
        return TelvarenGraphicChangeMode.ArcStartAngle;
      }

      // Color or Visible alone, or no flags, give None, which GetHandleIcon draws with the generic
      // glyph.
      return TelvarenGraphicChangeMode.None;
    }

    public ITelvarenImage GetHandleIcon(TelvarenGraphicChangeMode changeMode, TelvarenColor color)
    {
      // A fully transparent color yields no icon at all.
      if (color.A == 0)
      {
        return null;
      }

      var hd = new HandleDefinition(GetHandleType(changeMode), color);
      ITelvarenImage icon;

      // Icons are cached in a static dictionary keyed by filtered type and color, shared by every
      // instance and never cleared, so each pair is rendered only once per process.
      if (!__handleIcons.TryGetValue(hd, out icon))
      {
        TelvarenImage baseGlyph;

        switch (hd.HandleType)
        {
          case TelvarenGraphicChangeMode.Location:
            // Mobile UI types get the M glyph variants and others the T variants; RotateCenterX
            // and ArcStartAngle always use M glyphs.
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.MoveHandleM) : new TelvarenImage(Resources.MoveHandleT);
            break;
          case TelvarenGraphicChangeMode.Size:
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.SizeHandleM) : new TelvarenImage(Resources.SizeHandleT);
            break;
          case TelvarenGraphicChangeMode.Rotation:
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.RotateHandleM) : new TelvarenImage(Resources.RotateHandleT);
            break;
          case TelvarenGraphicChangeMode.AngularBend:
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.BendHandleM) : new TelvarenImage(Resources.BendHandleT);
            break;
          case TelvarenGraphicChangeMode.EditCollection:
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.EditCollectionHandleM) : new TelvarenImage(Resources.EditCollectionHandleT);
            break;
          case TelvarenGraphicChangeMode.RotateCenterX:
            baseGlyph = new TelvarenImage(Resources.MoveHandleM);
            break;
          case TelvarenGraphicChangeMode.ArcStartAngle:
            baseGlyph = new TelvarenImage(Resources.SizeHandleM);
            break;
          default:
            baseGlyph = (TelvarenApplication.Configuration.SystemUIType & TelvarenSystemUITypes.Mobile) != 0
              ? new TelvarenImage(Resources.GenericHandleM) : new TelvarenImage(Resources.GenericHandleT);
            break;
        }

        ITelvarenBrush myBrush = TelvarenBrush.Get(color);

        using (var coloredGlyph = new TelvarenImage(baseGlyph.BufferBounds.Size, 0))
        {
          using (ITelvarenSurface s = TelvarenDrawing.CreateSurface(coloredGlyph))
          {
            // First pass: fills with the handle color, then draws the glyph with White as its
            // transparent color, so the glyph's white areas show the fill color.
            s.FillRectangle(myBrush, baseGlyph.Bounds);
            s.DrawImageTransparent(baseGlyph, baseGlyph.Bounds, baseGlyph.Bounds, TelvarenColors.White);
          }

          // Second pass: fills with Magenta, or with DarkMagenta when the handle color is Magenta
          // itself, so the fill stays distinct from the handle color, then draws the colored glyph
          // over it.
          ITelvarenBrush blendMask = color != TelvarenColors.Magenta ? TelvarenBrushes.Magenta : TelvarenBrushes.DarkMagenta;
          icon = new TelvarenImage(baseGlyph.BufferBounds.Size, 0);

          using (ITelvarenSurface s = TelvarenDrawing.CreateSurface(icon))
          {
            s.FillRectangle(blendMask, icon.Bounds);
            s.DrawImageTransparent(coloredGlyph, coloredGlyph.Bounds, coloredGlyph.Bounds, TelvarenColors.Empty);
          }
        }

        // The base glyph and the intermediate image are disposed; the final icon stays alive in
        // the cache.
        baseGlyph.Dispose();

        __handleIcons.Add(hd, icon);
      }

      return icon;
    }

    protected override void OnFrameToClientTransformChanged()
    {
      if (this._selectedHandle != null)
      {
        // Keeps the selected handle's mapping in step with the view, as the SelectedHandle setter
        // does on assignment.
        this._selectedHandle.FrameToClientTransform = FrameToClientTransform;
      }

      base.OnFrameToClientTransformChanged();
    }

    /*************************************************************************
     * Helper Methods
     *************************************************************************/
    private void DimUnselectedGraphics()
    {
      // Does nothing until the cache is built, when there is a single graphic, or while editing is
      // off.
      if (_graphics == null || _initialPens == null || _graphics.Length == 1 || !(this.AllowEditing))
      {
        return;
      }
      BeginUpdate();
      try
      {
        for (int i = 0; i < _graphics.Length; i++)
        {
          // Graphics that are not TelvarenGraphicBase have no pen here and are left untouched.
          if (_graphics[i] as TelvarenGraphicBase == null)
          {
            continue;
          }

          TelvarenGraphicBase myGraphic = _graphics[i] as TelvarenGraphicBase;
          if (_selectedIndices.Contains(i))
          {
            // Selected graphics get their initial pen and label color back, so
            // deselect-then-select does not compound the dimming.
            myGraphic.Pen = _initialPens[i];
            myGraphic.LabelForeColor = _initialLabelFgs[i];
          }
          else if (_initialPens[i] != null)
          {
            TelvarenColor c = _initialPens[i].Color;
            // Unselected graphics always start from the recorded initial color, not their current
            // one, so repeated calls give the same dimmed result.
            myGraphic.Pen = TelvarenPen.Get(c.Darken(1).Merge(c, 2));
            myGraphic.LabelForeColor = c.Darken(1).Merge(c, 2);
          }
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    private void RestoreInitialPens()
    {
      // Unlike dimming, this runs for a single graphic too and is not bracketed by BeginUpdate and
      // EndUpdate.
      if (_graphics == null || _initialPens == null)
      {
        return;
      }
      for (int i = 0; i < _graphics.Length; i++)
      {
        TelvarenGraphicBase myGraphic = _graphics[i] as TelvarenGraphicBase;
        if (myGraphic != null)
        {
          myGraphic.Pen = _initialPens[i];
          myGraphic.LabelForeColor = _initialLabelFgs[i];
        }
      }
    }

    /// <summary>
    /// Set to DraggingHandle by BeginDrag and cleared by OnMouseUp; OnMouseMove only drags in that
    /// state.
    /// </summary>
    private enum EditState
    {
      None = 0,
      DraggingHandle
    }

    /// <summary>
    /// Key for the icon cache; the dictionary compares instances by their type and color values
    /// through default struct equality.
    /// </summary>
    private struct HandleDefinition
    {
      public readonly TelvarenGraphicChangeMode HandleType;
      public TelvarenColor Color;

      public HandleDefinition(TelvarenGraphicChangeMode handleType, TelvarenColor color)
      {
        this.HandleType = handleType;
        this.Color = color;
      }
    }

    /// <summary>
    /// Static, so icons rendered by one view are reused by all views.
    /// </summary>
    private static readonly Dictionary<HandleDefinition, ITelvarenImage> __handleIcons = new Dictionary<HandleDefinition, ITelvarenImage>();
    private static readonly TelvarenColor __unselectedHandleColor = new TelvarenColor(239, 16, 90);//pink
    private static readonly TelvarenColor __selectedHandleColor = new TelvarenColor(255, 182, 16);//orange

    /// <summary>
    /// Nudge steps passed to ITelvarenEditableGraphicHandle.Nudge; Shift selects the larger one.
    /// </summary>
    private const Int32 GPixelsPerNudge = 1;
    private const Int32 GPixelsPerShiftNudge = 10;

    /*************************************************************************
     * Instance Members
     *************************************************************************/
    private readonly List<Int32> _selectedIndices = new List<Int32>();
    private bool _allowEditing;
    private readonly bool _displayGraphicAdjuster;
    /// <summary>
    /// Null means not built yet; GetGraphics fills it and ClearGraphics resets it.
    /// </summary>
    private ITelvarenGraphic[] _graphics;
    /// <summary>
    /// Null means stale; rebuilt on demand by GetVisibleHandles.
    /// </summary>
    private ITelvarenEditableGraphicHandle[] _visibleHandles;
    /// <summary>
    /// Parallel to _graphics and _initialLabelFgs, and filled in the same GetGraphics pass.
    /// </summary>
    private ITelvarenPen[] _initialPens;
    private TelvarenColor[] _initialLabelFgs;
    /// <summary>
    /// Used only by FindGraphic for measuring, never shown on screen.
    /// </summary>
    private ITelvarenSurface _dummySurface;
    private ITelvarenImage _dummyImage;
    /// <summary>
    /// Can be a handle that is not in _visibleHandles, e.g. one set through the adjuster view.
    /// </summary>
    private ITelvarenEditableGraphicHandle _selectedHandle;
    private TelvarenVector2F _dragStart;
    private EditState _editState;
    private TelvarenGraphicAdjusterView _graphicAdjusterView;
    /// <summary>
    /// Written by SelectAdjusterViewCorner and read by UpdateSubViewBounds.
    /// </summary>
    private TelvarenCardinalDirections _adjusterViewCorner;
  }
}
