using System;
using System.Drawing;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	/// <summary>
	/// Represents a circle easy edit tool.
	/// </summary>
	public class EasyEditCircle : EasyEditRange
	{
		/// <summary>
		/// The default cell size is 3 columns wide by 1 row.
		/// </summary>
		static readonly Size DefaultCellSize = new Size(3, 1);

		/// <summary>
		/// Easy build circle tool constructor.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		public EasyEditCircle(SolmetorCellLocation location)
			: this(location, EasyEditCircle.DefaultCellSize)
		{
		}

		/// <summary>
		/// Easy build circle tool constructor.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		/// <param name="cellSize">The cell size of the Easy Build value</param>
		public EasyEditCircle(SolmetorCellLocation location, Size cellSize)
			: base(EasyEditShapes.Circle, new SolmetorCellRange(location, cellSize))
		{

		}

		/// <summary>
		/// <see cref="EasyEditRange.GetGraphic"/>
		/// </summary>
		public override SolmetorEditableDisplayGraphic GetGraphic(
			SolmetorCellCollection cells, string label,
			EasyEditStatus status, string labelOverride)
		{
			// this block adds a new circle graphic to ISDisplay such that the circle fits completely within the image.
			SolmetorGraphicCircle graphicCircle = new SolmetorGraphicCircle(
				CellRange.Location,
				new SolmetorImageLocation(50.0F, 50.0F),
				40.0F, label);

			// AutoHighlight and the Tag back to this tool are set before the first Update, so the
			// graphic can be traced to its tool from the start.
			SolmetorDisplayableCircle graphic = new SolmetorDisplayableCircle(graphicCircle);
			graphic.AutoHighlight = true;
			graphic.Tag = this;

			// The first Update replaces the placeholder centre (50, 50) and radius 40 with the
			// cell values. If those cells are missing or in error, the circle is hidden.
			this.Update(cells, status, graphic, labelOverride);

			return graphic;
		}

		/// <summary>
		/// <see cref="EasyEditRange.Update"/>
		/// </summary>
		public override void Update(
			SolmetorCellCollection cells, EasyEditStatus status,
			bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
		{
			// Any graphic other than a SolmetorDisplayableCircle is ignored, so callers can pass a
			// mixed list of graphics.
			SolmetorDisplayableCircle disp = editableGraphic as SolmetorDisplayableCircle;

			if (disp != null)
			{
				// The flags stay empty, so the circle is neither editable nor movable, unless the
				// first cell is a SolmetorCellEditCircle selector.
				SolmetorEditFlags editFlags = new SolmetorEditFlags();
				// Get the center of the circle
				SolmetorCellLocation location = disp.CellLocation;
				SolmetorCell cell = cells[location];

				// The layout is either [selector, row, column, radius] or [row, column, radius].
				// The selector, when present, moves every value cell one column to the right.
				SolmetorCellEditCircle editCell = cell as SolmetorCellEditCircle;
				if (editCell != null)
				{
					// then the cell returned is a SolmetorCellEditCircle
					editFlags = editCell.EditFlags;
					// move off the selector
					location.Column++;
					// get the center X
					cell = cells[location];
				}
				// move to the center Y
				location.Column++;
				SolmetorCell rowCell = cells[location];
				// move to the radius
				location.Column++;
				SolmetorCell radiusCell = cells[location];
				// move past the radius cell
				location.Column++;

				// All three values must be error-free float cells. Otherwise the circle is hidden,
				// but its edit flags are still applied below.
				if (cell is SolmetorCellFloat && !cell.Error &&
					rowCell is SolmetorCellFloat && !rowCell.Error &&
					radiusCell is SolmetorCellFloat && !radiusCell.Error)
				{
					// The first value cell is used as the image row and the next one as the
					// column, whatever the local names say.
					float row = (cell as SolmetorCellFloat).Value;
					float column = (rowCell as SolmetorCellFloat).Value;
					float radius = (radiusCell as SolmetorCellFloat).Value;

					disp.CircleGraphic.Center = new SolmetorImageLocation(row, column);
					disp.CircleGraphic.Radius = radius;
					if (editCell != null)
					{
						// A label override wins over the cell text. If the cell text still equals
						// the default circle name, the label given at creation is kept.
						if (labelOverride != null)
						{
							disp.CircleGraphic.Label = labelOverride;
						}
						else if (!editCell.Text.Equals(InSightDisplay.CircleCellDefaultName))
						{
							disp.CircleGraphic.Label = editCell.Text;
						}
						// With a selector, visibility follows the selector cell's Enabled state,
						// not the value cells'.
						disp.Visible = (editCell as SolmetorCell).Enabled;
					}
					else
					{
						disp.Visible = cell.Enabled;
					}
					// location now points one column past the radius cell, so colour is read from
					// the cell after the circle's values.
					UpdateGraphicColor(disp, status, cells, location);
				}
				else
				{
					disp.Visible = false;
				}
				// The flags are assigned on every path, so a graphic that loses its selector also
				// loses its edit rights.
				disp.EditFlags = editFlags;
			}
		}

		/// <summary>
		/// Fit a user's circle inside the image.
		/// </summary>
		/// <param name="circle">The circle graphic to change to fit inside the image</param>
		/// <returns>True if the circle was moved and/or resized</returns>
		public static bool FitCircle(SolmetorDisplayableCircle circle)
		{
			// The circle is shrunk only if it is editable and moved only if it is movable. With
			// neither flag it is left as is and false is returned.
			bool changed = false;
			// get the bounding box of the circle
			RectangleF circleRect = circle.BoundingBox;
			// get the minimum size for the circle
			if ((circle.EditFlags & SolmetorEditFlags.Size) != 0)
			{
				// get the minimum size
				float minRadius = (Math.Min(circle.EditBounds.Height, circle.EditBounds.Width) - 3.0f) / 2.0f;
				// resise the circle until fit
				if (circle.CircleGraphic.Radius > minRadius)
				{
					circle.CircleGraphic.Radius = minRadius;
					changed = true;
				}
			}

			// look for movable circles
			if ((circle.EditFlags & SolmetorEditFlags.Location) != 0)
			{
				circleRect = circle.BoundingBox;
				// check for out of bounds
				if (circleRect.Left < circle.EditBounds.Left)
				{
					// The shift is the overhang, never less than 0.001. For example, left bound 0
					// and circle left -10 moves the centre column by +10.
					double value = Math.Max(0.001, (double)circle.EditBounds.Left - (double)circleRect.Left);
					// move the circle
					circle.CircleGraphic.Center = new SolmetorImageLocation(
						(double)circle.CircleGraphic.Center.Row,
						circle.CircleGraphic.Center.Column + value);
					changed = true;
				}
				// check for out of bounds
				if (circleRect.Top < circle.EditBounds.Top)
				{
					double value = Math.Max(0.001, (double)circle.EditBounds.Top - (double)circleRect.Top);
					// move the circle
					circle.CircleGraphic.Center = new SolmetorImageLocation(
						circle.CircleGraphic.Center.Row + value,
						(double)circle.CircleGraphic.Center.Column);
					changed = true;
				}
				// check for out of bounds
				if (circleRect.Right > circle.EditBounds.Right)
				{
					// A right overhang moves the centre column back. For example, right 650
					// against bound 640 moves the column by -10.
					double value = Math.Max(0.001, (double)circleRect.Right - (double)circle.EditBounds.Right);
					// move the circle
					circle.CircleGraphic.Center = new SolmetorImageLocation(
						(double)circle.CircleGraphic.Center.Row,
						circle.CircleGraphic.Center.Column - value);
					changed = true;
				}
				// check for out of bounds
				if (circleRect.Bottom > circle.EditBounds.Bottom)
				{
					double value = Math.Max(0.001, (double)circleRect.Bottom - (double)circle.EditBounds.Bottom);
					// move the circle
					circle.CircleGraphic.Center = new SolmetorImageLocation(
						circle.CircleGraphic.Center.Row - value,
						(double)circle.CircleGraphic.Center.Column);
					changed = true;
				}
			}
			// return changed
			return changed;
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetSignals"/>
		/// </summary>
		public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
		{
			// Signal names follow the cell order: row or X, column or Y, radius. There is no
			// selector column here, so the first signal is at CellRange.Location.
			string rowName;
			string columnName;
			string radiusName;
			if (englishOnly)
			{
				if (useXY)
				{
					// With useXY, the first coordinate is named X and the second Y.
					rowName = "X"; // don't really need english text at this point
					columnName = "Y"; // don't really need english text at this point
				}
				else
				{
					rowName = "Row";
					columnName = "Column";
				}
				radiusName = "Radius";
			}
			else
			{
				if (useXY)
				{
					rowName = InSightDisplay.CircleX;
					columnName = InSightDisplay.CircleY;
				}
				else
				{
					rowName = InSightDisplay.CircleRow;
					columnName = InSightDisplay.CircleColumn;
				}
				radiusName = InSightDisplay.CircleRadius;
			}

			SolmetorCellLocation location = CellRange.Location;
			// The signal offsets must match the value columns read in Update, or the signals will
			// point at the wrong cells.
			signals.Add(baseName, rowName, location);
			location.Column++;
			signals.Add(baseName, columnName, location);
			location.Column++;
			signals.Add(baseName, radiusName, location);

			return signals;
		}

		/// <summary>
		/// Retrieve the display name for the type of EasyEditShape.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return InSightDisplay.CircleShape;
			}
		}

		/// <summary>
		/// Retrieve the shape name, suitable for internal naming.
		/// </summary>
		public override string BrowseName
		{
			get
			{
				return "Circle";
			}
		}
	}
}
