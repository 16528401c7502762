/*
 * Contract for the view model behind the target list. It exposes network settings, the current
 * target view models and whether any exist, and the misconfigured-target discovery flag. It also
 * offers commands to refresh, to toggle that flag, to edit hand-entered targets and to create a
 * report.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.CogNamer;
using Cognex.Explorer.Common;
using Cognex.Explorer.Internal;
using Cognex.Explorer.ViewModels.Network;


namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Provides the display and ability to work with available network devices.
    /// </summary>
    interface ITargetBrowserViewModel
    {
        INetworkManagementViewModel NetworkSettings
        {
            get;
        }

        bool HasTargets
        {
            get;
        }

        IEnumerable<TargetViewModel> Targets
        {
            get;
        }

        /// <summary>
        /// Read-only here; it changes through the ToggleDiscoverMisconfiguredTargets command.
        /// </summary>
        bool DiscoverMisconfiguredTargets
        {
            get;
        }

        ICommand Refresh
        {
            get;
        }

        ICommand ToggleDiscoverMisconfiguredTargets
        {
            get;
        }

        ICommand ConfigureManualTargets
        {
            get;
        }

        ICommand CreateReport
        {
            get;
        }
    }
}
