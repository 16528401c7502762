/*
 * Keeps host routes and remote discovery subnets in step with the plug-in's list of SubnetDef
 * entries. Setup shows a screen for editing that list and commits it only when the screen closes
 * with Ok. Changing Show removes the routes for the current list and then adds them again if the
 * action is still shown. UpdateRoutingTable does both jobs: it skips every subnet that already
 * holds a local IPv4 address, routes the rest through RouteTable, and registers them with a remote
 * discovery service if one exists. Failures are traced or shown to the user and are never thrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.Telvaren.VisionView.Plugin;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    public class RemoteSubnetConfigAction :
        TelvarenPlugInActionBase
    {

        public RemoteSubnetConfigAction()
            : base(TelvarenPlugInUsage.SystemSetup,
            "CONFIGURE_REMOTE_SUBNET",
            null,
            null,
            TelvarenImage.CacheBitmap(Resources.RemoteSubnetIcon))
        {
        }

        protected override string Label
        {
            get { return Strings.RemoteSubnets; }
        }


        protected override bool Visible
        {
            get { return false; }
        }

        /// <summary>
        /// Visible and Enabled are fixed at false and PerformAction is empty, so this action does
        /// its work only through Setup and UpdateRoutingTable.
        /// </summary>
        protected override bool Enabled
        {
            get { return false; }
        }

        protected override bool SupportsSetup
        {
            get { return true; }
        }

        /// <summary>
        /// Whether or not the action should show on the menu
        /// </summary>
        protected override bool Show
        {
            get { return base.Show; }
            // Removal has to run while the old Show value still holds, before base.Show changes.
            // Otherwise routes added while the action was shown would never be deleted.
            set
            {
                //Remove the old routes
                if (Show)
                    UpdateRoutingTable(false);
                base.Show = value;
                //Add new routes if visible
                if (Show)
                    UpdateRoutingTable(true);
            }
        }

        /// <summary>
        /// If the action supports setup, the plug-in system will activate this method to allow
        /// the action to exhibit setup behavior.
        /// Usually, an action will provide a list of values for its associated settings.
        /// </summary>
        /// <param name="container">
        /// The container in which the action can display a UI, if appropriate.
        /// </param>
        protected override void Setup(Cognex.Telvaren.UserInterface.ITelvarenScreenContainer container)
        {
            //No point in continuing if container is null.
            if (container == null)
                return;

            //Get the Plug-In Settings
            RemoteSubnetPlugInSettings settings = (PlugIn.Settings as RemoteSubnetPlugInSettings);
            // A missing settings object, or one of another type, leaves nothing to edit, so no
            // screen is shown.
            if (settings == null)
                return;

            //Create a list screen item
            RemoteSubnetConfigScreen newScreen = new RemoteSubnetConfigScreen();
            newScreen.SubNets = settings.SubNets;

            // The callback runs when the screen closes. Any result other than Ok throws away the
            // edits, and the stored settings and routes stay as they were.
            container.ShowScreen(newScreen, delegate(TelvarenDialogResult result)
            {
                if (result == TelvarenDialogResult.Ok)
                {
                    // The SubNets setter stores a clone of the array, so later changes to the
                    // screen's array do not reach the saved settings.
                    settings.SubNets = newScreen.SubNets;
                    //Persist the changed settings
                    PlugIn.Settings = settings;
                    // Reassigning Settings first hands the edited object back to the plug-in's
                    // Settings setter, and only then is it written to the store.
                    PlugIn.SaveSettings();
                }
            }
);

        }

        protected override void SetContext(TelvarenPlugInContext context)
        {

        }

        protected override void PerformAction()
        {
        }

        internal void UpdateRoutingTable(bool add)
        {
            try
            {
                RemoteSubnetPlugInSettings settings = (PlugIn.Settings as RemoteSubnetPlugInSettings);
                // An empty list has no routes to add or remove, so the call does nothing.
                if (settings == null || settings.SubNets.Length == 0)
                    return;

                // A null system manager yields a null discovery service. Neither using block calls
                // Dispose on null, and route handling still runs.
                using (ITelvarenSystemManager systemManager = TelvarenApplication.GetSystemManager())
                using (ITelvarenSystemDiscoveryService discoveryService =
                    systemManager == null ? null : systemManager.GetService(typeof(ITelvarenSystemDiscoveryService)) as ITelvarenSystemDiscoveryService)
                {

                    ITelvarenRemoteSystemDiscoveryService remoteDiscovery = discoveryService as ITelvarenRemoteSystemDiscoveryService;
                    foreach (SubnetDef subNet in settings.SubNets)
                    {
                        //Check to see if the subnet address is the same as one of the cameras IP Address
                        IPHostEntry localhost = System.Net.Dns.GetHostEntry(Dns.GetHostName());
                        bool sameSubnetAsEthernetAdapter = true;
                        if (localhost != null)
                        {
                            foreach (IPAddress address in localhost.AddressList)
                            {
                                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                {
                                    // The local address is wrapped with the subnet's own mask, so
                                    // both MaskedSubnetAddress values are computed with the same
                                    // mask.
                                    SubnetDef ethernet = new SubnetDef(null, address.ToString(), subNet.SubnetMask, false, null, false);
                                    if (ethernet.MaskedSubnetAddress == subNet.MaskedSubnetAddress)
                                    {
                                        sameSubnetAsEthernetAdapter = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (sameSubnetAsEthernetAdapter)
                        {
                            // A route is added only when the subnet has a custom gateway. On
                            // removal, a delete is attempted for every subnet that reaches this
                            // point, whatever its CustomGateway value.
                            if (subNet.CustomGateway || !add)
                            {
                                //Create the route via the IP Stack
                                int result = 0;
                                try
                                {
                                    // MaskedSubnetAddress is used so that a host address typed as
                                    // the subnet address still yields the network address the
                                    // route needs.
                                    if (add)
                                        result = RouteTable.AddRoute(subNet.MaskedSubnetAddress, subNet.SubnetMask, subNet.GatewayAddress);
                                    else
                                        result = RouteTable.DeleteRoute(subNet.MaskedSubnetAddress, subNet.SubnetMask);
                                }
                                catch
                                {
                                    // An exception from RouteTable becomes code -1, so it is
                                    // reported the same way as a nonzero return code.
                                    result = -1;
                                }
                                // Only failed adds are reported. A failed delete is ignored.
                                if (add && result != 0)
                                {
                                    try
                                    {
                                        // A message box needs a current TelvarenScreen; otherwise
                                        // the failure is only traced. Errors while reporting are
                                        // swallowed so the remaining subnets are still processed.
                                        if (ScreenContainer != null && ScreenContainer.CurrentScreen is TelvarenScreen)
                                            TelvarenMessageBox.Show((TelvarenScreen)ScreenContainer.CurrentScreen, string.Format(Strings.UnableToCreateRouteToSubnet0Code1, subNet.Label, result), string.Empty, MessageBoxButtons.OK, null);
                                        else
                                            TelvarenTrace.TraceError(string.Format(Strings.UnableToCreateRouteToSubnet0Code1, subNet.Label, result));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            //Register the subnet with any discovery services that might exist
                            if (remoteDiscovery != null)
                            {

                                try
                                {
                                    // Removal ignores the Search flag, so any subnet that was
                                    // registered is dropped. A subnet is added to discovery only
                                    // when Search is set.
                                    if (!add)
                                        remoteDiscovery.RemoveRemoteSubnet(new TelvarenRemoteSubnet(IPAddress.Parse(subNet.MaskedSubnetAddress), IPAddress.Parse(subNet.SubnetMask)));
                                    else if (subNet.Search)
                                        remoteDiscovery.AddRemoteSubnet(new TelvarenRemoteSubnet(IPAddress.Parse(subNet.MaskedSubnetAddress), IPAddress.Parse(subNet.SubnetMask)));
                                }
                                catch (Exception exc)
                                {
                                    // IPAddress.Parse throws on an empty or malformed address or
                                    // mask. That case lands here as a warning, and the loop moves
                                    // on to the next subnet.
                                    TelvarenTrace.TraceWarning(string.Format("Unable to add subnet \"{0}\",\"{1}\" to discovery list: \n\r{2}",
                                        subNet.SubnetAddress, subNet.SubnetMask, (exc.Message ?? string.Empty)));
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure outside the inner catches ends the whole pass, including a DNS
                // lookup or service lookup error. The subnets not yet processed keep their
                // previous routes.
                TelvarenTrace.TraceError("Unable to update routing table: " + (exc.Message ?? string.Empty));
            }
        }
    }
}
