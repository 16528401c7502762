using System;
using System.Drawing;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Provides access to the flags that specify how the behavior of various
	/// ISolmetorFigure objects, such as SolmetorLine or SolmetorCircleSector, can be modified
	/// when available in the graphics display.
	/// </summary>
	/// <remarks>
	/// Only some graphics are capable of being edited, and this applies also to
	/// the choice of editing on a per-style basis (such as dragging a notch), by the end-user
	/// who is interacting with the display.
	/// <para>
	/// <list type="bullet">
	/// <item>
	/// Calls to either the SolmetorFigure.Style methods or the ISolmetorFigure 
	/// methods will override the settings for the Style property.
	/// </item>
	/// </list>
	/// </para>
	/// </remarks>
	[Guid("300FD59B-6D5B-4DF0-ACFA-148DFE4BDCA8")]
	public interface ISolmetorEditableGraphic
	{
		/// <summary>
		/// Returns the SolmetorEditFlags bits that allow user editing. 
		/// This is useful when implementing real-time (drag) editing.
		/// </summary>
		SolmetorEditFlags EditFlags { get; }

		/// <summary>
		/// Returns the smallest rectangle that will enclose the collection, edit
		/// point, or adornment of a non-rectangular graphic item independent of its
		/// visible state.
		/// <para>EditBounds is useful when redrawing moving or transitioning graphics.</para>
		/// </summary>
		Rectangle EditBounds { get; }

		/// <summary>
		/// Copies editable graphic state from another graphic. The source is only typed by this
		/// interface, so nothing in this signature checks that it is the same concrete type.
		/// </summary>
		void CopyFrom(ISolmetorEditableGraphic source);
	}
}
