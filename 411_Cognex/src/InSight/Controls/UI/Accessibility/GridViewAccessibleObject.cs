using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
	/// <summary>
	/// Table-level accessible object. Child 0 is always the header slot, and data row k of
	/// Grid.Rows is child k+1.
	/// </summary>
	[ComVisible(true)]
	public class GridViewAccessibleObject : Control.ControlAccessibleObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GridViewAccessibleObject"/> class.
		/// </summary>
		/// <param name="grid">The grid to associate this object to</param>
		public GridViewAccessibleObject(RadGridView grid)
			: base(grid)
		{
			Grid = grid;
			//we need to make sure we have an accessible name set here so that the default for the accessibility classes
			//are correct. We can get any set one from the designer so let us grab it first the control, but we need to check for an empty name
			//and try to generate on from the framework if this happens
			Grid.AccessibleName = AccessibleObjectUtility.GetAccessibleName(Grid);
			string s = string.Format("This is the GridView with control name '{0}'", grid.Name);
			Grid.AccessibleDescription = s;
		}

		/// <summary>
		/// Return the grid object this object is associated with.
		/// </summary>
		public RadGridView Grid { get; protected set; }

		/// <summary>
		/// Get the name this object uses for accessibility. This is simply the name that any accessibility client
		/// will invoke to get a friendly readable name for this object
		/// </summary>
		public override string Name
		{
			get
			{
				// Reads through to the control, so the setter, the constructor and designer values
				// all share one name.
				return Grid.AccessibleName;
			}
			set
			{
				Grid.AccessibleName = value;
			}
		}

		/// <summary>
		/// This method grabs or returns a built description (if you used the standard control naming structure we setup for 
		/// Cognex) for this object where the description is what the object really is (ie: This is the Grid)
		/// This is used by accessibility to explain what the grid really is
		/// </summary>
		public override string Description
		{
			get
			{
				return string.Format("This is the {0}.", Name);
			}
		}

		/// <summary>
		/// The role of this object for other objects (this is useful across all frameworks and is a consistent way in 
		/// which you can determine what the object really is).
		/// This returns a Table object for all <see cref="RadGridView"/>
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{
				return AccessibleRole.Table;
			}
		}

		/// <summary>
		/// Get the number of children, in this case the row count +1 (for the header row)
		/// </summary>
		/// <returns></returns>
		public override int GetChildCount()
		{
			// The header slot is counted even when there is no header row, in which case
			// GetChild(0) returns null. Example: 3 data rows give 4 children.
			return Grid.Rows.Count + 1;
		}

		/// <summary>
		/// Returns the child from the index passed in. If the index is 0, the header row is returned if any; otherwise
		/// the row at the respective index is returned
		/// </summary>
		/// <param name="index">The index to retrieve the child from</param>
		/// <returns>The child at the index if any; null otherwise</returns>
		public override AccessibleObject GetChild(int index)
		{
			if(index == 0)
			{
				// MasterView may be null. GetRowAccessibleObject turns a null header into a null
				// child.
				GridViewRowInfo header = Grid.MasterView?.TableHeaderRow;
				var retval = GetRowAccessibleObject(header);
				return retval;
			}
			else if(0 < index && index < GetChildCount())
			{
				// Shifts past the header slot, so child 1 is Grid.Rows[0].
				GridViewRowInfo rowInfo = Grid.Rows[index - 1];
				return GetRowAccessibleObject(rowInfo);
			}
			return null;
		}

		/// <summary>
		/// Returns a new instance of a GridViewRowAccessibleObject from the data passed in
		/// </summary>
		/// <param name="rowInfo"></param>
		/// <returns></returns>
		public virtual GridViewRowAccessibleObject GetRowAccessibleObject(GridViewRowInfo rowInfo)
		{
			if(rowInfo != null)
			{				
				// A new wrapper is created per call, so callers cannot rely on reference identity
				// between lookups.
				return new GridViewRowAccessibleObject(rowInfo, Grid, this);		
			}

			return null;
		}

		/// <summary>
		/// Accessibility navigation for this object:
		/// <para>
		/// <see cref="AccessibleNavigation.Down"/> and <see cref="AccessibleNavigation.FirstChild"/>: Returns the first child of this grid
		/// </para>
		/// <para>
		/// <see cref="AccessibleNavigation.LastChild"/>: Returns the last child of this grid
		/// </para>
		/// All other directions return null
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			if(navdir == AccessibleNavigation.Down || navdir == AccessibleNavigation.FirstChild)				
			{
				return GetChild(0);
			}
			else if(navdir == AccessibleNavigation.LastChild)
			{
				// With no data rows this is child 0, the header slot.
				return GetChild(GetChildCount() - 1);
			}

			return null;

		}

		/// <summary>
		/// Return the bounding box of this object.
		/// Note that the x,y from this method is relative to the desktop where as {@link System.Windows.Forms.Control#getBounds()} returns
		/// the x,y of the control relative to its parent.
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				return GetRectangle();
			}
		}

		/// <summary>
		/// Helper method to get the rectangle that makes up this object in the UI
		/// </summary>
		/// <returns></returns>
		public Rectangle GetRectangle()
		{
			var tableElement = Grid.GridViewElement;

			//the default row invalid rectangle
			Point p = new Point(0, 0);
			Size s = new Size(0,0);
			// Without a GridViewElement the bounds are an empty rectangle at 0,0.
			if(tableElement != null)
			{
				p = tableElement.PointToScreen(Point.Empty);
				s = tableElement.Size;
			}
			return new Rectangle(p.X, p.Y, s.Width, s.Height);
		}
	}
}
