namespace Cognex.InSight.Controls.Display.EZBuilder
{
	using System;
	using Cognex.InSight;
	using Cognex.InSight.Controls.Display.Internal;

	/// <summary>
	/// Indicates the name of a tool has changed.
	/// </summary>
	/// <param name="sender">The Easy Builder control that owns this event.</param>
	/// <param name="e">Instance of the <see cref="SolmetorToolNameChangedEventArgs"/> class.</param>
	public delegate void SolmetorToolNameChangedEventHandler(object sender, SolmetorToolNameChangedEventArgs e);

	/// <summary>
	/// Delegate for the UsedRowsUpdated event.
	/// </summary>
	public delegate void UsedRowsUpdated();

	/// <summary>
	/// Delegate for the ChildGraphicAdded event
	/// </summary>
	public delegate void ChildGraphicAdded(ISolmetorEditableDisplayGraphic childRegion);

	/// <summary>
	/// Delegate for the ChildGraphicRemoved event
	/// </summary>
	public delegate void ChildGraphicRemoved(ISolmetorEditableDisplayGraphic childRegion);
}
