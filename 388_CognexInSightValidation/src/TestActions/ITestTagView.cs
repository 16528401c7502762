using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
    /// <summary>
    /// The view interface for test tags.
    /// </summary>
    public interface ITestTagView
    {
        #region displaying
        /// <summary>
        /// Gets or sets a value indicating whether [items enabled].
        /// </summary>
        /// <value><c>true</c> if [items enabled]; otherwise, <c>false</c>.</value>
        bool ItemsEnabled { get; set; }

        /// <summary>
        /// Sets the items.
        /// </summary>
        /// <param name="tags">The tags.</param>
        /// <param name="selectedTag">The selected tag.</param>
        void SetItems(List<string> tags, string selectedTag);

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <param name="tooltip">The tooltip.</param>
        void SetToolTip(string tooltip);

        /// <summary>
        /// Gets or sets the drop down style.
        /// </summary>
        /// <value>The drop down style.</value>
        ComboBoxStyle DropDownStyle { get; set; }

        /// <summary>
        /// Gets the current text.
        /// </summary>
        /// <value>The current text.</value>
        string CurrentText { get; }
        #endregion
    }
}
