#nullable disable annotations

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
    /// <summary>
    /// Metadata to set specify a context menu entry's header and it being default or not
    /// </summary>
    public class SimpleContextMenuEntryMetadata : ContextMenuEntryMetadata
    {
        /// <summary>
        /// Leaves IsDefault at the value the base constructor gives it. Use the other overload to
        /// set it.
        /// </summary>
        public SimpleContextMenuEntryMetadata(string header) : base()
        {
            Header = header;
        }

        public SimpleContextMenuEntryMetadata(string header, bool isDefault) : base()
        {
            Header = header; IsDefault = isDefault;
        }
    }
}
