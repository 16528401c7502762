using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	/// <summary>
	/// Represents a point easy edit tool.
	/// </summary>
	internal class EasyEditPoint : EasyEditRange
	{
		/// <summary>
		/// The default cell size is 2 columns wide by 1 row.
		/// </summary>
		static readonly Size DefaultCellSize = new Size(2, 1);

		/// <summary>
		/// mEditableText picks the graphic type in GetGraphic. The text fields are set only by the
		/// text constructor.
		/// </summary>
		private readonly bool mEditableText;
		private readonly String mText;
		private readonly SizeF mTextSize;
		private readonly SolmetorCellLocation mTextLocation;

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		/// <param name="text">The default text</param>
		/// <param name="textSize">The x and y sizes of the text box</param>
		/// <param name="textLocation">The location of the text value in the spreadsheet</param>
		public EasyEditPoint(SolmetorCellLocation location,
			String text, SizeF textSize, SolmetorCellLocation textLocation)
			: base(EasyEditShapes.Point, new SolmetorCellRange(location, EasyEditPoint.DefaultCellSize))
		{
			// The text variant always uses the default two-column range, whatever the cell layout
			// is.
			mEditableText = true;
			mText = text;
			mTextSize = textSize;
			mTextLocation = textLocation;
		}

		/// <summary>
		/// Easy build point tool constructor.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		public EasyEditPoint(SolmetorCellLocation location)			
			: this(location, EasyEditPoint.DefaultCellSize)
		{
		}

		/// <summary>
		/// Easy build point tool constructor.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		/// <param name="cellSize">The cell size of the Easy Build value</param>
		public EasyEditPoint(SolmetorCellLocation location, Size cellSize)
			: base(EasyEditShapes.Point, new SolmetorCellRange(location, cellSize))
		{
			mEditableText = false;
		}

		/// <summary>
		/// Retrieve the display name for the type of EasyEditShape.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return InSightDisplay.PointShape;
			}
		}

		/// <summary>
		/// Retrieve the shape name, suitable for internal naming.
		/// </summary>
		public override string BrowseName
		{
			get
			{
				return "Point";
			}
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetGraphic"/>
		/// </summary>
		public override SolmetorEditableDisplayGraphic GetGraphic(
			SolmetorCellCollection cells, string label,
			EasyEditStatus status, string labelOverride)
		{
			SolmetorGraphicPoint graphicPoint = new SolmetorGraphicPoint(
				CellRange.Location,
				new SolmetorImageLocation(50.0F, 50.0F), label);

			// In text mode the point is drawn as editable text placed at mTextLocation. Otherwise
			// it is a plain point.
			SolmetorEditableDisplayGraphic graphic;
			if (mEditableText)
			{
				graphic = new SolmetorDisplayableEditableText(graphicPoint, 
					mText, mTextSize, mTextLocation);
			}
			else
			{
				graphic = new SolmetorDisplayablePoint(graphicPoint);
			}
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
			// Exactly one of these casts can succeed. Other graphic types are ignored.
			SolmetorDisplayablePoint disp = editableGraphic as SolmetorDisplayablePoint;
			SolmetorDisplayableEditableText textDisp = editableGraphic as SolmetorDisplayableEditableText;

			if (disp != null || textDisp != null)
			{
				// the edit flags
				SolmetorEditFlags editFlags = new SolmetorEditFlags();
				// Get the center of the point
				SolmetorCellLocation location = editableGraphic.CellLocation;
				SolmetorCell cell = cells[location];

				// The layout is either [selector, row, column] or [row, column]. The selector
				// supplies the edit flags.
				SolmetorCellEditPoint editCell = cell as SolmetorCellEditPoint;
				if (editCell != null)
				{
					// then the cell returned is a SolmetorCellEditPoint
					editFlags = editCell.EditFlags;
					// move off the selector
					location.Column++;
					// get the center X
					cell = cells[location];
				}

				location.Column++;
				SolmetorCell rowCell = cells[location];
				location.Column++;

				if (cell is SolmetorCellFloat && !cell.Error &&
					rowCell is SolmetorCellFloat && !rowCell.Error)
				{
					SolmetorCellFloat row = cell as SolmetorCellFloat;
					SolmetorCellFloat column = rowCell as SolmetorCellFloat;

					// Only the concrete graphic that exists is moved.
					if (disp != null)
					{
						disp.Location = new SolmetorImageLocation(row.Value, column.Value);
					}
					else
					{
						textDisp.Location = new SolmetorImageLocation(row.Value, column.Value);
					}
					if (editCell != null)
					{
						// The label override and the cell text apply only to plain points. A text
						// graphic takes its label from its text cell.
						if (labelOverride != null)
						{
							if (disp != null)
							{
								disp.PointGraphic.Label = labelOverride;
							}
						}
						else if (disp != null && 
							!editCell.Text.Equals(InSightDisplay.PointCellDefaultName))
						{
							disp.PointGraphic.Label = editCell.Text;
						}
						editableGraphic.Visible = (editCell as SolmetorCell).Enabled;
					}
					else
					{
						editableGraphic.Visible = cell.Enabled;
					}
					if (textDisp != null)
					{
						// A failure while reading the text cell is logged and skipped, so the rest
						// of the update still runs.
						try
						{
							textDisp.Label = cells[textDisp.TextLocation].Text;
						}
						catch (Exception e)
						{
							ExceptionHelper.LogAndDebug(e);
						}

						// A text graphic is always movable only, replacing any selector flags. Its
						// visibility comes from isEnabled, overriding the cell-based value set
						// above.
						editFlags = SolmetorEditFlags.Location;
						textDisp.Visible = isEnabled;
					}

					// location is one column past the column cell here, and that is the cell
					// passed for colour.
					this.UpdateGraphicColor(editableGraphic, status, cells, location);
				}
				else
				{
					editableGraphic.Visible = false;
				}
				// On invalid values the graphic is hidden, but its flags are still set.
				editableGraphic.EditFlags = editFlags;
			}
		}

        /// <summary>
        /// <see cref="EasyEditRange.GetSignals"/>
        /// </summary>
        public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
		{
			string rowName;
			string columnName;
			if (englishOnly)
			{
				if (useXY)
				{
					rowName = "X"; // don't really need english text at this point
					columnName = "Y"; // don't really need english text at this point
				}
				else
				{
					rowName = "Row";
					columnName = "Column";
				}
			}
			else
			{
				if (useXY)
				{
					rowName = InSightDisplay.PointX;
					columnName = InSightDisplay.PointY;
				}
				else
				{
					rowName = InSightDisplay.PointRow;
					columnName = InSightDisplay.PointColumn;
				}
			}

			// The row and column signals use the first two range cells, with no selector offset.
			SolmetorCellLocation location = CellRange.Location;
            signals.Add(baseName, rowName, location);
			location.Column++;
            signals.Add(baseName, columnName, location);

			return signals;
		}
	}
}
