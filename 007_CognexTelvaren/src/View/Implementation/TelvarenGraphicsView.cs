using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	public class TelvarenGraphicsView : TelvarenAggregateView
	{

		public TelvarenGraphicsView(ITelvarenNamedItem name) : base(name)
		{
			this.BackBrush = null;
		}
		public TelvarenGraphicsView(ITelvarenNamedItem name, bool displayNudgeButtons) : this(name)
		{
			this._displayGraphicAdjuster = displayNudgeButtons;
		}

		public event EventHandler SelectedHandleChanged;
		private readonly List<int> _selectedIndices = new List<int>();
		
		#region Public properties
		/// <summary>
		/// Gets or sets the selected graphic handle.
		/// </summary>
		/// <value>The selected handle.</value>
		/// <remarks>
		/// The returned handle instance may not be valid when the underlying graphic's state has changed
		/// and the handle has not been updated. Following any operations involving graphic updates, the
		/// <see cref="TelvarenGraphicsView.SelectedHandle"/> property should be consulted to request the latest
		/// handle instance.
		/// </remarks>
		public ITelvarenEditableGraphicHandle SelectedHandle
		{
			get
			{
				return this._selectedHandle;
			}
			// Handles are given the view's current transform on selection because they map between
			// frame and client space. Assigning the same handle again fires no event and no
			// redraw.
			set
			{
				if (this._selectedHandle != value)
				{
					this._selectedHandle = value;

					if (this._selectedHandle != null)
					{
						this._selectedHandle.FrameToClientTransform = this.FrameToClientTransform;
					}

					if (SelectedHandleChanged != null)
					{
						SelectedHandleChanged(this, EventArgs.Empty);
					}

					this.OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Specifies whether to allow the user to interactive edit graphics.
		/// </summary>
		/// <value>True to allow user interactive editing, false to disallow.</value>
		/// <remarks>
		/// The default value for this property is <c>false</c>, and the view starts
		/// out as non-editable.
		/// </remarks>
		public bool AllowEditing
		{
			get { return this._allowEditing; }
			// Clears the handle cache, since which handles are visible depends on editing being
			// allowed.
			set
			{
				if (this._allowEditing != value)
				{
					this._allowEditing = value;
					this._visibleHandles = null;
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
		/// <summary>
		/// Gets the bounding box of any selected graphics.
		/// </summary>
		public TelvarenRectangleF SelectedBoundingBox
		{
			get
			{
				if (this.IsDisposed)
				{
					return TelvarenRectangleF.Empty;
				}

				ITelvarenGraphic[] graphics = this.GetSelectedGraphics();
				int count = graphics.Length;

				// With no selection this returns a default rectangle, not TelvarenRectangleF.Empty.
				// Bounds are taken without a surface.
				TelvarenRectangleF boundingBox = (count > 0)
					? graphics[0].GetBoundingBox(null)
					: new TelvarenRectangleF();

				for (int i = 1; i < count; ++i)
				{
					boundingBox = TelvarenRectangleF.Union(boundingBox, graphics[i].GetBoundingBox(null));
				}

				return boundingBox;
			}
		}
		/// <summary>
		/// Gets the bounding box of all graphics.
		/// </summary>
		public TelvarenRectangleF BoundingBox
		{
			get
			{
				if (this.IsDisposed || this._graphics == null)
				{
					return TelvarenRectangleF.Empty;
				}

				ITelvarenGraphic[] graphics = this._graphics;
				int count = graphics.Length;

				TelvarenRectangleF boundingBox = (count > 0)
					? graphics[0].GetBoundingBox(null)
					: new TelvarenRectangleF();

				for (int i = 1; i < count; ++i)
				{
					boundingBox = TelvarenRectangleF.Union(boundingBox, graphics[i].GetBoundingBox(null));
				}

				return boundingBox;
			}
		}
		/// <summary>
		/// Returns the graphic edit bounds
		/// </summary>
		public virtual TelvarenRectangleF EditBounds
		{
			// Prefers the first non-empty edit bounds found on the image's components, then the
			// image's valid bounds; the frame bounds are used when the base view is not an image
			// view or lookup throws.
			get
			{
				try
				{
					TelvarenImageView image = this.BaseView as TelvarenImageView;
					if (image != null)
					{
						if (image.Image != null)
						{
							foreach (ITelvarenComponent component in image.Image.Components)
							{
								TelvarenGraphicEditBounds editBounds = component as TelvarenGraphicEditBounds;
								if (editBounds != null)
								{
									if (!editBounds.EditBounds.IsEmpty)
									{
										return editBounds.EditBounds;
									}
								}
							}
						}

						// If we didnt find any 'Edit Bounds' in image's graphical annotations,
						// we use the ValidBounds of the cnximageconfiguration instead.
						return image.ImageConfigureService.NativeImageConfiguration.ValidBounds;
					}
				}
				catch (Exception e)
				{
					TelvarenTrace.TraceError("CnxgraphicsView.getEditBounds failed: " + e.Message);
				}

				// use FrameBounds as default value.
				return FrameBounds;
			}
		}
		/// <summary>
		/// Specifies the selected graphic index.
		/// </summary>
		/// <value>
		/// The indicies of the selected graphic within the list of graphics in the view
		/// or an empty array if no graphic is selected.
		/// </value>
		/// <remarks>
		/// The default value of this property is an empty array.
		/// </remarks>
		public int[] SelectedIndices
		{
			get
			{
				return this._selectedIndices.ToArray();
			}
			// Null clears the selection. Indices are not range-checked here; GetSelectedGraphics
			// logs and skips bad ones.
			set
			{
				this._selectedIndices.Clear();
				if (value != null)
				{
					this._selectedIndices.AddRange(value);
				}

				this._visibleHandles = null;
				this.DimUnselectedGraphics();
				this.OnInvalidated();
			}
		}
		#endregion

		/// <summary>
		/// Handlers are unhooked before the array is dropped so old graphics stop invalidating this
		/// view.
		/// </summary>
		public void ClearGraphics()
		{
			if (this._graphics != null)
			{
				foreach (ITelvarenGraphic graphic in this._graphics)
				{
					graphic.Invalidated -= this.Graphic_Invalidated;
				}

				this._graphics = null;
				this._initialPens = null;
				this._initialLabelFgs = null;
			}
		}

		public void Graphic_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
		{
			OnInvalidated();
		}
		/// <summary>
		/// Lazily turns Content into an array and caches it until ClearGraphics. Accepts an array
		/// (used as is), a list (copied), a single graphic, a component's children, or any
		/// enumerable filtered to graphics; anything else gives an empty array.
		/// </summary>
		public ITelvarenGraphic[] GetGraphics()
		{
			if (this._graphics == null)
			{
				if (this.Content is ITelvarenGraphic[])
				{
					this._graphics = (ITelvarenGraphic[])this.Content;
				}
				else if (this.Content is List<ITelvarenGraphic>)
				{
					this._graphics = ((List<ITelvarenGraphic>)this.Content).ToArray();
				}
				else if (this.Content is ITelvarenGraphic)
				{
					this._graphics = new ITelvarenGraphic[] { (ITelvarenGraphic)this.Content };
				}
				else if (this.Content is ITelvarenComponent)
				{
					this._graphics = this.FindGraphics(((ITelvarenComponent)this.Content).Components);
				}
				else if (this.Content is IEnumerable)
				{
					this._graphics = this.FindGraphics((IEnumerable)this.Content);
				}
				else
				{
					// Still no graphics? OK, whatever... nothing left to try
					this._graphics = new ITelvarenGraphic[0];
				}

				// Original pens and label colours are saved at the same index as each graphic so
				// dimming can later be undone. Graphics not derived from TelvarenGraphicBase are
				// saved as red.
				this._initialPens = new ITelvarenPen[this._graphics.Length];
				this._initialLabelFgs = new TelvarenColor[this._graphics.Length];
				for (int i = 0; i < this._graphics.Length; i++)
				{
					ITelvarenGraphic graphic = this._graphics[i];
					graphic.Invalidated += new TelvarenInvalidatedEventHandler(Graphic_Invalidated);
					this._initialPens[i] = graphic is TelvarenGraphicBase ? ((TelvarenGraphicBase)graphic).Pen : TelvarenPens.Red;
					this._initialLabelFgs[i] = graphic is TelvarenGraphicBase ? ((TelvarenGraphicBase)graphic).LabelForeColor : TelvarenColors.Red;
				}

				// Dimming needs the saved originals filled in just above, so it must come after
				// them.
				this.DimUnselectedGraphics();
			}

			return this._graphics;
		}
		public ITelvarenGraphic[] FindGraphics(IEnumerable source)
		{
			List<ITelvarenGraphic> graphics = new List<ITelvarenGraphic>();
			foreach (object candidate in source)
			{
				if (candidate is ITelvarenGraphic)
				{
					graphics.Add((ITelvarenGraphic)candidate);
				}
			}

			return graphics.ToArray();
		}
		/// <summary>
		/// Selected indices beyond the current graphics are logged and skipped rather than thrown,
		/// so the result may be shorter than SelectedIndices.
		/// </summary>
		public ITelvarenGraphic[] GetSelectedGraphics()
		{
			if (this.IsDisposed)
			{
				return new ITelvarenGraphic[0];
			}

			List<ITelvarenGraphic> selectedGraphics = new List<ITelvarenGraphic>();
			ITelvarenGraphic[] graphics = this.GetGraphics();

			// loop through the selected indices and add them to the list

			for (int i = 0; i < this._selectedIndices.Count; i++)
			{
				try
				{
					selectedGraphics.Add(graphics[this._selectedIndices[i]]);
				}
				catch (Exception e)
				{
					// an error was hit when getting the graphics. Let's log the error and move on
					TelvarenApplication.LogCriticalException("GetSelectedGraphics", e);
				}
			}
			return selectedGraphics.ToArray();
		}
		/// <summary>
		/// Cached until the selection, editing mode or content changes. Handles with invalid
		/// locations are left out, so keyboard cycling and hit-testing skip them.
		/// </summary>
		public ITelvarenEditableGraphicHandle[] GetVisibleHandles()
		{
			// _visibleHandles is reset to nulll any time SelectedIndices is changed or
			// Content is changed.
			if (this._visibleHandles == null)
			{
				List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();

				ITelvarenGraphic[] graphics = this.GetGraphics();
				for (int i = 0; i < graphics.Length; i++)
				{
					if (this._selectedIndices.Contains(i))
					{
						ITelvarenEditableGraphicHandle[] graphicHandles = graphics[i].GetHandles();
						foreach (ITelvarenEditableGraphicHandle handle in graphicHandles)
						{
							if (!handle.Location.IsInvalid)
							{
								handles.Add(handle);
							}
						}
					}
				}

				this._visibleHandles = handles.ToArray();
			}

			return this._visibleHandles;
		}
		/// <summary>
		/// Needs _graphics already loaded, as it is only set by GetGraphics, usually during
		/// drawing. With no selection it selects graphic 0 first. It then moves to the next visible
		/// handle, wrapping around; if the current handle is not visible, the first one is chosen.
		/// </summary>
		public void SelectNextVisibleHandle()
		{
			// Make sure the view can be edited and there are graphics in it.

			if (Visible && Enabled && this.AllowEditing && this._graphics != null && this._graphics.Length > 0)
			{
				// Save the old selectedHandle to compare it after the selection
				// has been moved.

				ITelvarenEditableGraphicHandle saveSelectedHandle = this._selectedHandle;

				try
				{
					// If the selectedIndices are empty, select the first graphic by default.

					if (this._selectedIndices.Count == 0)
					{
						SelectedIndices = new int[] { 0 };
					}

					// Find the visible handles and then try to move to the next one.
					// Usually it's not null, but if it does get to the
					// catch block, later it'll select the first handle.

					GetVisibleHandles();
					// When the selected graphics have no visible handles, indexing into the empty
					// array throws, and the catch ends by clearing the handle.
					int handleCount = this._visibleHandles.Length;
					int i;
					for (i = 0; i < handleCount; ++i)
					{
						if (this._visibleHandles[i] == this._selectedHandle)
						{
							break;
						}
					}

					SelectedHandle = 
						(i < handleCount)
						? this._visibleHandles[(i + 1) % handleCount]
						: this._visibleHandles[0];
				}
				catch
				{
					// Something bad happened. Let's just fallback to the just-select-anything policy.
					try
					{
						SelectedHandle = this._visibleHandles[0];
					}

					catch
					{
						// We're screwed, just deselect handles.
						SelectedHandle = null;
					}
				}

				// If the selected handle did not change, still trigger SelectedHandleChanged event.

				if (this._selectedHandle == saveSelectedHandle && this.SelectedHandleChanged != null)
				{
					this.SelectedHandleChanged(this, EventArgs.Empty);
				}
			}
		}
		public void SelectPreviousVisibleHandle()
		{
			// Make sure the control can be edited and there are graphics in it.

			if (Visible && Enabled && this.AllowEditing && this._graphics != null && this._graphics.Length > 0)
			{
				// Save the old selectedHandle to compare it after the selection
				// has been moved.

				ITelvarenEditableGraphicHandle saveSelectedHandle = this._selectedHandle;

				try
				{
					// If the selectedIndices are empty, select the first graphic by default.

					if (this._selectedIndices.Count == 0)
					{
						SelectedIndices = new int[] {0};
					}

					// Find the visible handles and then try to move to the previous one.
					// Usually it's not null, but if it does get to the
					// catch block, later it'll select the first handle.

					GetVisibleHandles();
					int handleCount = this._visibleHandles.Length;
					int i;
					for (i = 0; i < handleCount; ++i)
					{
						if (this._visibleHandles[i] == this._selectedHandle)
						{
							break;
						}
					}

					SelectedHandle = 
						(i < handleCount)
						? this._visibleHandles[(i + handleCount - 1) % handleCount]
						: this._visibleHandles[0];
				}
				catch
				{
					// Something bad happened. Let's just fallback to the just-select-anything policy.
					try
					{
						SelectedHandle = this._visibleHandles[0];
					}

					catch
					{
						// We're screwed, just deselect handles.
						SelectedHandle = null;
					}
				}

				// If the selected handle did not change, still trigger SelectedHandleChanged event.

				if (this._selectedHandle == saveSelectedHandle && this.SelectedHandleChanged != null)
				{
					this.SelectedHandleChanged(this, EventArgs.Empty);
				}
			}
		}

		#region Protected stuff
		protected override void OnContentChanged()
		{
			this.ClearGraphics();
			this._visibleHandles = null;
			this._selectedIndices.Clear();
			this.SelectedHandle = null;
		}
		/// <summary>
		/// OnContentChanged is reused to unhook graphic events before the measurement surface and
		/// image are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.OnContentChanged();

				if (this._dummySurface != null)
				{
					this._dummySurface.Dispose();
					this._dummySurface = null;
				}

				if (this._dummyImage != null)
				{
					this._dummyImage.Dispose();
					this._dummyImage = null;
				}
			}

			base.Dispose(disposing);
		}
		/// <summary>
		/// Draw order matters for layering: unselected image graphics first, then other unselected
		/// graphics, then selected graphics with their handles above them, and the adjuster panel
		/// last. The surface transform and content scale are swapped in and restored at the end so
		/// the base view's drawing is not affected.
		/// </summary>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// Hook into the draw loop between the graphics and the image:

			bool isTracing = TelvarenTrace.Switch.TraceVerbose;
			if (isTracing)
			{
				TelvarenTrace.TraceWithTimestamp(">TelvarenGraphicsView.InternalDraw");
			}

			using (TelvarenPerformanceCounters.GraphicsView.Timing())
			{
				ITelvarenGraphic[] graphics = this.GetGraphics();

				ITelvarenTransform2DLinear savedTransform = surface.FrameToClientTransform;
				surface.FrameToClientTransform = this.FrameToClientTransform;

				// When the surface supports content scaling preserve the zoom percent multiplier.
				float savedScale = surface.ContentScale;
				if (this.BaseView is TelvarenImageView)
				{
					try
					{
						surface.ContentScale = ((TelvarenImageView)this.BaseView).GetContentScale();
					}
					catch
					{
						// Zero number error solution for the last zoom percentage and Image Frame Size
						surface.ContentScale = 1.0f;
					}
				}

				// Draw the unselected graphics:
				// Drawing TelvarenGraphicImage first.
				for (int i = 0; i < graphics.Length; i++)
				{
					if (this._selectedIndices.IndexOf(i) < 0 && graphics[i] is TelvarenGraphicImage)
					{
						graphics[i].Draw(surface);
					}
				}

				// Drawing left graphics exclude selected graphic handles.
				for (int i = 0; i < graphics.Length; i++)
				{
					if (this._selectedIndices.IndexOf(i) < 0 && !(graphics[i] is TelvarenGraphicImage))
					{
						// Axis graphics are drawn one way when unselected and another when
						// selected, so the flag is reset on every pass.
						if (graphics[i] is TelvarenGraphicAxis)
						{
							((TelvarenGraphicAxis)graphics[i]).AxisPointToQuater = false;
						}
 
						graphics[i].Draw(surface);
					}
				}

				// Draw the selected graphics and their handles:
				if (this._selectedIndices.Count > 0)
				{
					for (int i = 0; i < graphics.Length; i++)
					{
						if (this._selectedIndices.IndexOf(i) >= 0)
						{
							if (graphics[i] is TelvarenGraphicAxis)
							{
								((TelvarenGraphicAxis)graphics[i]).AxisPointToQuater = true;
							}

							graphics[i].Draw(surface);

							ITelvarenEditableGraphicHandle[] handles = graphics[i].GetHandles();
							ITelvarenEditableGraphicHandle selectedHandle = null;

							foreach (ITelvarenEditableGraphicHandle handle in handles)
							{
								if (handle != null)
								{
									TelvarenVector2F handleLocation = handle.Location;
									if(!handleLocation.IsInvalid)
									{
										// With no handle selected, the first valid handle met
										// while drawing becomes selected, so a selected graphic
										// always shows one highlighted handle. This changes
										// selection state and the adjuster from inside the draw
										// pass.
										if(this._selectedHandle == null)
										{
											SelectedHandle = handle;
											OnSelectionChanged(((ITelvarenTransform2D)FrameToClientTransform).MapPoint(handle.Location).Round());
										}

										if (handle == this._selectedHandle)
										{
											selectedHandle = handle;
										}
										else
										{
											DrawHandle(surface, handle);
										}
									}
								}
							}

							// The selected handle is drawn after its siblings so its icon sits on
							// top where handles overlap.
							if (selectedHandle != null)
							{
								DrawHandle(surface, selectedHandle);
							}
						}
					}
				}

				#region Graphic Adjuster
				if (this._graphicAdjusterView != null)
				{
					TelvarenRectangleF savedClipBounds = surface.ClipBounds;
					TelvarenRectangleF adjustedClipBounds = TelvarenRectangleF.Intersect(savedClipBounds, this._graphicAdjusterView.ClientBounds);
					if (!adjustedClipBounds.IsZeroSize)
					{
						surface.ClipBounds = adjustedClipBounds;
						this._graphicAdjusterView.Draw(surface);
						surface.ClipBounds = savedClipBounds;
					}
				}
				#endregion

				// Restore the surface's FrameToClientTransform and ContentScale properties:

				surface.FrameToClientTransform = savedTransform;
				surface.ContentScale = savedScale;
			} // using TelvarenPerformanceCounters.GraphicsView.Timing()

			if (isTracing)
			{
				TelvarenTrace.TraceWithTimestamp("<TelvarenGraphicsView.InternalDraw");
			}
		}
		private void DrawHandle(ITelvarenSurface surface, ITelvarenEditableGraphicHandle handle)
		{
			ITelvarenImage handleIcon = GetHandleIcon(handle.ChangeMode,
				handle == this._selectedHandle
				 ? __selectedHandleColor
				 : __unselectedHandleColor);
			TelvarenRectangleF visibleRectangle = handleIcon.Bounds;

			// Handle locations are in frame coordinates; the icon is centred on the rounded client
			// point, so a 25x25 icon at (100,100) has its top-left at (87.5,87.5).
			TelvarenVector2 clientLocation = ((ITelvarenTransform2D)FrameToClientTransform).MapPoint(handle.Location).Round();

			//calculate the top-left point of handle's rectangle
			visibleRectangle.Location = clientLocation - (visibleRectangle.Size * 0.5f);

			surface.DrawImageTransparent(handleIcon, visibleRectangle, handleIcon.Bounds, TelvarenColors.Empty);
		}

		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			// Check base class event handling first
			if (base.OnMouseDown(location, buttons, clicks, modifiers))
				return true;

			if (!this._allowEditing || buttons != TelvarenMouseButtons.Left)
			{
				return false;
			}

			// First, see if we're clicking on a handle. If we are, then we're handling an edit
			// operation:

			ITelvarenEditableGraphicHandle saveSelectedHandle = this._selectedHandle;
			// Selecting a handle by click fires SelectedHandleChanged even if the same handle was
			// clicked again, so listeners see every click; the setter only fires on a real change.
			this.SelectedHandle = FindHandle(this.GetVisibleHandles(), location, TelvarenGraphicsView.GraphicHandleSize);
			if (this._selectedHandle == saveSelectedHandle && this.SelectedHandleChanged != null)
			{
				this.SelectedHandleChanged(this, EventArgs.Empty);
			}

			if (this._selectedHandle != null)
			{
				BeginDrag(location);
				OnSelectionChanged(location);
				return true;
			}

			// We're not clicking on a handle. See if we're clicking on a graphic:

			int graphicIndex = FindGraphic(location, 10f);

			// Figure out what operation (if any) should be applied:

			bool selectionChanged = false;

			// Combined modifiers such as Shift+Control match no case, leaving the selection
			// unchanged; the handle is still cleared and the adjuster updated below.
			switch (modifiers)
			{
				case TelvarenModifierKeys.None:
					// Select the graphic under the cursor (or clear the selection)
					this._selectedIndices.Clear();

					if (graphicIndex >= 0)
					{
						this._selectedIndices.Add(graphicIndex);
					}

					selectionChanged = true;
					break;

				case TelvarenModifierKeys.Shift:
					// Add graphic under cursor to selection:
					if (graphicIndex >= 0 && !this._selectedIndices.Contains(graphicIndex))
					{
						this._selectedIndices.Add(graphicIndex);
						selectionChanged = true;
					}
					break;

				case TelvarenModifierKeys.Control:
					// Toggle graphic under cursor:
					if (graphicIndex >= 0)
					{
						if (this._selectedIndices.Contains(graphicIndex))
						{
							this._selectedIndices.Remove(graphicIndex);
						}
						else
						{

							this._selectedIndices.Add(graphicIndex);
						}

						selectionChanged = true;
					}
					break;
			}

			// Handle cache is dropped after every unhandled click, because the modifier switch may
			// have changed the selected indices directly without going through the SelectedIndices
			// setter.
			this._visibleHandles = null;
			if (selectionChanged)
			{
				// Select the first handle by default:
				this.SelectedHandle = null;
				// After a selection change the first handle of the clicked graphic is taken and a
				// drag begun at once, so a click on a graphic body can move it straight away. With
				// Control this also happens when the click removed the graphic from the selection.
				if (graphicIndex >= 0)
				{
					ITelvarenGraphic selectedGraphic = this.GetGraphics()[graphicIndex];
					ITelvarenEditableGraphicHandle[] handles = selectedGraphic.GetHandles();
					if (handles.Length > 0)
					{
						this.SelectedHandle = handles[0];
						BeginDrag(location);
					}
				}
			}

			this.DimUnselectedGraphics();
			this.OnSelectionChanged(location);

			// Handled
			return true;
		}

		/// <summary>
		/// Requires _selectedHandle to be non-null; both callers check this first. The click point
		/// is mapped to frame coordinates because handles work in frame space.
		/// </summary>
		private void BeginDrag(TelvarenVector2F location)
		{
			this._dragStart = location;
			this._editState = EditState.DraggingHandle;
			this.MouseCaptured = true;
			this._selectedHandle.BeginDrag(((ITelvarenTransform2D)ClientToFrameTransform).MapPoint(this._dragStart));
		}
		/// <summary>
		/// The adjuster panel is removed when no handle or no graphic is selected, and otherwise
		/// shows the first selected graphic. BeginUpdate/EndUpdate group the view add/remove and
		/// invalidation into one refresh.
		/// </summary>
		private void OnSelectionChanged(TelvarenVector2F location)
		{
			BeginUpdate();
			try
			{
				ITelvarenGraphic[] selectedGraphics = GetSelectedGraphics();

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
					SelectAdjusterViewCorner(location);
					if (_graphicAdjusterView == null && this._displayGraphicAdjuster)
					{
						_graphicAdjusterView = new TelvarenGraphicAdjusterView();
						_graphicAdjusterView.SelectedHandleChanged +=
							new EventHandler(GraphicAdjusterView_SelectedHandleChanged);
						AddView(_graphicAdjusterView);
					}

					// In any case we always want to update the content in case the selected graphic has changed
					// or the content has changed from the graphic
					if (_graphicAdjusterView != null)
					{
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

		/// <summary>
		/// Puts the adjuster in the corner diagonally opposite the click so it does not cover the
		/// point being edited: a click in the lower right puts it north-west. Y grows downward
		/// here, since "greater than centre" maps to the north corners.
		/// </summary>
		private void SelectAdjusterViewCorner(TelvarenVector2F location)
		{
			if (location.X > this.ClientBounds.Center.X)
			{
				if (location.Y > this.ClientBounds.Center.Y)
				{
					this._adjusterViewCorner = TelvarenCardinalDirections.NorthWest;
				}
				else
				{
					this._adjusterViewCorner = TelvarenCardinalDirections.SouthWest;
				}
			}
			else
			{
				if (location.Y > this.ClientBounds.Center.Y)
				{
					this._adjusterViewCorner = TelvarenCardinalDirections.NorthEast;
				}
				else
				{
					this._adjusterViewCorner = TelvarenCardinalDirections.SouthEast;
				}
			}

			if (this._graphicAdjusterView != null)
				this.UpdateSubViewBounds(_graphicAdjusterView);
		}

		private void GraphicAdjusterView_SelectedHandleChanged(object sender, EventArgs e)
		{
			this.SelectedHandle = _graphicAdjusterView.SelectedHandle;
			this.OnInvalidated();
		}

		/// <summary>
		/// The adjuster is a fixed 150 x 200 panel pinned to the chosen corner. For a 640 x 480
		/// client starting at 0,0, NorthEast puts its top-left at (LastX - 150, 0).
		/// </summary>
		protected override void UpdateSubViewBounds(ITelvarenView view)
		{
			if (view == this._graphicAdjusterView)
			{
				// The default size for a graphic adjuster view is 150 x 200.

				TelvarenVector2F adjusterViewSize = new TelvarenVector2F(150f, 200f);
				TelvarenVector2F adjusterViewLocation;
				switch (this._adjusterViewCorner)
				{
					case TelvarenCardinalDirections.NorthEast:
						adjusterViewLocation = new TelvarenVector2F(ClientBounds.LastX - adjusterViewSize.X, ClientBounds.Y);
						break;
					case TelvarenCardinalDirections.SouthEast:
						adjusterViewLocation = this.ClientBounds.LastLocation - adjusterViewSize;
						break;
					case TelvarenCardinalDirections.SouthWest:
						adjusterViewLocation = new TelvarenVector2F(this.ClientBounds.X, ClientBounds.LastY - adjusterViewSize.Y);
						break;
					default:
						adjusterViewLocation = this.ClientBounds.Location;	// NorthWest
						break;
				}
				view.ClientBounds = new TelvarenRectangleF(adjusterViewLocation, adjusterViewSize);
			}
		}

		/// <summary>
		/// Returns the index of the graphic the location most likely refers to, or -1. Graphics
		/// whose bounding box contains the point beat any that are only near by centre; among
		/// containing ones the smallest absolute distance to the outline wins. Otherwise the
		/// nearest centre within maxDistance wins.
		/// </summary>
		private int FindGraphic(TelvarenVector2F location, float maxDistance)
		{
			// Create a dummy surface for measurement:
			if (this._dummySurface == null)
			{
				this._dummyImage = new TelvarenImage(new TelvarenVector2(4, 1), TelvarenPixelFormat.Grey8);
				this._dummySurface = TelvarenDrawing.CreateSurface(this._dummyImage);
			}

			// logic to find which graphic is closer to the mouse point

			this._dummySurface.FrameToClientTransform = this.FrameToClientTransform;

			int graphicIndex = -1;
			float shortestDistance = float.MaxValue;
			bool boundingBoxContainsLocation = false;

			ITelvarenGraphic[] graphics = this.GetGraphics();
			for (int i = 0; i < graphics.Length; ++i)
			{
				//  Ignore non-editable graphics:
				if (graphics[i] is ITelvarenEditableGraphic &&
					((ITelvarenEditableGraphic)graphics[i]).EditFlags == 0)
				{
					continue;
				}

				TelvarenRectangleF bounds = graphics[i].GetBoundingBox(this._dummySurface);

				// First, measure the distance to the center of the graphic:
				float centerDistance = TelvarenMath.PointToPointDist(bounds.Center, location);

				// Second, measure the distance to the graphic itself:
				float distance = (float)Math.Abs(graphics[i].GetDistance(this._dummySurface, location));
				bool closeEnoughToCenterLocation = centerDistance <= maxDistance;

				// Handle case where graphic is zero sized but has a centerLocation
				// if the passed location is close enough to the centerLocation, then it is a hit
				bool selected = (bounds.Size.IsEmpty && closeEnoughToCenterLocation) || bounds.Contains(location);

				// Now determine if this is the graphic most likely intended to be selected by the user

				if (selected)
				{
					// if we selected an inside graphic that is closer, let's select it
					if (!boundingBoxContainsLocation || distance < shortestDistance)
					{
						graphicIndex = i;
						shortestDistance = distance;
						boundingBoxContainsLocation = true;
					}
				}
				else
				{
					// If we didn't select a graphic inside the bounding box of one, then return the closest center handle.
					// We did ask for a close enough center handle with the call to closeEnoughToCenterLocation above; proceed.
					if (!boundingBoxContainsLocation && centerDistance < shortestDistance)
					{
						if (closeEnoughToCenterLocation)
						{
							graphicIndex = i;
							shortestDistance = centerDistance;
						}
					}
				}
			}

			// This algorithm, however, doesn't account for user edits - for that we have to test
			// against handles.
			return graphicIndex;
		}

		/// <summary>
		/// maxDistance is the exclusive radius in client pixels; a handle exactly maxDistance away
		/// is not found. On ties the earlier handle in the array is kept.
		/// </summary>
		private ITelvarenEditableGraphicHandle FindHandle(ITelvarenEditableGraphicHandle[] handles, TelvarenVector2F clientLocation, float maxDistance)
		{
			ITelvarenEditableGraphicHandle foundHandle = null;
			float shortestEuclidianDistance = maxDistance;

			for (int i = 0; i < handles.Length; ++i)
			{
				float euclidianDistance = TelvarenMath.PointToPointDist(clientLocation, ((ITelvarenTransform2D)FrameToClientTransform).MapPoint(handles[i].Location));
				if (euclidianDistance < shortestEuclidianDistance)
				{
					shortestEuclidianDistance = euclidianDistance;
					foundHandle = handles[i];
				}
			}

			return foundHandle;
		}

		public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			if (this._editState == EditState.DraggingHandle)
			{
				if (this._selectedHandle != null)
				{
					this._selectedHandle.DragTo(((ITelvarenTransform2D)ClientToFrameTransform).MapPoint(location));
				}

				// Handled
				return true;
			}
			return base.OnMouseMove(location, buttons, modifiers);
		}
		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			// A drag only starts from BeginDrag, which needs a selected handle, but new content
			// clears the handle, possibly during a drag.
			if (this._editState == EditState.DraggingHandle)
			{
				// Terminate dragging state:
				this._editState = EditState.None;
				this.MouseCaptured = false;
				if (this._selectedHandle != null)
				{
					this._selectedHandle.EndDrag();
				}

				this.OnInvalidated();

				return true;
			}
			else
			{
				// Check base class event handling first
				return base.OnMouseUp(location, buttons, modifiers);
			}
		}

		public override bool OnKeystroke(TelvarenKeystroke keystroke)
		{
			if (!Visible || !Enabled || !AllowEditing || this._graphics == null || this._graphics.Length <= 0)
			{
				return false;
			}

			// Control plus Left/Right cycles through handles; Control plus Up/Down is consumed
			// with no action so it does not fall through to nudging. Shift only chooses the
			// 10-pixel step over the 1-pixel step.
			bool isNudgeKey = (keystroke.Modifier & TelvarenModifierKeys.Control) != 0;
			bool isRapidNudgeKey = (keystroke.Modifier & TelvarenModifierKeys.Shift) != 0;
			if (isNudgeKey)
			{
				switch (keystroke.TelvarenKey)
				{
					case TelvarenKeys.Up:
						break;

					case TelvarenKeys.Down:
						break;

					case TelvarenKeys.Left:
						SelectPreviousVisibleHandle();
						break;

					case TelvarenKeys.Right:
						SelectNextVisibleHandle();
						break;

					default:
						// Not handling this key
						return false;
				}
			}
			else
			{
				ITelvarenEditableGraphicHandle selectedHandle = this.SelectedHandle;
				// Without a selected handle the direction is 0, so arrow keys are still reported
				// as handled but nudge nothing.
				TelvarenCardinalDirections direction = selectedHandle != null ? selectedHandle.NudgeDirections : 0;

				switch (keystroke.TelvarenKey)
				{
					case TelvarenKeys.Left:
						// The arrow key is masked against the handle's allowed directions, so a
						// handle that cannot move west ignores Left instead of moving another way.
						direction = direction & (TelvarenCardinalDirections.West | TelvarenCardinalDirections.Left);
						break;

					case TelvarenKeys.Right:
						direction = direction & (TelvarenCardinalDirections.East | TelvarenCardinalDirections.Right);
						break;

					case TelvarenKeys.Up:
						direction = direction & (TelvarenCardinalDirections.North | TelvarenCardinalDirections.Up);
						break;

					case TelvarenKeys.Down:
						direction = direction & (TelvarenCardinalDirections.South | TelvarenCardinalDirections.Down);
						break;

					default:
						// Not handling this key
						return false;
				}

				if(direction != 0)
				{
					selectedHandle.Nudge(isRapidNudgeKey ? TelvarenGraphicsView.NudgePixelCountRapid : TelvarenGraphicsView.NudgePixelCount, direction);
				}
			}

			// Handled
			return true;
		}

		/// <summary>
		/// Collapses a flag combination to one icon category by priority: Drag wins over any
		/// extend/scale flag, which wins over Rotate, then Bend, CollectionModify, Move, Resize. A
		/// handle with both Drag and Rotate gets the Drag icon.
		/// </summary>
		private TelvarenGraphicChangeMode GetHandleType(TelvarenGraphicChangeMode changeMode)
		{
			if((changeMode & TelvarenGraphicChangeMode.Drag) != 0)
			{
				return TelvarenGraphicChangeMode.Drag;
			}
			else if ((changeMode & (TelvarenGraphicChangeMode.LinearExtend | TelvarenGraphicChangeMode.ExtendWidth
				| TelvarenGraphicChangeMode.ExtendHeight | TelvarenGraphicChangeMode.Scale | TelvarenGraphicChangeMode.ScaleX
				| TelvarenGraphicChangeMode.ScaleY | TelvarenGraphicChangeMode.Radius | TelvarenGraphicChangeMode.Extend)) != 0)
			{
				return TelvarenGraphicChangeMode.LinearExtend;
			}
			else if ((changeMode & TelvarenGraphicChangeMode.Rotate) != 0)
			{
				return TelvarenGraphicChangeMode.Rotate;
			}
			else if ((changeMode & TelvarenGraphicChangeMode.Bend) != 0)
			{
				return TelvarenGraphicChangeMode.Bend;
			}
			else if ((changeMode & TelvarenGraphicChangeMode.CollectionModify) != 0)
			{
				return TelvarenGraphicChangeMode.CollectionModify;
			}
			else if ((changeMode & TelvarenGraphicChangeMode.Move) != 0)
			{
				return TelvarenGraphicChangeMode.Move;
			}
			else if ((changeMode & TelvarenGraphicChangeMode.Resize) != 0)
			{
				return TelvarenGraphicChangeMode.Resize;
			}
			else
			{
				return TelvarenGraphicChangeMode.None;
			}
		}

		/// <summary>
		/// Returns null when the colour is fully transparent (alpha 0); DrawHandle reads Bounds
		/// from the result, so callers must not pass such a colour. Icons are cached per (handle
		/// type, colour) pair in a static dictionary shared by all views, so each combination is
		/// built once per process.
		/// </summary>
		public ITelvarenImage GetHandleIcon(TelvarenGraphicChangeMode changeMode, TelvarenColor color)
		{
			if (color.A == 0)
				return null;

			HandleDefinition hd = new HandleDefinition(GetHandleType(changeMode), color);
			ITelvarenImage handleIcon;
			if (!__handleIcons.TryGetValue(hd, out handleIcon))
			{

				TelvarenImage bwImage;

				switch (hd.HandleType)
				{
					case TelvarenGraphicChangeMode.Drag:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.MoveHandleM);
						else
							bwImage = new TelvarenImage(Resources.MoveHandleT);
						break;
					case TelvarenGraphicChangeMode.LinearExtend:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.SizeHandleM);
						else
							bwImage = new TelvarenImage(Resources.SizeHandleT);
						break;
					case TelvarenGraphicChangeMode.Rotate:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.RotateHandleM);
						else
							bwImage = new TelvarenImage(Resources.RotateHandleT);
						break;
					case TelvarenGraphicChangeMode.Bend:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.BendHandleM);
						else
							bwImage = new TelvarenImage(Resources.BendHandleT);
						break;
					case TelvarenGraphicChangeMode.CollectionModify:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.EditCollectionHandleM);
						else
							bwImage = new TelvarenImage(Resources.EditCollectionHandleT);
						break;
					case TelvarenGraphicChangeMode.Move:
						bwImage = new TelvarenImage(Resources.MoveHandleM);
						break;
					case TelvarenGraphicChangeMode.Resize:
						bwImage = new TelvarenImage(Resources.SizeHandleM);
						break;
					default:
						if ((TelvarenApplication.Configuration.SystemUIType & UIType.Mouse) != 0)
							bwImage = new TelvarenImage(Resources.GenericHandleM);
						else
							bwImage = new TelvarenImage(Resources.GenericHandleT);
						break;
				}

				ITelvarenBrush handleBrush = TelvarenBrush.Get(color);

				// The mask background must differ from the handle colour, otherwise the handle
				// would vanish into the transparent key; Magenta is used unless the handle itself
				// is Magenta, then DarkMagenta.
				ITelvarenBrush maskBrush = color != TelvarenColors.Magenta
					? TelvarenBrushes.Magenta
					: TelvarenBrushes.DarkMagenta;

				using (TelvarenImage colorImage = new TelvarenImage(bwImage.BufferBounds.Size, TelvarenPixelFormat.Unknown))
				{
					using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(colorImage))
					{
						// Fill the whole icon with the handle colour first, then stamp the
						// black-on-white shape over it with white as the transparent key, so only
						// the black shape ends up on the handle colour.
						surface.FillRectangle(handleBrush, bwImage.Bounds);

						// draw the image transparently
						// the bwImage contains black on white
						// with white as the transparent color, only the black shape
						// is rendered on the "handle" color

						surface.DrawImageTransparent(bwImage, bwImage.Bounds, bwImage.Bounds, TelvarenColors.White);
					}

					// Not disposed here because it becomes the cached icon returned to callers;
					// colorImage is only an intermediate and is disposed by the enclosing using.
					TelvarenImage maskedColorImage = new TelvarenImage(bwImage.BufferBounds.Size, TelvarenPixelFormat.Unknown);

					using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(maskedColorImage))
					{
						// make the surface use the masked brush
						surface.FillRectangle(maskBrush, maskedColorImage.Bounds);

						// Now draw the colored handle on top:
						surface.DrawImageTransparent(colorImage, colorImage.Bounds, colorImage.Bounds, TelvarenColors.Empty);
					}

					// cache the image so it can be reused when needed.
					__handleIcons.Add(hd, maskedColorImage);
					handleIcon = maskedColorImage;
				}

				bwImage.Dispose();
			}
			return handleIcon;
		}

		/// <summary>
		/// Called when the view's frame to client transform changes.
		/// </summary>
		protected override void OnFrameToClientTransformChanged()
		{
			if (this._selectedHandle != null)
			{
				this._selectedHandle.FrameToClientTransform = this.FrameToClientTransform;
			}

			base.OnFrameToClientTransformChanged();
		}

		/// <summary>
		/// Does nothing with a single graphic or when editing is off, so there is always something
		/// to compare against. Selected graphics get their saved pen and label colour back; the
		/// others get a darkened mix of the saved pen colour.
		/// </summary>
		private void DimUnselectedGraphics()
		{
			if (this._graphics == null || this._initialPens == null || this._graphics.Length == 1 || !AllowEditing)
			{
				return;
			}

			this.BeginUpdate();
			try
			{
				for (int i = 0; i < this._graphics.Length; i++)
				{
					TelvarenGraphicBase graphic = this._graphics[i] as TelvarenGraphicBase;
					if (graphic != null)
					{
						if (this._selectedIndices.Contains(i))
						{
							graphic.Pen = this._initialPens[i];
							graphic.LabelForeColor = this._initialLabelFgs[i];
						}
						else if (this._initialPens[i] != null)
						{
							TelvarenColor initialPenColor = this._initialPens[i].Color;
							graphic.Pen = TelvarenPen.Get(
								initialPenColor
									.Darken(1)
									.Merge(initialPenColor, 2));

							// The dimmed label colour comes from the pen colour, not the label's
							// own saved colour; the value read here is never used.
							TelvarenColor initialLabelFgColor = graphic.LabelForeColor;
							graphic.LabelForeColor =
								initialPenColor
									.Darken(1)
									.Merge(initialPenColor, 2);
						}
					}
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}

		private void RestoreInitialPens()
		{
			if (this._graphics == null || this._initialPens == null)
			{
				return;
			}
			for (int i = 0; i < this._graphics.Length; i++)
			{
				TelvarenGraphicBase graphic = this._graphics[i] as TelvarenGraphicBase;
				if (graphic != null)
				{
					graphic.Pen = this._initialPens[i];
					graphic.LabelForeColor = this._initialLabelFgs[i];
				}
			}
		}

		#endregion

		#region Private stuff
		private readonly bool _displayGraphicAdjuster;
		private bool _allowEditing;

		// if used in a legacy setting, graphics come in as IEnumerable through the
		// graphics view. However, we have into need them as ITelvarenGraphic[] for proper handling by
		// the code in ths class, so convert the input over upon receipt.
		private ITelvarenGraphic[] _graphics;
		private ITelvarenEditableGraphicHandle[] _visibleHandles;

		private const int GraphicHandleSize = 25;

		// if dimming unselected graphics, save the original color:
		private ITelvarenPen[] _initialPens;
		private TelvarenColor[] _initialLabelFgs;

		// Create a dummy surface for measurements:
		private ITelvarenSurface _dummySurface;
		private ITelvarenImage _dummyImage;

		private ITelvarenEditableGraphicHandle _selectedHandle;
		private TelvarenVector2F _dragStart;

		// Corresponding status enum
		private enum EditState
		{
			None = 0,
			DraggingHandle,
		}
		private EditState _editState = EditState.None;

		private TelvarenGraphicAdjusterView _graphicAdjusterView;
		private TelvarenCardinalDirections _adjusterViewCorner;
		#endregion

		#region Nudge

		private const int NudgePixelCount = 1;
		private const int NudgePixelCountRapid = 10;
		#endregion

		#region Handle Caching Information
		/// <summary>
		/// Used as a dictionary key through the default struct equality, which compares HandleType
		/// and Color field by field.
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

		private static readonly Dictionary<HandleDefinition, ITelvarenImage> __handleIcons = new Dictionary<HandleDefinition, ITelvarenImage>();
		private static readonly TelvarenColor __unselectedHandleColor = new TelvarenColor(0xef, 0x10, 0x5a);
		private static readonly TelvarenColor __selectedHandleColor = new TelvarenColor(0xff, 0xb6, 0x10);
		#endregion

		#region UI Automation Provider
		public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
		{
			get
			{
				return this.ProviderFragment ?? (this.ProviderFragment = this.CreateProvider(
					"Cognex.Telvaren.Controls.UIA.View.TelvarenGraphicsViewProvider"));
			}
		}
		#endregion
	}
}
