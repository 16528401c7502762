using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Accessibility
{
	/// <summary>
	/// This class generates accessibility information for a docking group container
	/// </summary>
	[ComVisible(true)]
	class RadDockPaneAccessibleObject : RadControlAccessibleObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">Owning control</param>
		/// <param name="name">Name of the control</param>
		public RadDockPaneAccessibleObject(Control owner, string name) : base(owner, name)
		{
			// No role is passed, so Role reports whatever role the control ends up with.
			AccessibleObjectUtility.SetAccessiblePropertiesForControl(Owner);
		}

		/// <summary>
		/// Get the accessible role of this object
		/// </summary>
		public override AccessibleRole Role
		{

			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				return Owner.AccessibleRole;
			}
		}

		/// <summary>
		/// The name of the object
		/// </summary>
		public override string Name
		{
			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				return Owner.AccessibleName;
			}
			set
			{
				Owner.AccessibleName = value;
			}
		}

		/// <summary>
		/// Get the owner element
		/// </summary>
		public override object OwnerElement
		{
			get { return Owner; }
		}

		/// <summary>
		/// Accessible bounds of this object
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				Point topLeftLocation = Owner.Parent != null ? Owner.Parent.PointToScreen(Owner.Location) : Owner.PointToScreen(Point.Empty);
				Rectangle boundingRectangle = new Rectangle(topLeftLocation, Owner.Size);
				return boundingRectangle;
			}
		}
		
		/// <summary>
		/// Tells how many children this object can have which in the case of the RadDockPane
		/// it is the count of the children in the object
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override int GetChildCount()
		{			
			// Children() is enumerated once to count and again in GetChild, so each lookup walks
			// the sequence up to the index.
			return Owner.Children().Count();
		}

		/// <summary>
		/// Returns a child accessibility object based on the index. 
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override AccessibleObject GetChild(int index)
		{
			// Out-of-range indices give null before any element is fetched.
			if (0 > index || index >= GetChildCount())
				return null;

			// The child may be any control type, so the utility chooses its wrapper.
			var children = Owner.Children();

			//obtains the desired child by the given index
			Control control = children.ElementAt(index);			
			//gets an accessible object for the containing control
			AccessibleObject accessibilityObject = AccessibleObjectUtility.GetAccessibleObjectForUnknownControlType(control);

			return accessibilityObject;
		}
	}
}
