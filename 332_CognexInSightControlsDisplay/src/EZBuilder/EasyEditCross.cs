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
	/// Represents a cross easy edit tool.
	/// </summary>
	public class EasyEditCross : EasyEditRange
	{
		/// <summary>
		/// The size of an 'empty' cross easy build tool.
		/// </summary>
		internal static readonly Size CellSize = new Size(3, 1);
		/// <summary>
		/// mStyle sets which extra columns follow X, Y and angle, both for the label and for the
		/// signals. The single-location constructor leaves it at the enum default.
		/// </summary>
		private readonly EasyEditCrossStyle mStyle;

		/// <summary>
		/// Construct a cross easy build tool.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		public EasyEditCross(SolmetorCellLocation location)
			: base(EasyEditShapes.Cross, new SolmetorCellRange(location, EasyEditCross.CellSize))
		{
		}

		/// <summary>
		/// Construct a cross easy build tool.
		/// </summary>
		/// <param name="location">The location in the spreadsheet of the tool</param>
		/// <param name="cellSize">The cell size of the Easy Build value</param>
		/// <param name="style">The style of the cross</param>
		public EasyEditCross(SolmetorCellLocation location, Size cellSize, EasyEditCrossStyle style)
			: base(EasyEditShapes.Cross, new SolmetorCellRange(location, cellSize))
		{
			mStyle = style;
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetGraphic"/>
		/// </summary>
		public override SolmetorEditableDisplayGraphic GetGraphic(
			SolmetorCellCollection cells, string label,
			EasyEditStatus status, string labelOverride)
		{
			// The cross starts as a placeholder at (50, 50) with angle 0 and 20-pixel arms until
			// Update reads the cells.
			SolmetorGraphicCross graphicCross = new SolmetorGraphicCross(
				CellRange.Location,
				new SolmetorImageLocation(50.0F, 50.0F),
				0.0F, 20.0F, 20.0F, label);

			SolmetorDisplayableCross graphic = new SolmetorDisplayableCross(graphicCross);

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
			SolmetorDisplayableCross disp = editableGraphic as SolmetorDisplayableCross;

			if (disp != null)
			{
				// Get the center of the cross
				SolmetorCellLocation location = disp.CellLocation;
				// A cross has no selector cell. The layout is always [X, Y, angle, optional
				// extra]. Visibility follows the X cell.
				SolmetorCell xCell = cells[location];

				location.Column++;
				SolmetorCell yCell = cells[location];

				location.Column++;
				SolmetorCell angleCell = cells[location];

				// location now sits on the fourth column. It is read as the label cell, and
				// UpdateGraphicColor also receives it.
				location.Column++;

				// X, Y and angle cells must exist and have a float value for the 
				// cross to be valid.
				if (xCell is SolmetorCellFloat && !xCell.Error &&
					yCell is SolmetorCellFloat && !yCell.Error &&
					angleCell is SolmetorCellFloat && !angleCell.Error)
				{
					// All three cells are error-free floats here, so these casts cannot be null.
					SolmetorCellFloat X = xCell as SolmetorCellFloat;
					SolmetorCellFloat Y = yCell as SolmetorCellFloat;
					SolmetorCellFloat Angle = angleCell as SolmetorCellFloat;

					disp.CrossGraphic.Center = new SolmetorImageLocation(X.Value, Y.Value);
					disp.CrossGraphic.Angle = Angle.Value;
					disp.Visible = xCell.Enabled;

					// A label is taken from the cells only for CrossWithLabel. Without an
					// override, a missing, non-string or errored fourth cell leaves the old label
					// unchanged.
					if (mStyle == EasyEditCrossStyle.CrossWithLabel)
					{
						if (labelOverride != null)
						{
							disp.CrossGraphic.Label = labelOverride;
						}
						else
						{
							SolmetorCellString labelCell = cells[location] as SolmetorCellString;
							if (labelCell != null)
							{
								if (!labelCell.Error)
								{
									disp.CrossGraphic.Label = labelCell.Text;
								}
							}
						}
					}

					// update the color
					UpdateGraphicColor(disp, status, cells, location);
				}
				else
				{
					// When any value is invalid, the cross is hidden. Its angle and centre keep
					// their last values.
					disp.Visible = false;
				}
			}
		}

		/// <summary>
		/// <see cref="EasyEditRange.GetSignals"/>
		/// </summary>
		public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
		{
			string rowName;
			string columnName;
			string angleName;
			string scoreName;
			string scaleName;
			string foundName;

			// Unlike the circle, the cross can also expose score, scale and found signals,
			// depending on the style.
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
				angleName = "Angle";
				scoreName = "Score";
				scaleName = "Scale";
				foundName = "Found";
			}
			else
			{
				if (useXY)
				{
					rowName = InSightDisplay.CrossX;
					columnName = InSightDisplay.CrossY;
				}
				else
				{
					rowName = InSightDisplay.CrossRow;
					columnName = InSightDisplay.CrossColumn;
				}
				angleName = InSightDisplay.CrossAngle;
				scoreName = InSightDisplay.CrossScore;
				scaleName = InSightDisplay.CrossScale;
				foundName = InSightDisplay.CrossFound;
			}

			SolmetorCellLocation location = CellRange.Location;
			signals.Add(baseName, rowName, location);

			location.Column++;
			signals.Add(baseName, columnName, location);

			location.Column++;
			signals.Add(baseName, angleName, location);

			// Each extra signal is added only if the cell range has room for it. A range that is
			// too narrow silently drops the extras.
			switch (mStyle)
			{
				case EasyEditCrossStyle.CrossWithScore:
					if (location.Column < CellRange.LastColumn)
					{
						location.Column++;
						signals.Add(baseName, scoreName, location);
					}
					break;

				case EasyEditCrossStyle.CrossWithFound:
					if (location.Column < CellRange.LastColumn)
					{
						location.Column++;
						signals.Add(baseName, foundName, location);
					}
					break;

				case EasyEditCrossStyle.CrossWithScoreScale:
					// Score and scale need two more columns after the angle. With the range at
					// columns 0..4 and the angle at 2, 2 + 2 <= 4 holds.
					if (location.Column + 2 <= CellRange.LastColumn)
					{
						location.Column++;
						signals.Add(baseName, scoreName, location);

						location.Column++;
						signals.Add(baseName, scaleName, location);
					}
					break;

				case EasyEditCrossStyle.CrossWithScoreScaleFound:
					// Score, scale and found need three more columns after the angle, all or
					// nothing.
					if (location.Column + 3 <= CellRange.LastColumn)
					{
						location.Column++;
						signals.Add(baseName, scoreName, location);

						location.Column++;
						signals.Add(baseName, scaleName, location);

						location.Column++;
						signals.Add(baseName, foundName, location);
					}
					break;
			}

			return signals;
		}

		/// <summary>
		/// Retrieve the display name for the type of EasyEditShape.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return InSightDisplay.CrossShape;
			}
		}

		/// <summary>
		/// Retrieve the shape name, suitable for internal naming.
		/// </summary>
		public override string BrowseName
		{
			get
			{
				return "Cross";
			}
		}

		/// <summary>
		/// Determines whether the cross is enabled.
		/// </summary>
		/// <param name="cells"></param>
		/// <returns></returns>
		public bool IsEnabled(SolmetorCellCollection cells)
		{
			// This returns false when the X cell is missing, so an absent cell counts as disabled.
			bool result = false;

			SolmetorCellLocation location = CellRange.Location;

			SolmetorCell xCell = cells[location];
			if (xCell != null)
			{
				result = xCell.Enabled;
			}

			return result;
		}
	}
}
