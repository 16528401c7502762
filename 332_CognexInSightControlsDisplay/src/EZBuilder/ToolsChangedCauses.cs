using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The reasons that an event that is raised when tools are changed within EasyBuilder.
    /// </summary>
    public enum ToolsChangedCauses
    {
        /// <summary>
        /// One or more tools have been added to the EasyBuilder system.
        /// </summary>
        Add,

        /// <summary>
        /// One or more tools have been removed from the EasyBuilder system.
        /// </summary>
        Remove,

        /// <summary>
        /// One or more tools have been pasted into the EasyBuilder system.
        /// </summary>
        Paste,

        /// <summary>
        /// One or more tools have been added to a group in the EasyBuilder system.
        /// </summary>
        AddToGroup,

        /// <summary>
        /// One or more tools have been removed from a group in the EasyBuilder system.
        /// </summary>
        RemoveFromGroup,

        /// <summary>
        /// All of the tools have been cleared from the EasyBuilder system.
        /// </summary>
        ClearAll,

        /// <summary>
        /// One or more tools have been parsed into the EasyBuilder system, possibly replacing
        /// other tools.
        /// </summary>
        Parse,

        /// <summary>
        /// One or more tools have been updated because of a change in their dependencies.
        /// </summary>
        DependenciesChanged,

		/// <summary>
		/// EZBuilder's processing order has changed
		/// </summary>
		OrderingChanged,

        // Further causes other callers name (numbered on from OrderingChanged), then other names of the first four.
        ToolEdited, ToolRename, TagChange, LinksChanged, ImageSource, Load, Reset,
        ProtocolAdded, ProtocolRemoved, NamedSnippetDeleted, NamedSnippetsCreatedByUser,
        ToolAdded = Add, ToolRemoved = Remove, ToolAddedToGroup = AddToGroup, ToolRemovedFromGroup = RemoveFromGroup,
    }

    /// <summary>
    /// Delegate for the event that is raised when one or more tools has changed.
    /// </summary>
    /// <param name="sender">The object raising the event.</param>
    /// <param name="e">The event parameters, including the cause of the event.</param>
    public delegate void ToolsChangedEventHandler(object sender, ToolsChangedEventArgs e);
}
