/*
 * Exposes the help menu entries as context items: single entries for the user guide, web support,
 * the support utility and About, plus two sequences of hardware and user guides whose length is
 * not fixed.
 */
using System.Collections.Generic;

namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Provides context items to offer help functionality.
    /// </summary>
    interface IHelpViewModel
    {
        IHeaderContextItemViewModel ExplorerUserGuide
        {
            get;
        }

        IHeaderContextItemViewModel SupportOnWeb
        {
            get;
        }

        IEnumerable<IHeaderContextItemViewModel> HardwareHelpGuides
        {
            get;
        }

        IEnumerable<IHeaderContextItemViewModel> UserHelpGuides
        {
            get;
        }

        IHeaderContextItemViewModel SupportUtility
        {
            get;
        }

        IHeaderContextItemViewModel About
        {
            get;
        }
    }
}
