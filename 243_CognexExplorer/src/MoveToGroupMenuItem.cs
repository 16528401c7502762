using System;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class MoveToGroupMenuItem : NetworkGridOperationMenuItem
    {
        public MoveToGroupMenuItem(
            INetworkGridProvider provider,
            NetworkGridDeviceNode[] devices)
            : base(
                NetworkGridOperation.Move,
                provider,
                devices)
        {
            // Groups are listed alphabetically by name, and the list is built once when the menu
            // is created.
            var groups = provider.Groups
                .OrderBy(g => g.GroupName);

            // Add the groups as items in the drop down list
            foreach (GroupDeviceEnumerator group in groups)
            {
                // The group is stored in the item's Tag so the click handler can find its
                // destination.
                RadMenuItem item = new RadMenuItem(group.GroupName, group);
                item.Click += OnGroupMenuItemClick;

                Items.Add(item);
            }
        }

        /// <inheritdoc/>
        protected override void OnClick(EventArgs e)
        {
            // Intentionally do nothing
        }

        /// <summary>Event handler when the group sub item is clicked.</summary>
        private void OnGroupMenuItemClick(object sender, EventArgs e)
        {
            // Get the device enumerator
            GroupDeviceEnumerator device = (sender as RadMenuItem)?.Tag as GroupDeviceEnumerator;

            // Run the operation with the group to move to
            if (device != null)
            {
                Provider.Run(
                    Operation,
                    Devices,
                    device);
            }
        }
    }
}
