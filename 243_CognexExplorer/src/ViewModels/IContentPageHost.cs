using System.Collections.ObjectModel;


namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Manages content pages.
    /// </summary>
    interface IContentPageHost
    {
        /// <summary>
        /// Content pages.
        /// </summary>
        ObservableCollection<IContentPageViewModel> ContentPages
        {
            get;
        }

        /// <summary>
        /// Removes the page from ContentPages.
        /// </summary>
        void Remove(IContentPageViewModel contentPage);
    }
}
