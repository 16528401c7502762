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
	/// Exposes a RadLabelElement, which is not a control. The base gets the hosting control from
	/// the element tree, so ElementTree must be set before construction.
	/// </summary>
	[ComVisible(true)]
	class LabelElementAccessibleObject : RadControlAccessibleObject
	{
		private readonly RadLabelElement mOwner;
		private readonly string mFallbackName;

		/// <summary>
		/// The object this accessibility model represents
		/// </summary>
		public override object OwnerElement
		{
			get
			{
				return mOwner;
			}
		}

		/// <summary>
		/// The accessibility role of this object which is a static text element 
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{
				return AccessibleRole.StaticText;
			}
		}

		/// <summary>
		/// The accessible state of this object which is always ReadOnly
		/// </summary>
		public override AccessibleStates State
		{
			get
			{
				// Returns only ReadOnly. Flags such as focus or visibility from the base are never
				// reported.
				return AccessibleStates.ReadOnly;
			}
		}

		/// <summary>
		/// The name of this accessibility object
		/// </summary>
		public override string Name
		{
			get
			{
				string accessibleName = mOwner.AccessibleName;
				return string.IsNullOrEmpty(accessibleName) ? mFallbackName : accessibleName;
			}
			set
			{
				mOwner.AccessibleName = value;
			}
		}

		/// <summary>
		/// The description of this accessibility object
		/// </summary>
		public override string Description
		{
			get
			{
				return mOwner.AccessibleDescription;
			}
		}

		/// <summary>
		/// The accessible bounds of this object
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				// ControlBoundingRectangle is relative to the hosting control, so that control
				// converts it to screen coordinates. The size is the element's own.
				Point topLeftLocation = mOwner.ElementTree.Control.PointToScreen(mOwner.ControlBoundingRectangle.Location);
				return new Rectangle(topLeftLocation, mOwner.Size);
			}
		}
		
		/// <summary>
		/// Creates a new instance of the LabelElementAccessibleObject
		/// </summary>
		/// <param name="owner">The RadLabelElement to create an accessibility model for</param>
		/// <param name="name">The name to use if no accessible name is available</param>
		public LabelElementAccessibleObject(RadLabelElement owner, string name) : base(owner.ElementTree.Control, name)
		{
			mOwner = owner;
			mFallbackName = name;
		}
	}
}
