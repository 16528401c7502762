namespace Cognex.InSight.Controls.Display.Network
{
    using Cognex.InSight.Internal;

    /// <summary>
    /// Interface definition for the IPsec Rule List dialog view.
    /// Exposed properties are minimal and simply enable/disable the
    /// buttons or handle the listbox display and selections.
    /// </summary>
    interface IIPsecRuleListControlView
    {
        // button enables
        bool AddEnabled { set; }

        bool EditEnabled { set; }

        bool DeleteEnabled { set; }

        bool DeleteAllEnabled { set; }

        bool MoveUpEnabled { set; }

        bool MoveDownEnabled { set; }

        /// <summary>
        /// Setting this brings the selected entry into view in the list box.
        /// </summary>
        bool ShowSelectedItem { get; set; }

        /// <summary>
        /// With multiple selection, use SelectedIndices to get every selected entry.
        /// </summary>
        int SelectedItemIndex { get; set; }

        /// <summary>
        /// Empty when nothing is selected.
        /// </summary>
        int[] SelectedIndices { get; }

        // update ListBox entries
        void RefreshListBox();
    }
}
