#pragma warning disable 1591
using System;
using System.Composition;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{

    /// <summary>   Provides a menu item to reconnect to devices. </summary>
    [ExportContextMenuEntry(typeof(Properties.Resources), "_Reconnect", null, CategorySet = "0New", OrderSet = 1)]
    [Shared()]
    public class ReconnectMenuItem : SingleSubjectMenuItem
    {
        #region Private Fields
        /// <summary>
        /// Supplied by composition through the importing constructor. It opens the configuration
        /// window that performs the reconnect.
        /// </summary>
        private readonly IDeviceConfigurationWindowProvider _windowProvider;
        private static readonly ILogger _logger = Diagnostics.Logging.LogManager.GetLogger(typeof(ReconnectMenuItem));
        #endregion

        #region Constructors

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="modeProvider"> The mode provider. </param>
        /// <param name="windowProvider">   Provider for the window. </param>
        [ImportingConstructor]
        public ReconnectMenuItem(IDevEnvModeProvider modeProvider, IDeviceConfigurationWindowProvider windowProvider)
            : base(modeProvider)
        {
            _windowProvider = windowProvider;
        }

        #endregion

        #region Protected Methods

        /// <summary>   Executes the default operation. </summary>
        ///
        /// <param name="subject">  The subject. </param>
        protected override void InternalExecuteDefault(Object subject)
        {
            // Subjects that are not device monitors are ignored silently rather than raising.
            var device = subject as DeviceStatusMonitor;
            if (device == null) return;
            _windowProvider.OpenWindow(device);
        }

        /// <summary>   Gets whether the given subject is visible. </summary>
        ///
        /// <param name="subject">  The subject. </param>
        ///
        /// <returns>   True if the given subject is visible, false if not. </returns>
        protected override bool InternalGetIsVisible(Object subject)
        {
            var deviceMonitor = subject as DeviceStatusMonitor;
            if (deviceMonitor == null) return false;
            // Only devices deriving from Device can report CanReconnect. Any other device type, or
            // no device, hides the entry.
            var device = deviceMonitor.Device as Device;
            if (device == null) return false;
            // Visibility follows the device's own answer, so the entry may appear or vanish as the
            // device state changes.
            return device.CanReconnect();
        }

        #endregion
    }
}
