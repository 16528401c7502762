namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    /// <summary>
    /// A role that can be applied to an item the explorer.
    /// </summary>
    public interface IContextMenuEntryMetadata
    {
        /// <summary>
        /// Url for the icon to display.
        /// </summary>
        string Icon
        {
            // Identifies the icon shown next to the entry.
            get;
        }

        /// <summary>
        /// Text to display.
        /// </summary>
        string Header
        {
            get;
        }

        /// <summary>
        /// Category under which the context menu is shown.
        /// </summary>
        string Category
        {
            // Entries are grouped by this value in the context menu.
            get;
        }

        /// <summary>
        /// Order of the command in the category.
        /// </summary>
        double Order
        {
            // Entries are sorted by this value within their category, and a double allows an entry
            // to be placed between two existing ones.
            get;
        }
    }
}
