using Cognex.VisionPro;

namespace Cognex.VisionPro.Blob
{
    /// <summary>
    /// Allows a result cell to be hidden.
    /// </summary>
    internal interface ICogHideableCell
    {
        /// <summary>
        /// True to hide a cell, false to show it.
        /// </summary>
        bool Hide { get; set; }
    }


}
