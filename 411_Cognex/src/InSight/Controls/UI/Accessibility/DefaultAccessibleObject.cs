using System;
using System.Drawing;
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
	/// This class generates accessibility information for RadControls
	/// </summary>
	[ComVisible(true)]
	class DefaultAccessibleObject : RadControlAccessibleObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">Owning control</param>
		/// <param name="name">Name of the control</param>
		public DefaultAccessibleObject(Control owner, string name) : base(owner, name)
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
				Point topLeftLocation = Owner.Parent != null ? Owner.Parent.PointToScreen(Owner.Location) : Owner.Location;
				Rectangle boundingRectangle = new Rectangle(topLeftLocation, Owner.Size);
				return boundingRectangle;
			}
		}
		
		/// <summary>
		/// Returns a child accessibility object based on the index. if it is a panel then the panel will
		/// be wrapped otherwise the control's accesibility object for that index will be used;
		/// if that object is null a new default accessibility object will be returned
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override AccessibleObject GetChild(int index)
		{
			System.Windows.Forms.Control.ControlCollection list = Owner.Controls;
			if(0 > index || index >= list.Count)
				return null;

			System.Windows.Forms.Control control = list[index];
			// Panels are checked first, so they always get a dock-pane wrapper even when they have
			// their own accessibility object.
			if(AccessibleObjectUtility.IsPanelType(control))
			{
				return new RadDockPaneAccessibleObject(control, AccessibleObjectUtility.GetAccessibleName(control));
			}

			if(control.AccessibilityObject == null)
			{
				// Fallback wrapper for a control that offers no accessibility object.
				return new DefaultAccessibleObject(control, AccessibleObjectUtility.GetAccessibleName(control));
			}

			if(string.IsNullOrEmpty(control.AccessibleName))
			{
				// An empty name is filled on both the accessibility object and the control, so
				// later reads from either see the generated name.
				control.AccessibilityObject.Name = AccessibleObjectUtility.GetAccessibleName(control);
				control.AccessibleName = AccessibleObjectUtility.GetAccessibleName(control);
			}

			// Returns the control's own accessibility object, not a wrapper, so its name and role
			// come from that control.
			return control.AccessibilityObject;

		}

		/// <summary>
		/// returns the child count of this object which is the count of the controls
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override int GetChildCount()
		{
			return Owner.Controls.Count;
		}
	}
}
