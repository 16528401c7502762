using System.Collections.Generic;


namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Provides the possiblity to open settings windows, documentations or external links.
    /// </summary>
    interface IHeaderSettingsViewModel
    {
        /// <summary>
        /// Entries in the settings menu, in the order shown.
        /// </summary>
        IEnumerable<IHeaderContextItemViewModel> Items
        {
            get;
        }
    }
}
