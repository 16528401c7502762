// Many context-menu entries use this attribute while importing only its older namespaces
// (Cognex.Designer.IDE, ...IDE.Explorer, ...IDE.Explorer.Internal.MenuItems), not
// Cognex.Designer.IDE.Explorer.ContextMenu where it stands: the alias lets every file find it.
global using ExportContextMenuEntryAttribute = Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntryAttribute;
