/*
 * Lays out child views in an equal-sized grid over the client area and draws them. A change to the
 * arrangement preference, the client bounds or the child list calls ArrangeViews. ArrangeViews
 * picks a grid size, gives each child a rounded cell and gathers leftover cells into _emptyBounds.
 * InternalDraw paints those leftover cells as background, lets the base draw the children, then
 * outlines each child when there are several.
 */
namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// A view that automatically arranges its child views tiled.
	/// </summary>
	public class TelvarenTiledView : TelvarenAggregateView
	{
		/// <summary>
		/// Union of grid cells left without a child; it is reset on each completed layout and
		/// painted as background by InternalDraw.
		/// </summary>
		private Geometry.TelvarenRectangleF _emptyBounds;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The items name.</param>
		public TelvarenTiledView(ComponentModel.ITelvarenNamedItem name)
			: base(name)
		{
		}

		private Drawing.TelvarenTileArrangePreference _tileArrangment = Drawing.TelvarenTileArrangePreference.PreferSquare;
		/// <summary>
		/// <para>
		/// The preference how to arrange the views in this container.</para>
		/// 
		/// </summary>
		public Drawing.TelvarenTileArrangePreference TileArrangment
		{
			get
			{
				return _tileArrangment;
			}
			set
			{
				if (value != _tileArrangment)
				{
					_tileArrangment = value;
					// The grid is recomputed first so the invalidation reflects the new cells.
					ArrangeViews();
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// event handler.
		/// </summary>
		protected override void OnClientBoundsChanged()
		{
			// The frame takes the new client bounds before the grid is recomputed over them.
			SetFrameBounds(ClientBounds);
			ArrangeViews();
		}

		/// <summary>
		/// event handler.
		/// </summary>
		protected override void OnViewsChanged()
		{
			base.OnViewsChanged();
			// Skipped while disposing, so removing children during teardown does not trigger a
			// layout.
			if (!IsDisposing)
				ArrangeViews();
		}

		/// <summary>
		/// Arrange the views in the view in a tiled fashion
		/// </summary>
		protected void ArrangeViews()
		{
			// EndUpdate runs in the finally block, so the early returns below still close the
			// update.
			BeginUpdate();
			try
			{
				ITelvarenView[] views = GetViews();
				if (views.Length == 0)
					return;
				// A zero or negative size would make the aspect ratio below divide by zero or turn
				// negative, so layout is skipped.
				if (ClientBounds.SizeX <= 0 || ClientBounds.SizeY <= 0)
					return;
				float aspectRatio = ClientBounds.SizeX / ClientBounds.SizeY;
				float tileAspectRatio;

				switch (TileArrangment)
				{
					case Drawing.TelvarenTileArrangePreference.PreferNarrow:
						tileAspectRatio = 1.0f / 3.0f;
						break;
					case Drawing.TelvarenTileArrangePreference.PreferWide:
						tileAspectRatio = 16.0f / 3.0f;
						break;
					case Drawing.TelvarenTileArrangePreference.PreferSquare:
					default:
						tileAspectRatio = 4.0f / 3.0f;
						break;
				}
				// As viewSize shows, viewsInAColumn divides the width and viewsInARow divides the
				// height. VerticalOnly splits the width into one strip per view, and
				// HorizontalOnly splits the height.
				int viewsInARow = 1;
				int viewsInAColumn = 1;
				switch (TileArrangment)
				{
					case Drawing.TelvarenTileArrangePreference.VerticalOnly:
						viewsInAColumn = views.Length;
						break;
					case Drawing.TelvarenTileArrangePreference.HorizontalOnly:
						viewsInARow = views.Length;
						break;
					default:
						// When the area is narrower than a tile, the height count is kept at
						// columns times the width count and both grow until every view fits. One
						// width division is dropped if the count still fits, then the height count
						// is cut to the minimum. Example: 400x600, PreferSquare, 5 views gives
						// columns=(int)(1.333/0.667)=2, the loop ends at 2 by 4, and the height
						// count becomes (5+1)/2=3, so 2 by 3 cells of 200x200.
						if (tileAspectRatio > aspectRatio)
						{
							int columns = (int)(tileAspectRatio / aspectRatio);
							viewsInARow = columns;
							while (viewsInARow * viewsInAColumn < views.Length)
								viewsInARow = ++viewsInAColumn * columns;
							if (viewsInARow * (viewsInAColumn - 1) >= views.Length)
								viewsInAColumn--;
							viewsInARow = (views.Length + viewsInAColumn - 1) / viewsInAColumn;
						}
						else
						{
							int rows = (int)(aspectRatio / tileAspectRatio);
							viewsInAColumn = rows;
							while (viewsInARow * viewsInAColumn < views.Length)
								viewsInAColumn = ++viewsInARow * rows;
							if (viewsInAColumn * (viewsInARow - 1) >= views.Length)
								viewsInARow--;
							viewsInAColumn = (views.Length + viewsInARow - 1) / viewsInARow;
						}
						break;
				}

				Geometry.TelvarenVector2F viewSize = new Geometry.TelvarenVector2F(ClientBounds.SizeX / viewsInAColumn, ClientBounds.SizeY / viewsInARow);
				_emptyBounds = Geometry.TelvarenRectangleF.Empty;
				int i = 0;
				// PreferWide and HorizontalOnly fill cells down each width division first; the
				// other preferences fill across each height division first.
				if (TileArrangment == Drawing.TelvarenTileArrangePreference.HorizontalOnly ||
				    TileArrangment == Drawing.TelvarenTileArrangePreference.PreferWide)
				{
					float x = ClientBounds.X;
					for (int column = 0; column < viewsInAColumn; column++)
					{
						Geometry.TelvarenVector2F p = new Geometry.TelvarenVector2F(x, ClientBounds.Y);
						for (int row = 0; row < viewsInARow; row++)
						{
							Geometry.TelvarenRectangleF r = new Geometry.TelvarenRectangleF(p, viewSize);
							// Children get rounded bounds, while leftover cells are merged
							// unrounded.
							if (i < views.Length)
								views[i].ClientBounds = r.Round();
							else
								_emptyBounds = Geometry.TelvarenRectangleF.Union(_emptyBounds, r);
							p.Y += viewSize.Y;
							i++;
						}
						x += viewSize.X;
					}
				}
				else
				{
					float y = ClientBounds.Y;
					for (int row = 0; row < viewsInARow; row++)
					{
						Geometry.TelvarenVector2F p = new Geometry.TelvarenVector2F(ClientBounds.X, y);
						for (int column = 0; column < viewsInAColumn; column++)
						{
							Geometry.TelvarenRectangleF r = new Geometry.TelvarenRectangleF(p, viewSize);
							if (i < views.Length)
								views[i].ClientBounds = r.Round();
							else
								_emptyBounds = Geometry.TelvarenRectangleF.Union(_emptyBounds, r);
							p.X += viewSize.X;
							i++;
						}
						y += viewSize.Y;
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// <para>
		/// This method is called when the view needs to be drawn. Derived classes should overriding this
		/// method to draw its content. If a derived class overrides this method it should also call the
		/// base class implementation first so that the views can draw.</para>
		/// 
		/// </summary>
		/// <param name="surface">The surface used to draw.</param>
		protected override void InternalDraw(Drawing.ITelvarenSurface surface)
		{
			Geometry.TelvarenRectangleF clipBounds = surface.ClipBounds;
			surface.ClipBounds = Geometry.TelvarenRectangleF.Intersect(ClientBounds, clipBounds);
			// Leftover cells are painted through the container's background service when it
			// provides one, else by FillBackground.
			if (!_emptyBounds.IsZeroSize)
			{
				ComponentModel.ITelvarenServiceProvider sp = Container as ComponentModel.ITelvarenServiceProvider;
				UserInterface.ITelvarenPaintBackgroundService pbs = null;
				if (sp != null)
					pbs = (UserInterface.ITelvarenPaintBackgroundService)sp.GetService(typeof(UserInterface.ITelvarenPaintBackgroundService));
				if (pbs != null)
					pbs.PaintBackground(_emptyBounds, _emptyBounds.Location, surface);
				else
					FillBackground(surface, _emptyBounds);
			}
			base.InternalDraw(surface);
			ITelvarenView[] views = GetViews();
			// Each outline is one unit smaller, so its right and bottom edges stay inside the
			// child's cell.
			if (views.Length > 1)
			{
				foreach (ITelvarenView v in views)
				{
					Geometry.TelvarenRectangleF b = v.ClientBounds;
					b.SizeX -= 1.0f;
					b.SizeY -= 1.0f;
					surface.DrawRectangle(Drawing.TelvarenPens.Graphite, b);
				}
			}
			// This restores the caller's clip, which was narrowed to ClientBounds above.
			surface.ClipBounds = clipBounds;
		}
	}
}
