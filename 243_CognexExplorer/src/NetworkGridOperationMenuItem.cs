/*
 * Base menu item that binds one grid operation to a provider and the selected devices. Its text
 * comes from the provider, and a click asks the provider to run the operation.
 */
using System;

namespace Cognex.Explorer
{
    internal abstract class NetworkGridOperationMenuItem : ThemedRadMenuItem
    {
        public NetworkGridOperationMenuItem(
            NetworkGridOperation operation,
            INetworkGridProvider provider,
            NetworkGridDeviceNode[] devices)
        {
            Operation = operation;
            Provider = provider;
            Devices = devices;

            // The provider must be non-null here, since it supplies the label.
            Text = Provider.GetOperationText(operation);
        }

        public NetworkGridOperation Operation { get; }

        public INetworkGridProvider Provider { get; }

        public NetworkGridDeviceNode[] Devices { get; }

        /// <inheritdoc/>
        protected override void OnClick(EventArgs e)
        {
            // Passes no target; the move-to-group item overrides OnClick and supplies the chosen
            // group instead.
            Provider.Run(
                Operation,
                Devices,
                null);
        }
    }
}
