using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using System.Windows.Automation.Provider;

namespace Cognex.InSight.Controls.UI.Accessibility
{
	/// <summary>
	/// Wraps a RadButtonBase and also exposes its text as a UI Automation value.
	/// </summary>
	[ComVisible(true)]
	class ButtonAccessibleObject : RadControlAccessibleObject, IValueProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonAccessibleObject"/> class.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		public ButtonAccessibleObject(RadButtonBase owner, string name) : base(owner, name)
		{
			// Derived constructors run after this one and may call the utility again with their
			// own role.
			AccessibleObjectUtility.SetAccessiblePropertiesForControl(Owner, AccessibleRole.PushButton);
		}

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override void DoDefaultAction()
		{
			((RadButtonBase)Owner).PerformClick();
		}

		/// <summary>
		/// Get the accessible state of this object which for a RadButton should be based on state
		/// </summary>
		public override AccessibleStates State
		{
			get
			{
				AccessibleStates retState = base.State;
				RadButtonBase button = (RadButtonBase)Owner;
				// Pressed is set only while the mouse is held down on the button element.
				bool mouseDown = ((RadButtonBase)Owner).ButtonElement.IsMouseDown;
				if(mouseDown)
				{
					retState = retState | AccessibleStates.Pressed;
				}
				return retState;
			}
		}

		#region IValueProvider Members

		/// <summary>
		/// Get the value that this button models, this is the text on it technically
		/// </summary>
		public override string Value
		{
			get
			{
				// Value is the visible text, so writing it through SetValue relabels the button on
				// screen.
				return Owner.Text;
			}

			set
			{
				SetValue(value);
			}
		}

		#endregion

		#region Implemented abstract members of ManagedAccessibilityObject

		/// <summary>
		/// Get the accessible role of this object which for a RadButton should be a PushButton
		/// </summary>
		public override AccessibleRole Role
		{
			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				// Follows whatever role is left on the control, either by the utility or by the
				// designer.
				return Owner.AccessibleRole;
			}
		}

		/// <summary>
		/// Get the accessible name of this object which for a RadButton should be the manual name entered for it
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
				// Writes through to the control, so Name always reflects Owner.AccessibleName.
				Owner.AccessibleName = value;
			}
		}

		/// <summary>
		/// Get the owning element of this accessible object which for a RadButton should be the RadButton.
		/// </summary>
		public override object OwnerElement
		{
			get
			{
				return Owner;
			}
		}

		/// <summary>
		/// Get the accessible bounds this object inhabits
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				Point topLeftLocation = Owner.PointToScreen(Point.Empty);
				Rectangle boundingRectangle = new Rectangle(topLeftLocation, Owner.Size);
				return boundingRectangle;
			}
		}

		/// <summary>
		/// Get the child accessible object of the owner's control at the index specified, or null if
		/// the index is out of range
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override AccessibleObject GetChild(int index)
		{
			System.Windows.Forms.Control.ControlCollection list = Owner.Controls;
			// Indices outside 0..Count-1 give null instead of throwing.
			if(0 > index || index >= list.Count)
				return null;

			System.Windows.Forms.Control control = list[index];

			// Only hosted WinForms controls are listed as children. Elements drawn inside the
			// button are not.
			return AccessibleObjectUtility.GetAccessibleObjectForUnknownControlType(control);
		}

		/// <summary>
		/// Get the child count of this object which is the count of the owner's controls
		/// </summary>
		/// <returns></returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override int GetChildCount()
		{
			return Owner.Controls.Count;
		}
		#endregion

		#region IValueProvider Members

		/// <summary>
		/// Sets the value by setting the text of the RadButton
		/// </summary>
		/// <param name="value"></param>
		public void SetValue(string value)
		{
			Owner.Text = value;
		}

		/// <summary>
		/// Returns false; the value can be set through the text of the button
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				// Always false, so UI Automation clients may rewrite the button text through
				// SetValue.
				return false;
			}
		}

		#endregion
	}
}
