using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
	/// <summary>
	/// Accessible wrapper for one grid row. The grid object builds a fresh instance on every
	/// GetChild call, so lookups never return the same reference twice.
	/// </summary>
	[ComVisible(true)]
	public class GridViewRowAccessibleObject : Control.ControlAccessibleObject
	{
		/// <summary>
		/// This is the AccessibleObject of the parent of this row <see cref="GridViewAccessibleObject"/>
		/// </summary>
		protected readonly GridViewAccessibleObject mParent;

		/// <summary>
		/// Initializes a new instance of the <see cref="GridViewRowAccessibleObject"/> class.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="owner"></param>
		/// <param name="parent"></param>
		public GridViewRowAccessibleObject(GridViewRowInfo row, RadGridView owner, GridViewAccessibleObject parent)
			: base(owner)
		{
			this.Row = row;
			this.Grid = owner;
			this.mParent = parent;

			// Only the table header row is a GridViewTableHeaderRowInfo. Every data row leaves
			// IsHeaderRow false.
			GridViewTableHeaderRowInfo test = row as GridViewTableHeaderRowInfo;

			this.IsHeaderRow = test != null;

			// The name is built once here and never refreshed. Example: the third data row of a
			// group whose header is "Line A" becomes "Line A Row 2", and ungrouped it is "Row 2".
			// A row that IndexOf cannot find in Grid.Rows gets "Row -1".
			this.AccessibleName =(row.Group == null ? "" : row.Group.Header + " ") + 
				(this.IsHeaderRow ? "Header Row" : string.Format("Row {0}", this.Grid.Rows.IndexOf(row)));
		}

		/// <summary>
		/// Return the grid that this object represents
		/// </summary>
		public RadGridView Grid { get; }

		/// <summary>
		/// Return the underlying row Info object
		/// </summary>
		public GridViewRowInfo Row { get; }

		/// <summary>
		/// gets/sets if the row is a header row
		/// </summary>
		public bool IsHeaderRow { get; protected set; }

		/// <summary>
		/// This is a property created to be the name we want to display in the accessibility layer for accessibility
		/// this is needed so the rows are named, but we already have a method of naming rows: <see cref="GridViewRowInfo.Group"/>, 
		/// which is what the rows are grouped by. This means that some
		/// rows are grouped and thus need separate names for accessibility purposes
		/// </summary>
		public string AccessibleName { get; protected set; }

		/// <summary>
		/// The name of the row according to accessibility. Format: Row {0}
		/// </summary>
		public override string Name
		{
			get
			{
				return AccessibleName;
			}
			// Writes are ignored, so the name stays the value that GetRowIndex matches against.
			set
			{
				//do not allow name setting as it is a readonly value by design					
			}
		}

		/// <summary>
		/// Returns the description of the screen like: This is the {0}
		/// </summary>
		public override string Description
		{
			get
			{
				return string.Format("This is the {0}.", Name);
			}
		}

		/// <summary>
		/// Returns <see cref="AccessibleRole.Row"/> since that is considered the proper 
		/// role for this object for accessibility
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{
				return AccessibleRole.Row;
			}
		}

		/// <summary>
		/// Get the bounds of the row
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				return GetRowRectangle();
			}
		}

		/// <summary>
		/// Override the base parent since we know what the parent of this control will be--the parent passed into 
		/// the constructor of this class
		/// </summary>
		public override AccessibleObject Parent
		{
			get
			{
				return mParent;
			}
		}

		/// <summary>
		/// Get the child of this row that is focused.
		/// <para>
		/// NOTE: We do not have sub members so we return this row if it is the current row, otherwise return null
		/// </para>
		/// </summary>
		/// <returns></returns>
		public override AccessibleObject GetFocused()
		{
			// This is a reference comparison. Only the grid's current row reports itself as
			// focused.
			if(Grid.CurrentRow != Row)
			{
				return null;
			}
			return this;
		}

		/// <summary>
		/// Get the grid child that is selected. Technically in this grid this can only be one row so check if we are currently
		/// selected and return that row
		/// </summary>
		/// <returns></returns>
		public override AccessibleObject GetSelected()
		{
			if(Grid.CurrentRow != Row)
				return null;
			return this;
		}

		/// <summary>
		/// Tell this object how many children it has
		/// </summary>
		/// <returns></returns>
		public override int GetChildCount()
		{
			return Row.Cells.Count;
		}

		/// <summary>
		/// Get the child from the index passed in
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override AccessibleObject GetChild(int index)
		{

			// Valid indices are 0..Count-1. Anything else, including any index on a row with no
			// cells, yields null.
			if(0 <= index && index < GetChildCount())
			{
				GridViewCellInfo cellInfo = Row.Cells[index];
				return GetCellAccessibleObject(cellInfo, this);
			}
			return null;
		}

		/// <summary>
		/// Creates a new instance of GridViewCellAccessibleObject from the information that we pass into it.
		/// </summary>
		/// <param name="cellInfo"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		public GridViewCellAccessibleObject GetCellAccessibleObject(GridViewCellInfo cellInfo, GridViewRowAccessibleObject parent)
		{
			if(cellInfo != null)
			{		
				return new GridViewCellAccessibleObject(cellInfo, Grid, this);				
			}
			return null;
		}

		/// <summary>
		/// Since we do not have a row index created by telerik (yet?) this method will return the
		/// index of this row from the various rows in the <see cref="mParent"/> object
		/// </summary>
		/// <returns>The index from the parent row collection that looks equal to this row if any, -1 otherwise</returns>
		private int GetRowIndex()
		{
			// Matching is by Name, so the result is the parent's child index (header at 0, data
			// row k at k+1), not the Grid.Rows index. The first child with an equal name wins.
			for(int i = 0; i < mParent.GetChildCount(); i++)
			{
				AccessibleObject obj = mParent.GetChild(i);

				if(obj == null)
				{
					continue;
				}

				if(string.Equals(Name, obj.Name))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// We currently support 6 events:
		/// <para>
		/// <see cref="AccessibleNavigation.Down"/>: Will get the first child of this row
		/// </para>		
		/// <para>
		/// <see cref="AccessibleNavigation.Right"/>: or <see cref="AccessibleNavigation.Next"/>: will get the row below this one if any
		/// </para>
		/// <para>
		/// <see cref="AccessibleNavigation.Up"/>: will get the parent of this object (this will be a grid object)
		/// </para>
		/// <para>
		/// <see cref="AccessibleNavigation.Left"/>: or <see cref="AccessibleNavigation.Previous"/>: will get the row above this one if any
		/// </para>
		/// <para>
		/// <see cref="AccessibleNavigation.FirstChild"/>: will return the first child of the row
		/// </para>
		/// <para>
		/// <see cref="AccessibleNavigation.LastChild"/>: will return the last child of the row
		/// </para>
		/// All other navigation events are not supported
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			switch(navdir)
			{
				case AccessibleNavigation.Down:
					return GetChild(0);	
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
					// If this row is not found, GetRowIndex is -1 and Next asks the parent for
					// child 0. On the last row the index passes the end and the parent returns
					// null.
					return mParent.GetChild(GetRowIndex() + 1);
				case AccessibleNavigation.Up:
					return mParent;
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Previous:
					// From the header row (index 0) this asks for -1, which the parent answers
					// with null.
					return mParent.GetChild(GetRowIndex() - 1);
				case AccessibleNavigation.FirstChild:					
					return GetChild(0);
				case AccessibleNavigation.LastChild:
					// With no cells this asks for -1 and gets null.
					return GetChild(GetChildCount() - 1);
				default:
					return null;
			}
		}

		/// <summary>
		/// Get the visual row element
		/// </summary>
		public GridRowElement GetRowElement()
		{
			var elements = Grid?.TableElement?.VisualRows;
			if(elements == null)
				return null;

			// Matching is by RowInfo equality. A row with no element among VisualRows gets null.
			return elements.FirstOrDefault(r => r.RowInfo.Equals(Row));
		}

		/// <summary>
		/// Search and get the rectangle that bounds this row in the grid display based on its location in the grid.
		/// </summary>
		public Rectangle GetRowRectangle()
		{
			var rowElement = GetRowElement();

			//the default row invalid rectangle
			Point p = new Point(0, 0);
			Size s = new Size(0,0);
			// Without a visual element the bounds stay an empty rectangle at 0,0 instead of
			// failing.
			if(rowElement != null)
			{    
				p = rowElement.PointToScreen(Point.Empty);

				s = rowElement.Size;
			}
			return new Rectangle(p.X, p.Y, s.Width, s.Height);
		}

		/// <summary>
		/// Convert this object to a  string
		/// </summary>
		/// <returns>The converted string</returns>
		public override string ToString()
		{
			return "GridViewRowAccessibleObject: '" + Name + "'";
		}
	}
}
