using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Consoldiate everything the Catalog Configuration Tool needs to save and restore in one place
	/// </summary>
	/// <remarks>
	/// <para>
	/// This interface is used to save and restore a windows forms application's position, layout, window state and size.
	/// </para>
	/// <para>
	/// While the OPC Channel Configuration Tool aspires to be unique to windows.  It's decided it is more beneficial
	/// to capture more states in the event it becomes time to expand beyond Microsoft Windows for this tool.  To 
	/// make the Save and Restore code the same on any platform, this interface will be used instead of writing
	/// methods accessing different parts of a window form.  This also consolidates the logic to see if it is
	/// allowed to restore the specified size, location and window state to the supplied monitor.
	/// </para>
	/// <para>
	/// This interface is an abstraction of a save and restorable part of an application window.  This interface
	/// decouples the tool from the specific implementation and allow for updates to the user experience.
	/// </para>
	/// </remarks>
	public interface IDialogSettings
	{
		/// <summary>
		/// Gets and sets the SandBar object's string value representing the layout
		/// </summary>
		string				SandBarLayout { get;set; }
		/// <summary>
		/// Gets and sets a tool's client size.
		/// </summary>
		Size				ClientSize { get;set; }
		/// <summary>
		/// Gets and sets a tool's useful location in device independent coordinates.
		/// </summary>
		Point				Location { get;set; }
		/// <summary>
		/// Gets and sets a tool's window state.
		/// </summary>
		FormWindowState		WindowState { get;set; }
	}
}
