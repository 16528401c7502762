using System.Windows.Input;


namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Represents one single item in the header context menu.
    /// </summary>
    interface IHeaderContextItemViewModel
    {
        /// <summary>
        /// Text shown for the menu item.
        /// </summary>
        string HeaderText
        {
            get;
        }

        /// <summary>
        /// Runs when the item is chosen.
        /// </summary>
        ICommand OpenCommand
        {
            get;
        }
    }
}
