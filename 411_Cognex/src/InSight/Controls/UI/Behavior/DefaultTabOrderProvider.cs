/*
 * Works out the order in which a container's child controls should take focus. Children of a
 * TableLayoutPanel are sorted by cell row, then column. Children of any other container are sorted
 * by on-screen position, and controls whose tops lie within PositionTolerance pixels of each other
 * count as one row. Controls that IsTabImportantControl rejects are then dropped from the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;

namespace Cognex.InSight.Controls.UI.Behavior
{
	public class DefaultTabOrderProvider : ITabOrderProvider
	{
		public const int PositionTolerance = 12;

		public Control[] GetChildrenInTabOrder(Control parentControl)
		{
			var tableLayoutPanel = parentControl as TableLayoutPanel;

			var controls = parentControl.Controls.Cast<Control>();
			IEnumerable<Control> byPosition = tableLayoutPanel != null
												  ? SortByTablePosition(tableLayoutPanel, controls)
												  : SortByPosition(controls, PositionTolerance);
			return byPosition.Where(IsTabImportantControl).ToArray();
		}

		private IEnumerable<Control> SortByPosition(IEnumerable<Control> controls, int tolerance)
		{
		    var points = controls
		        .Select(c => new { Control = c, Point = c.PointToScreen(Point.Empty) })
		        .OrderBy(c => c.Point.Y)
		        .ThenBy(c => c.Point.X)
		        .ToList();

		    int lowPoint = 0;
		    // lowPoint holds the Y of the current row's first control, and a control within
		    // tolerance is snapped to it so that the re-sort orders that row by X. For example,
		    // with tops 100, 108 and 115 and tolerance 12, 108 snaps to 100 (difference 8), while
		    // 115 (difference 15) starts a new row. The lambda changes lowPoint, so it depends on
		    // running once over the Y-sorted list, in order.
		    points = points.Select(p =>
		                               {
                                            if(Math.Abs(p.Point.Y - lowPoint) <= tolerance) return new { p.Control, Point = new Point(p.Point.X, lowPoint) };
		                                    lowPoint = p.Point.Y;
                                            return p;
		                               }).OrderBy(p => p.Point.Y).ThenBy(p => p.Point.X).ThenBy(p => p.Control.TabIndex).ToList();
		    return points.Select(p => p.Control);
		}

        private IEnumerable<Control> SortByTablePosition( TableLayoutPanel tableLayoutPanel, IEnumerable<Control> controls )
        {
            // OrderBy is stable, so controls sharing a cell keep their order from the Controls
            // collection.
            IEnumerable<Control> byPosition =
                controls.Select(
                    control => new { control, position = tableLayoutPanel.GetCellPosition(control) }).
                    OrderBy(a => a.position.Row).
                    ThenBy(a => a.position.Column).
                    Select(a => a.control);
            return byPosition;
        }

		public static bool IsTabImportantControl(Control control)
		{
			bool notTabImportant = control is System.Windows.Forms.Label ||
											control is Label ||
											!IsTabStop(control);
			return !notTabImportant;
		}

		public static bool IsTabStop(Control control)
		{
			// A DropDownList counts as a tab stop whatever its TabStop value is.
			return control is DropDownList || control.TabStop;
		}
	}
}
