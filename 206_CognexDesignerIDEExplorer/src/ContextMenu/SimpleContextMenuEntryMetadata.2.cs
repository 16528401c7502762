/*
 * Subclass of ContextMenuEntryMetadata that adds no members of its own.
 */
namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
	public class SimpleContextMenuEntryMetadata : ContextMenuEntryMetadata
	{
	}
}
