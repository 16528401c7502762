using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Something that has one selected item, by its ID (a row of a results grid, a shape of a graphic collection);
    /// no part held it: written from its callers in parts 222, 111, 113, 156, 184 and 187. -1 selects nothing.
    /// </summary>
    public interface ICogIDSelector
    {
        int SelectedID { get; set; }

        /// <summary>Raised when SelectedID changes.</summary>
        event EventHandler SelectedIDChanged;
    }
}
