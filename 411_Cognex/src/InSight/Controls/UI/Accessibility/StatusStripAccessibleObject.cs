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
	/// Lists the strip's RadItems as children. Each lookup builds a new wrapper for the item at
	/// that index.
	/// </summary>
	[ComVisible(true)] 
	class StatusStripAccessibleObject : RadControlAccessibleObject
	{
		private readonly RadStatusStrip owner;
				
		/// <summary>
		/// The role of this object which is always AccessibleRole.StatusBar
		/// </summary>
		public override AccessibleRole Role
		{
			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				return AccessibleRole.StatusBar;
			}
		}
		
		/// <summary>
		/// The name of this object which is the description of this objects (<see cref="Description"/>) state plus the name of the RadStatusStrip that this object represents
		/// </summary>
		public override string Name
		{
			[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				// Joined with no separator. Example: "Status" and "Ready" read as "StatusReady".
				return Description  + owner.Text;
			}
			set
			{
				owner.Name = value;
			}
		}

		/// <summary>
		/// Return a RadStatusStrip
		/// </summary>
		public override object OwnerElement
		{
			get
			{
				return owner;
			}
		}

		/// <summary>
		/// Get the bounding rectangle of this object relative to the screen, virtually the whole status bar
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				// The location comes from the status bar element, converted through the hosting
				// control. Width and height are the whole control's.
				Point topLeftLocation = owner.ElementTree.Control.PointToScreen(owner.StatusBarElement.ControlBoundingRectangle.Location);
				Rectangle boundingRectangle = new Rectangle(topLeftLocation, owner.Size);
				return boundingRectangle;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusStripAccessibleObject"/> class. 
		/// </summary>
		/// <param name="owner">The RadStatusStrip this object is for</param>
		/// <param name="name">The name to use if the owners name is invalid</param>
		public StatusStripAccessibleObject(RadStatusStrip owner, string name) : base(owner, name)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Get the accessibility object for the indicated index object. This will gather the RadElement from
		/// the owner's RadItems at the index requested and convert it to an equivalent accessibility object which can then
		/// be used with the respective framework.
		/// NOTE: Some RadElements do not currently convert to accessibility object properly. This is because they may not be
		///		children or the child is not detected properly by this programming model. However, the accessibility will
		///		still work as is where we can, and here we can tell accessibility something is the element (<see cref="RadElement"/>) but technically
		///		it is a <see cref="AccessibleRole.StatusBar"/>, therefore the accessibility data will be invalid
		/// </summary>
		/// <param name="index">The index of the <see cref="RadElement"/> to get the accessibility data for</param>
		/// <returns>The accessibility object that represents the <see cref="RadElement"/> at the given index if any, "StatusBar" if not</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override AccessibleObject GetChild(int index)
		{
			// There is no range check here, so the index must lie within 0..Items.Count-1 as
			// reported by GetChildCount.
			RadElement element = owner.Items[index];

			// Order matters here. A more specific element type must be tested before any type it
			// derives from, or the broader branch would take it.
			if(element is RadCheckBoxElement)
			{
				// Check boxes get a position-based name, e.g. index 2 gives "RadCheckBoxElement at
				// position 2". Other branches pass element.Name.
				return new CheckBoxElementAccessibleObject((RadCheckBoxElement)element, "RadCheckBoxElement at position " + index);
			}

			if(element is RadButtonElement)
			{
				return new ButtonElementAccessibleObject((RadButtonElement)element, element.Name);
			}

			if (element is RadTextBoxElement)
			{
				// The wrapper is built on the inner TextBoxItem and is given no name.
				return new TextBoxElementAccessibleObject(((RadTextBoxElement)element).TextBoxItem);
			}

			if(element is RadLabelElement)
			{
				return new LabelElementAccessibleObject((RadLabelElement)element, element.Name);
			}

			if(element is RadDropDownButtonElement)
			{
				return new DropDownButtonElementAccessibleObject((RadDropDownButtonElement)element, element.Name);
			}

			// Any other item type falls back to a generic wrapper with this strip as its parent.
			return new StatusStripItemAccessibleObject(owner.Items[index], this, owner.Items[index].Name);
		}

		/// <summary>
		/// Return the child count of the object
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public override int GetChildCount()
		{
			return owner.Items.Count;
		}		
	}
}
