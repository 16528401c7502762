using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// The Grid View arranges its child views into a grid. You must add the same number of column defintions 
	/// as there are columns content to construct a row. You also must add the same number of row defintions 
	/// as there are rows of content.
	/// </summary>
	public class TelvarenGridView : TelvarenAggregateView
	{
		private float[] _rowSizes;
		private float[] _columnSizes;

		/// <summary>
		/// Constructor.  Environment uses this to construct your view.
		/// </summary>
		public TelvarenGridView(ITelvarenNamedItem name)
			: base(name)
		{
		}

		/// <summary>
		/// Called by Environment to create your view's UI element.
		/// </summary>
		/// <returns></returns>
		protected override TelvarenUIElement CreateUIElement()
		{
			return new TelvarenUIGrid();
		}

		internal new TelvarenUIGrid UIElement
		{
			get
			{
				return (TelvarenUIGrid)base.UIElement;
			}
		}

		internal int GetRow(ITelvarenView view)
		{
			if (view is TelvarenView)
			{
				TelvarenUIElement element = ((TelvarenView)view).UIElement;
				return TelvarenUIGrid.GetRowProperty(element).Value;
			}
			else
			{
				return 0;
			}
		}

		internal int GetColumn(ITelvarenView view)
		{
			if (view is TelvarenView)
			{
				TelvarenUIElement element = ((TelvarenView)view).UIElement;
				return TelvarenUIGrid.GetColumnProperty(element).Value;
			}
			else
			{
				return 0;
			}
		}

		internal int GetRowSpan(ITelvarenView view)
		{
			if (view is TelvarenView)
			{
				TelvarenUIElement element = ((TelvarenView)view).UIElement;
				return TelvarenUIGrid.GetRowSpanProperty(element).Value;
			}
			else
			{
				return 1;
			}
		}

		internal int GetColumnSpan(ITelvarenView view)
		{
			if (view is TelvarenView)
			{
				TelvarenUIElement element = ((TelvarenView)view).UIElement;
				return TelvarenUIGrid.GetColumnSpanProperty(element).Value;
			}
			else
			{
				return 1;
			}
		}

		/// <summary>
		/// Sizes each non-fill column and row from the widest and tallest child placed in it, then
		/// splits the leftover client space evenly among the fill ones. Span is ignored here, so a
		/// spanning child counts only toward its first row and column.
		/// </summary>
		private void CalculateRowAndColumnPositions()
		{
			int columns = UIElement.ColumnDefinitions.Components.Count;
			_columnSizes = new float[columns];

			int rows = UIElement.RowDefinitions.Components.Count;
			_rowSizes = new float[rows];

			foreach (ITelvarenView view in this.GetViews())
			{
				int column = GetColumn(view);
				int row = GetRow(view);

				// A child whose row or column lies past the definitions adds nothing to the sizes
				// here, though layout later clamps it into the last row or column.
				if (row < rows && column < columns)
				{
					float maxWidth = this.Container is ITelvarenView ? (this.Container as ITelvarenView).ClientBounds.SizeX : 0;
					float width = maxWidth;
					TelvarenUIGrid.TelvarenUIColumnDefinition colDef = (TelvarenUIGrid.TelvarenUIColumnDefinition)UIElement.ColumnDefinitions.Components[column];
					if (colDef.HorizontalAlignment != TelvarenHorizontalAlignment.Fill)
					{
						width = colDef.MaxWidth;
						// A limit in the range (0, 1] is read as a fraction of the container size,
						// e.g. 0.25 of 800 gives 200; larger values are taken as absolute sizes.
						if (width > 0f && width <= 1f && maxWidth > 0)
						{
							width *= maxWidth;
						}
					}

					float maxHeight = this.Container is ITelvarenView ? (this.Container as ITelvarenView).ClientBounds.SizeY : 0;
					float height = maxHeight;
					TelvarenUIGrid.TelvarenUIRowDefinition rowDef = (TelvarenUIGrid.TelvarenUIRowDefinition)UIElement.RowDefinitions.Components[row];
					if (rowDef.VerticalAlignment != TelvarenVerticalAlignment.Fill)
					{
						height = rowDef.MaxHeight;
						if (height > 0f && height <= 1f && maxHeight > 0)
						{
							height *= maxHeight;
						}
					}

					// A negative scale falls back to 1.
					float scale = view.Scale < 0 ? 1.0f : view.Scale;
					TelvarenVector2F size = view.GetPreferredSize(scale, new TelvarenVector2F(width, height));

					// update the preferrred size to account for margin
					size.X += view.Margin.Left + view.Margin.Right;
					size.Y += view.Margin.Top + view.Margin.Bottom;

					// Fill columns skip this and are sized later from the leftover space. The
					// result never exceeds the limit and never drops below MinWidth, and MinWidth
					// wins if the two conflict.
					if (size.X > 0 && colDef.HorizontalAlignment != TelvarenHorizontalAlignment.Fill)
					{
						float calcWidth = Math.Max(_columnSizes[column], size.X);
						_columnSizes[column] = Math.Max(Math.Min(calcWidth, width), colDef.MinWidth);
					}

					if (size.Y > 0 && rowDef.VerticalAlignment != TelvarenVerticalAlignment.Fill)
					{
						float calcHeight = Math.Max(_rowSizes[row], size.Y);
						_rowSizes[row] = Math.Max(Math.Min(calcHeight, height), rowDef.MinHeight);
					}
				}
			}

			// distribute any remaining space into the columns / rows that fill
			float staticWidth = 0;
			// Despite its name, this counts the fill columns, and dyCol below counts the fill
			// rows.
			int dyRow = 0;
			for (int i = 0; i < columns; i++)
			{
				TelvarenUIGrid.TelvarenUIColumnDefinition colDef = (TelvarenUIGrid.TelvarenUIColumnDefinition)UIElement.ColumnDefinitions.Components[i];
				if (colDef.HorizontalAlignment == TelvarenHorizontalAlignment.Fill)
					dyRow++;
				else
					staticWidth += _columnSizes[i];
			}

			float staticHeight = 0;
			int dyCol = 0;
			for (int i = 0; i < rows; i++)
			{
				TelvarenUIGrid.TelvarenUIRowDefinition rowDef = (TelvarenUIGrid.TelvarenUIRowDefinition)UIElement.RowDefinitions.Components[i];
				if (rowDef.VerticalAlignment == TelvarenVerticalAlignment.Fill)
					dyCol++;
				else
					staticHeight += _rowSizes[i];
			}

			// Leftover space is clamped at zero, so when fixed columns overflow, fill columns get
			// only their MinWidth. Example: 600 wide with 200 fixed and two fill columns gives 200
			// each, before clamping to their min and max.
			float dynamicWidth = Math.Max(0, ClientBounds.SizeX - staticWidth);
			for (int i = 0; i < columns; i++)
			{
				TelvarenUIGrid.TelvarenUIColumnDefinition colDef = (TelvarenUIGrid.TelvarenUIColumnDefinition)UIElement.ColumnDefinitions.Components[i];
				if (colDef.HorizontalAlignment == TelvarenHorizontalAlignment.Fill)
				{
					// dyRow is at least 1 whenever this runs, because this branch exists only for
					// a fill column.
					_columnSizes[i] = Math.Max(Math.Min(dynamicWidth / dyRow, colDef.MaxWidth), colDef.MinWidth);
				}
			}

			float dynamicHeight = Math.Max(0, ClientBounds.SizeY - staticHeight);
			for (int i = 0; i < rows; i++)
			{
				TelvarenUIGrid.TelvarenUIRowDefinition rowDef = (TelvarenUIGrid.TelvarenUIRowDefinition)UIElement.RowDefinitions.Components[i];
				if (rowDef.VerticalAlignment == TelvarenVerticalAlignment.Fill)
				{
					_rowSizes[i] = Math.Max(Math.Min(dynamicHeight / dyCol, rowDef.MaxHeight), rowDef.MinHeight);
				}
			}
		}

		//******************************
		// TelvarenSubView implementation
		//******************************
		/// <summary>
		/// Current client bounds has changed.
		/// </summary>
		protected override void OnClientBoundsChanged()
		{
			// Nulling the arrays is the only trigger for recalculation, so a bounds change causes
			// the next layout or draw to size the rows and columns again.
			_rowSizes = _columnSizes = null;	// force to recalc
			base.OnClientBoundsChanged();
		}

		//******************************
		// AggregateView implementation
		//******************************
		/// <summary>
		/// Called by the aggregate view base class to update the bounds of a child view.
		/// </summary>
		protected override void UpdateSubViewBounds(ITelvarenView view)
		{
			// Sizes are computed lazily here and in InternalDraw, whichever runs first after the
			// bounds change.
			if (_rowSizes == null || _columnSizes == null)
				CalculateRowAndColumnPositions();

			// make sure the row and column are legit
			int column = this.GetColumn(view);
			int row = this.GetRow(view);
			// Out-of-range indexes are clamped to the nearest row or column rather than rejected.
			// With no definitions, Length - 1 is -1, the index becomes 0, and indexing the empty
			// arrays would throw.
			column = Math.Max(0, Math.Min(_columnSizes.Length - 1, column));
			row = Math.Max(0, Math.Min(_rowSizes.Length - 1, row));

			// make sure the row / column span is legit
			int columnSpan = Math.Max(1, this.GetColumnSpan(view));
			int rowSpan = Math.Max(1, this.GetRowSpan(view));
			// A span is cut at the last definition; for example, column 2 with span 3 in a
			// 4-column grid covers columns 2 and 3.
			int columnEnd = Math.Min(column + columnSpan, _columnSizes.Length) - 1;
			int rowEnd = Math.Min(row + rowSpan, _rowSizes.Length) - 1;

			// get the bounds from the start
			TelvarenRectangleF bounds = base.ClientBounds;

			// A child's offset is the sum of the sizes of all the rows and columns before it.
			for (int i = 0; i < column; i++)
			{
				bounds.X += _columnSizes[i];
			}
			for (int i = 0; i < row; i++)
			{
				bounds.Y += _rowSizes[i];
			}

			float sizeX = 0;
			for (int i = column; i <= columnEnd; i++)
			{
				sizeX += _columnSizes[i];
			}
			bounds.SizeX = sizeX;

			float sizeY = 0;
			for (int i = row; i <= rowEnd; i++)
			{
				sizeY += _rowSizes[i];
			}
			bounds.SizeY = sizeY;

			if (view is TelvarenView)
				((TelvarenView)view).PositionView(bounds);
			else
				view.ClientBounds = bounds;
		}

		/// <summary>
		/// View specific drawing code goes here, for example, to draw the rectangles in a rectangle view.
		/// </summary>
		/// <param name="surface"></param>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			if (_rowSizes == null || _columnSizes == null)
				CalculateRowAndColumnPositions();

			base.InternalDraw(surface);
		}
	}
}
