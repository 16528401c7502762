#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.InSight.Controls;
using TD.SandBar;

#endregion

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Keeps this type out of COM registration even when the assembly is COM-visible.
	/// </summary>
	[ComVisible(false)]
	public class ColorMenu : DropDownMenuItem
	{
		public ColorMenu() 
		{
		}

		/// <summary>
		/// Overridden to test for supported child types, and throw 
		/// <see cref="InvalidCastException"/> if children do not match 
		/// the expected type.
		/// </summary>
		protected override Type DefaultChildType
		{
			get { return typeof (ColorMenuItem); }
		}

		#region Popup Menu Implementation

		/// <summary>
		/// Returns an instance of the popup control used by menu instances to display their sub-items.
		/// Overridden to return a <see cref="ColorMenuPopup"/>
		/// </summary>
		/// <param name="host">The host creating the popup control.</param>
		/// <returns>A <see cref="ColorMenuPopup"/>.</returns>
		protected override PopupMenu CreatePopupMenu(IPopupMenuHost host) {
			// Besides the child type, this is the only way the menu differs from DropDownMenuItem:
			// its sub-items are shown in a ColorMenuPopup.
			return new ColorMenuPopup(this, host);
		}

		#endregion
	}
}
