/*
 * Lays child views out in a grid of equal cells that fills the client bounds, and paints the grid.
 * ArrangeViews runs when the client bounds change and when views change, though not while
 * disposing. It takes NumRows and NumColumns from DetermineArrangement, gives each view a rounded
 * cell in column-first or row-first order, and collects leftover cells into m_emptyBounds.
 * InternalDraw paints that empty area, lets the base class draw the children, and then outlines
 * each child when there are two or more.
 */
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Basic 'tiled' aggregate container.  Container has a number
    /// of child view all arranged in a rectangular pattern according to
    /// specified preferences.
    /// </summary>
    public class TelvarenTiledView : TelvarenAutoArrangeAggregateView
    {
        /// <summary>
        /// Union of the grid cells left without a view by the last arrangement. InternalDraw paints
        /// it as background, and it stays empty when every cell holds a view.
        /// </summary>
        TelvarenRectangleF m_emptyBounds;

        public TelvarenTiledView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        protected override void OnClientBoundsChanged()
        {
            // The frame is set equal to the new client bounds before the children are laid out
            // again.
            SetFrameBounds(ClientBounds);

            ArrangeViews();
        }

        protected override void OnViewsChanged()
        {
            base.OnViewsChanged();
            // No layout is done while disposing, so the removals that happen during teardown do
            // not rearrange the views.
            if (!IsDisposing)
            {
                ArrangeViews();
            }
        }

        /// <summary>
        ///  Lay the views out in the yet undetermined arrangement
        ///  This is called when a view is added or removed, the client bounds changes or the
        ///     TiledArrangement or MinTileSize prepferences change.
        /// </summary>
        protected void ArrangeViews()
        {
            // The cell size below reads NumRows and NumColumns, so the arrangement has to be
            // determined first.
            DetermineArrangement();

            // Bounds changes are bracketed by BeginUpdate and EndUpdate, and EndUpdate sits in
            // finally so it runs even if assigning bounds throws.
            BeginUpdate();

            try
            {
                ITelvarenView[] views = GetViews();

                // Example: a 300x200 client area with 3 columns and 2 rows gives 100x100 cells.
                // Fractional cell sizes are rounded separately for each view.
                TelvarenVector2F viewSize = new TelvarenVector2F(
                    ClientBounds.SizeX / NumColumns, ClientBounds.SizeY / NumRows);
                m_emptyBounds = TelvarenRectangleF.Empty;

                int index = 0;
                // VerticalThenHorizontal and Traditional fill columns first: with 3 columns and 2
                // rows, views 0 and 1 fill the first column and views 2 and 3 the second. Every
                // other preference fills rows first.
                if ((TileArrangment == TelvarenTileArrangePreference.VerticalThenHorizontal) ||
                    (TileArrangment == TelvarenTileArrangePreference.Traditional))
                {
                    float x = ClientBounds.X;
                    for (int c = 0; c < NumColumns; ++c)	// do column first
                    {
                        TelvarenVector2F upperLeft = new TelvarenVector2F(x, ClientBounds.Y);
                        for (int r = 0; r < NumRows; ++r)
                        {
                            TelvarenRectangleF viewBounds = new TelvarenRectangleF(upperLeft, viewSize);

                            if (index < views.Length)
                            {
                                views[index].ClientBounds = viewBounds.Round();
                            }
                            else
                            {
                                // Cells past the last view are merged into one rectangle. For
                                // example, 5 views in a grid of 3 columns and 2 rows filled
                                // row-first leave the last cell of the second row empty.
                                m_emptyBounds = TelvarenRectangleF.Union(m_emptyBounds, viewBounds);
                            }

                            upperLeft.Y += viewSize.Y;
                            ++index;
                        }
                        x += viewSize.X;
                    }
                }
                else
                {
                    float y = ClientBounds.Y;
                    for (int r = 0; r < NumRows; ++r)		// do row first
                    {
                        TelvarenVector2F upperleft = new TelvarenVector2F(ClientBounds.X, y);
                        for (int c = 0; c < NumColumns; ++c)
                        {
                            TelvarenRectangleF viewBounds = new TelvarenRectangleF(upperleft, viewSize);

                            if (index < views.Length)
                            {
                                views[index].ClientBounds = viewBounds.Round();
                            }
                            else
                            {
                                m_emptyBounds = TelvarenRectangleF.Union(m_emptyBounds, viewBounds);
                            }

                            upperleft.X += viewSize.X;
                            ++index;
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
        /// This will drawn the views and then draw empty lines between the
        /// individual views with at least 2 views.  If more then 1 view, then
        /// draw empty lines
        /// </summary>
        /// <param name="surface"></param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            TelvarenRectangleF intersection_bounds = surface.ClipBounds;
            surface.ClipBounds = TelvarenRectangleF.Intersect(ClientBounds, intersection_bounds);

            // The empty area is painted by the container's paint-background service when the
            // container offers one, so it matches the surroundings; otherwise FillBackground is
            // used.
            if (!m_emptyBounds.IsZeroSize)
            {
                ITelvarenPaintBackgroundService pbService = null;
                if (Container is ITelvarenServiceProvider)
                {
                    pbService = (ITelvarenPaintBackgroundService)((ITelvarenServiceProvider)Container).GetService(typeof(ITelvarenPaintBackgroundService));
                }

                if (pbService != null)
                {
                    pbService.PaintBackground(m_emptyBounds, m_emptyBounds.Location, surface);
                }
                else
                {
                    FillBackground(surface, m_emptyBounds);
                }
            }

            base.InternalDraw(surface);

            ITelvarenView[] views = GetViews();
            // Outlines are drawn only when there are two or more views, and after the children so
            // they lie on top. Each rectangle is one smaller in width and height so its right and
            // bottom edges fall inside the view's own bounds.
            if (views.Length > 1)
            {
                // draw lines between the views (they will actually be offset one
                foreach (ITelvarenView view in views)
                {
                    TelvarenRectangleF viewBounds = view.ClientBounds;
                    viewBounds.SizeX--;
                    viewBounds.SizeY--;
                    surface.DrawRectangle(TelvarenPens.Graphite, viewBounds);
                }
            }

            surface.ClipBounds = intersection_bounds;
        }
    }
}
