using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	/// <summary>
	/// Represents a line easy edit tool with optional start and end adornments.
	/// Cell Size is four columns by one row.
	/// </summary>
	public class EasyEditLine : EasyEditRange
	{
		/// <summary>
		/// The default cell size is four columns wide by 1 row.
		/// </summary>
		static readonly Size DefaultCellSize = new Size(4, 1);

		/// <summary>
		/// The adornments are fixed at construction and passed to each graphic built by GetGraphic.
		/// </summary>
		readonly SolmetorGraphicLineAdornment mStartAdornment;
		readonly SolmetorGraphicLineAdornment mEndAdornment;

		/// <summary>
		/// Easy build line tool constructor.
		/// </summary>
		/// <param name="location">The top left cell of the tool</param>
		public EasyEditLine(SolmetorCellLocation location)
			: this(location, EasyEditLine.DefaultCellSize, SolmetorGraphicLineAdornment.None, SolmetorGraphicLineAdornment.None)
		{
		}

		/// <summary>
		/// Easy build line tool constructor.
		/// </summary>
		/// <param name="location">The top left cell of the tool</param>
		public EasyEditLine(SolmetorCellLocation location, 
			SolmetorGraphicLineAdornment startAdornment, SolmetorGraphicLineAdornment endAdornment)
			: this(location, EasyEditLine.DefaultCellSize, startAdornment, endAdornment)
		{
		}

		/// <summary>
		/// Easy build line tool constructor.
		/// </summary>
		/// <param name="location">The top left cell of the tool</param>
		/// <param name="cellSize">The cell size of the Easy Build value</param>
		public EasyEditLine(SolmetorCellLocation location, Size cellSize)
			: this(location, cellSize, SolmetorGraphicLineAdornment.None, SolmetorGraphicLineAdornment.None)
		{
		}

		/// <summary>
		/// Easy build line tool constructor.
		/// </summary>
		/// <param name="location">The top left cell of the tool</param>
		/// <param name="cellSize">The cell size of the Easy Build value</param>
		public EasyEditLine(SolmetorCellLocation location, Size cellSize,
			SolmetorGraphicLineAdornment startAdornment, SolmetorGraphicLineAdornment endAdornment)
			: base(EasyEditShapes.Line, new SolmetorCellRange(location, cellSize))
		{
			mStartAdornment = startAdornment;
			mEndAdornment = endAdornment;
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetGraphic"/>
		/// </summary>
		public override SolmetorEditableDisplayGraphic GetGraphic(
			SolmetorCellCollection cells, string label,
			EasyEditStatus status, string labelOverride)
		{
			// The line starts as a placeholder from (50, 50) to (50, 100) until Update reads the
			// cells.
			SolmetorGraphicLine graphicLine = new SolmetorGraphicLine(
				CellRange.Location,
				new SolmetorImageLocation(50.0f, 50.0f),
				new SolmetorImageLocation(50.0f, 100.0f), label,
				mStartAdornment, mEndAdornment);
			SolmetorDisplayableLine graphic = new SolmetorDisplayableLine(graphicLine);
			graphic.AutoHighlight = true;
			graphic.Tag = this;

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
			SolmetorDisplayableLine disp = editableGraphic as SolmetorDisplayableLine;

			if (disp != null)
			{
				SolmetorEditFlags editFlags = new SolmetorEditFlags();

				// Get the start of the line
				SolmetorCellLocation location = disp.CellLocation;
				// The layout is either [selector, start row, start column, end row, end column] or
				// the same without the selector.
				SolmetorCell cell = cells[location];

				SolmetorCellEditLine editCell = cell as SolmetorCellEditLine;
				if (editCell != null)
				{
					// then the cell returned is a SolmetorCellEditLine
					editFlags = editCell.EditFlags;
					// move off the selector
					location.Column++;
					// get the start row
					cell = cells[location];
				}

				// move to the next cell for start column
				location.Column++;
				SolmetorCell startRowCell = cells[location];
				// move to the next cell for the end row
				location.Column++;
				SolmetorCell startColCell = cells[location];
				// move to the next cell for the end column
				location.Column++;
				SolmetorCell endRowCell = cells[location];
				// move past the end column cell
				location.Column++;

				// All four values must be error-free float cells, or the line is hidden. The edit
				// flags are still applied.
				if (cell is SolmetorCellFloat && !cell.Error &&
					startRowCell is SolmetorCellFloat && !startRowCell.Error &&
					startColCell is SolmetorCellFloat && !startColCell.Error &&
					endRowCell is SolmetorCellFloat && !endRowCell.Error)
				{
					// The four values are read in cell order, whatever the local names say: first
					// start row, second start column, third end row, fourth end column.
					float startRow = (cell as SolmetorCellFloat).Value;
					float startCol = (startRowCell as SolmetorCellFloat).Value;
					float endRow = (startColCell as SolmetorCellFloat).Value;
					float endCol = (endRowCell as SolmetorCellFloat).Value;

					disp.Line.StartPoint = new SolmetorImageLocation(startRow, startCol);
					disp.Line.EndPoint = new SolmetorImageLocation(endRow, endCol);
					if (editCell != null)
					{
						// The override wins over the cell text. If the text still equals the
						// default line name, the creation label is kept.
						if (labelOverride != null)
						{
							disp.Line.Label = labelOverride;
						}
						else if (!editCell.Text.Equals(InSightDisplay.LineCellDefaultName))
						{
							disp.Line.Label = editCell.Text;
						}
						disp.Visible = (editCell as SolmetorCell).Enabled;
					}
					else
					{
						disp.Visible = cell.Enabled;
					}
					// location is one column past the last coordinate here, and that cell is what
					// UpdateGraphicColor receives.
					UpdateGraphicColor(disp, status, cells, location);
				}
				else
				{
					disp.Visible = false;
				}
				// A line without a selector gets empty flags, so it cannot be moved.
				disp.EditFlags = editFlags;
			}
		}

		/// <summary>
		/// Fit a user's line inside the image.
		/// </summary>
		/// <param name="line">The line graphic to change to fit inside the image</param>
		/// <returns>True if the line was moved and/or resized</returns>
		public static bool FitLine(SolmetorDisplayableLine line)
		{
			// Each endpoint is clamped on its own, so the line's length and angle can change.
			// Nothing happens unless the line is movable.
			bool changed = false;

			// look for movable lines
			if ((line.EditFlags & SolmetorEditFlags.Location) != 0)
			{
				// check for out of bounds
				if (line.Line.StartPoint.Column < line.EditBounds.Left)
				{
					// A point left of the bound is pulled onto the bound. For example, a column of
					// -5 with the left bound at 0 gives a shift of +5, ending at 0.
					float diff = line.EditBounds.Left - line.Line.StartPoint.Column;
					// move the line
					line.Line.StartPoint = new SolmetorImageLocation(
						line.Line.StartPoint.Row, line.Line.StartPoint.Column + diff);
					changed = true;
				}
				// check for out of bounds
				if (line.Line.StartPoint.Row < line.EditBounds.Top)
				{
					float diff = line.EditBounds.Top - line.Line.StartPoint.Row;
					// move the line
					line.Line.StartPoint = new SolmetorImageLocation(
						line.Line.StartPoint.Row + diff, line.Line.StartPoint.Column);
					changed = true;
				}
				// Right and bottom are exclusive. A point at or past them is placed one pixel
				// inside. For example, column 650 with the bound at 640 gives 640 - 650 - 1 = -11,
				// ending at 639.
				if (line.Line.StartPoint.Column >= line.EditBounds.Right)
				{
					float diff = line.EditBounds.Right - line.Line.StartPoint.Column - 1;
					// move the line (line can't have width +1 )
					line.Line.StartPoint = new SolmetorImageLocation(
						line.Line.StartPoint.Row, line.Line.StartPoint.Column + diff);
					changed = true;
				}
				if (line.Line.StartPoint.Row >= line.EditBounds.Bottom)
				{
					float diff = line.EditBounds.Bottom - line.Line.StartPoint.Row - 1;
					// move the line (line can't have height = 1)
					line.Line.StartPoint = new SolmetorImageLocation(
						line.Line.StartPoint.Row + diff, line.Line.StartPoint.Column);
					changed = true;
				}

				// check for out of bounds
				if (line.Line.EndPoint.Column < line.EditBounds.Left)
				{
					float diff = line.EditBounds.Left - line.Line.EndPoint.Column;
					// move the line
					line.Line.EndPoint = new SolmetorImageLocation(
						line.Line.EndPoint.Row, line.Line.EndPoint.Column + diff);
					changed = true;
				}
				// check for out of bounds
				if (line.Line.EndPoint.Row < line.EditBounds.Top)
				{
					float diff = line.EditBounds.Top - line.Line.EndPoint.Row;
					// move the line
					line.Line.EndPoint = new SolmetorImageLocation(
						line.Line.EndPoint.Row + diff, line.Line.EndPoint.Column);
					changed = true;
				}
				// check for out of bounds
				if (line.Line.EndPoint.Column >= line.EditBounds.Right)
				{
					float diff = line.EditBounds.Right - line.Line.EndPoint.Column - 1;
					// move the line (line can't have width +1 )
					line.Line.EndPoint = new SolmetorImageLocation(
						line.Line.EndPoint.Row, line.Line.EndPoint.Column + diff);
					changed = true;
				}
				if (line.Line.EndPoint.Row >= line.EditBounds.Bottom)
				{
					float diff = line.EditBounds.Bottom - line.Line.EndPoint.Row - 1;
					// move the line (line can't have height = 1)
					line.Line.EndPoint = new SolmetorImageLocation(
						line.Line.EndPoint.Row + diff, line.Line.EndPoint.Column);
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetSignals"/>
		/// </summary>
		public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals,
			string baseName, bool useXY, bool englishOnly)
		{
			// The signals cover only the four coordinates, in cell order, starting at
			// CellRange.Location.
			string startRowName;
			string startColumnName;
			string endRowName;
			string endColumnName;
			if (englishOnly)
			{
				if (useXY)
				{
					startRowName = "StartX";
					startColumnName = "StartY";
					endRowName = "EndX";
					endColumnName = "EndY";
				}
				else
				{
					startRowName = "StartRow";
					startColumnName = "StartColumn";
					endRowName = "EndRow";
					endColumnName = "EndColumn";
				}
			}
			else
			{
				if (useXY)
				{
					startRowName = InSightDisplay.LineStartX;
					startColumnName = InSightDisplay.LineStartY;
					endRowName = InSightDisplay.LineEndX;
					endColumnName = InSightDisplay.LineEndY;
				}
				else
				{
					startRowName = InSightDisplay.LineStartRow;
					startColumnName = InSightDisplay.LineStartColumn;
					endRowName = InSightDisplay.LineEndRow;
					endColumnName = InSightDisplay.LineEndColumn;
				}
			}

			SolmetorCellLocation location = CellRange.Location;
            signals.Add(baseName, startRowName, location);
			location.Column++;
            signals.Add(baseName, startColumnName, location);
			location.Column++;
            signals.Add(baseName, endRowName, location);
			location.Column++;
            signals.Add(baseName, endColumnName, location);

			return signals;
		}

		/// <summary>
		/// Retrieve the display name for the type of EasyEditShape.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return InSightDisplay.LineShape;
			}
		}

		/// <summary>
		/// Retrieve the shape name, suitable for internal naming.
		/// </summary>
		public override string BrowseName
		{
			get
			{
				return "Line";
			}
		}
	}
}
