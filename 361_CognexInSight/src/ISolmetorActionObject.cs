using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;


namespace Cognex.InSight
{
	/// <summary>
	/// Provides an interface to a vision sensor's action object and its properties.
	/// </summary>
	/// <remarks>
	/// <span class="languageSpecificText">
	/// <span class="cs">This interface is derived from the interface IDisposable.</span>
	/// </span>
	/// </remarks>
	[Guid("74D721EB-659B-4607-B9C5-C0FC17A44344")]
	public interface ISolmetorActionObject : IDisposable
	{
		#region Public Properties

		/// <summary>
		/// Retrieves or modifies the text associated with the action object as
		/// it appears on the menu command line.
		/// </summary>
		string MenuText { get; set; }

		/// <summary>
		/// Retrieves or modifies the text associated with the action object
		/// when it appears on the context menu.
		/// </summary>
		string ContextMenuText { get; set; }
		/// <summary>
		/// Text shown as the tooltip for the action object.
		/// </summary>
		string ToolTipText { get; set; }

		/// <summary>
		/// When a check mark is applied to a menu item, returns the Boolean
		/// value of the check mark, which indicates whether the ISolmetorActionObject
		/// item should be rendered with a check mark, or without a check mark
		/// when the menu command or toolstrip is displayed.
		/// </summary>
		bool NewCheckedStatus  { get; }

		/// <summary>
		/// Settable counterpart to NewCheckedStatus. The getter alone exposes the pending value.
		/// </summary>
		bool CheckedStatus  { get; set; }
		/// <summary>
		/// Retrieves or modifies the index value of the image associated with the action item.
		/// </summary>
		/// <remarks>
		/// The ImageIndex property can be included as an argument to the ActionList.ShowActionObject
		/// method that places the ISolmetorActionObject item on the toolstrip.
		/// <para>
		/// The -1 value, which is the default, indicates that no image is associated
		/// with the ISolmetorActionObject item. 
		/// </para>
		/// </remarks>
		/// <example>  In a menu command, the Image appears next to the menu item 
		/// name.  In a ToolStrip or command bar, the image appears over a button.
		/// </example>
		int ImageIndex  { get; set; }

		/// <summary>
		/// Image for the action item. It sits alongside ImageIndex, which uses -1 to mean no image.
		/// </summary>
		Image Image  { get; set; }

		/// <summary>
		/// Read-only here, so callers can't resize the icon through this interface.
		/// </summary>
		Size IconSize  { get; }

		/// <summary>
		/// Indicates or modifies whether an action object item appears on
		/// a toolbar or similar interface.
		/// </summary>
		bool Visible  { get; set; }

		/// <summary>
		/// Event that occurs when an ISolmetorActionObject has indicated that
		/// it is OK to work.
		/// </summary>
		event EventHandler Activate;

		/// <summary>
		/// Retrieves or modifies whether a menu item or toolstrip associated
		/// with the ISolmetorActionObject is available to the user.
		/// </summary>
		bool Enabled  { get; set; }
		/// <summary>
		/// Read-only flag paired with Enabled.
		/// </summary>
		bool BindToEnabled  { get; }
		/// <summary>
		/// Read-only flag paired with the Activate event.
		/// </summary>
		bool BindToEvent  { get; }

		/// <summary>
		/// Returns and user supplied object.
		/// </summary>
		object Tag  { get; set; }

		#endregion
	}
}
