using System;

namespace Cognex.Designer.InSight.IDE.Actions
{
	/// <summary>
	/// Defines the context in which an action is available.
	/// </summary>
	[Flags]
	public enum ActionVisibility
	{
		/// <summary>
		/// The action is available when the sheet editor is active.
		/// </summary>
		SheetEditor = 0x01,
		/// <summary>
		/// The action is available when the camera editor is active.
		/// </summary>
		CameraEditor = 0x02,
		/// <summary>
		/// The action is available when either sheet or camera editors are active.
		/// </summary>
		SheetAndCamera = SheetEditor | CameraEditor
	}
}
