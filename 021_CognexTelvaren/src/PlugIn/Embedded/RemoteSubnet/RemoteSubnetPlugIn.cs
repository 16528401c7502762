/*
 * Keeps a saved list of remote subnets and mirrors it into the machine's IP routing table and a
 * discovery service's search list. Adding happens while the configuration action's Show flag is
 * set, and removal happens when Show is cleared, when settings are replaced, or when the plug-in
 * is disposed. The plug-in owns the settings object, and the action reads it back through its
 * PlugIn property, so both sides work from the same list. Each change removes entries built from
 * the current list before the new state is applied, which keeps routes from piling up across
 * edits. Only subnets that no local IPv4 address already belongs to are touched.
 */
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.Telvaren.Controls;
using System.Windows.Forms;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    using Strings = Cognex.Telvaren.VisionView.Strings;
    public class RemoteSubnetPlugIn : TelvarenPlugInBase, IDisposable
    {
        /// <summary>
        /// The Dispose method and the Settings setter cast index 0 to the configuration action, so
        /// the config action has to stay first in this array.
        /// </summary>
        private ITelvarenPlugInAction[] _actions = new ITelvarenPlugInAction[] { new RemoteSubnetConfigAction() };
        private RemoteSubnetPlugInSettings _settings = new RemoteSubnetPlugInSettings();

        public RemoteSubnetPlugIn()
        {
        }

        /// <summary>
        /// Removes routes and discovery entries for the current subnet list so they do not outlive
        /// the plug-in.
        /// </summary>
        void IDisposable.Dispose()
        {
            RemoteSubnetConfigAction configAction = _actions[0] as RemoteSubnetConfigAction;
            if (configAction != null)
                configAction.UpdateRoutingTable(false);
        }
        protected override ITelvarenPlugInAction[] Actions
        {
            get { return _actions; }
        }

        protected override ICloneable Settings
        {
            get { return _settings; }
            // Applying new settings undoes the old routes first, then clears any routes matching
            // the new list, and adds them back only while the action is shown.
            set
            {
                // A value of any other type is ignored, leaving the current settings and routes
                // unchanged.
                if (value is RemoteSubnetPlugInSettings)
                {
                    RemoteSubnetConfigAction configAction = _actions[0] as RemoteSubnetConfigAction;
                    if (configAction != null)
                        configAction.UpdateRoutingTable(false);

                    _settings = value as RemoteSubnetPlugInSettings;

                    if (configAction != null)
                    {
                        configAction.UpdateRoutingTable(false);
                        // Show is reached through the interface, which gives access to the
                        // action's protected override from outside its class.
                        if (((ITelvarenPlugInAction)configAction).Show)
                            configAction.UpdateRoutingTable(true);
                    }
                }
            }
        }

        protected override void LoadSettings()
        {
            // Passes the concrete settings type so the base class can build a settings object of
            // that type when loading.
            base.LoadSettings(typeof(RemoteSubnetPlugInSettings));
        }
    }

    /// <summary>
    /// The action holds all routing logic for the plug-in; its Show flag decides whether the routes
    /// are currently applied.
    /// </summary>
    public class RemoteSubnetConfigAction : TelvarenPlugInActionBase
    {
        public RemoteSubnetConfigAction()
            : base(TelvarenPlugInUsage.Advanced, "CONFIGURE_REMOTE_SUBNET", null, null, 
                    TelvarenImage.CacheBitmap(Resources.RemoteSubnetIcon))
        { 
        }

        protected override string Label
        {
            get { return Cognex.Telvaren.VisionView.Strings.RemoteSubnets; }
        }

        /// <summary>
        /// Hidden and disabled as a normal action; it is reached through its setup support instead.
        /// </summary>
        protected override bool Visible
        {
            get{return false;}
        }

        protected override bool Enabled
        {
            get{return false;}
        }

        protected override bool SupportsSetup
        {
            get { return true; }
        }

        protected override bool Show
        {
            get { return base.Show; }
            // Removal runs against the old state and addition against the new one, so toggling
            // Show on twice does not add the routes twice.
            set 
            {
                if (this.Show)
                    this.UpdateRoutingTable(false);
                
                base.Show = value;

                if (this.Show)
                    this.UpdateRoutingTable(true);
            }
        }
  
        /// <summary>
        /// Edits the subnet list on a screen; nothing changes unless the user confirms with OK.
        /// </summary>
        protected override void Setup(ITelvarenScreenContainer container)
        {
            if (container == null)
                return;

            RemoteSubnetPlugInSettings settings = this.PlugIn.Settings as RemoteSubnetPlugInSettings;
            if (settings == null)
                return;

            RemoteSubnetConfigScreen screen = new RemoteSubnetConfigScreen();

            screen.SubNets = settings.SubNets;

            container.ShowScreen(screen, 
                                    delegate(TelvarenDialogResult result)
                                    {
                                        if (result == TelvarenDialogResult.OK)
                                        {
                                            // Writing back through PlugIn.Settings runs the
                                            // settings setter, which reapplies routes, and only
                                            // then is the result saved.
                                            settings.SubNets = screen.SubNets;
                                            this.PlugIn.Settings = settings;
                                            this.PlugIn.SaveSettings();
                                        }
                                    });
        }

        protected override void SetContext(TelvarenPlugInContext context)
        {
        }

        protected override void PerformAction()
        {
        }

        /// <summary>
        /// For each subnet outside the local networks, this deletes or adds an OS route and updates
        /// the discovery list. Errors on one subnet are reported and the loop goes on; an exception
        /// outside those inner handlers ends the whole pass and is traced.
        /// </summary>
        internal void UpdateRoutingTable(bool add)
        {
            try
            {
                RemoteSubnetPlugInSettings settings = this.PlugIn.Settings as RemoteSubnetPlugInSettings;
                // An empty list does nothing, so no system manager is opened in that case.
                if ((settings == null) || (settings.SubNets.Length == 0))
                    return;

                // When there is no system manager, the discovery service is null and only the
                // route table is changed.
                using (ITelvarenSystemManager systemManager = TelvarenApplication.GetSystemManager())
                using (ITelvarenSystemDiscoveryService disSvc = (systemManager == null) ? null : systemManager.GetService(typeof(ITelvarenSystemDiscoveryService)) as ITelvarenSystemDiscoveryService)
                {
                    ITelvarenRemoteSystemDiscoveryService remoteSvc = disSvc as ITelvarenRemoteSystemDiscoveryService;
                    foreach (SubnetDef subnet in settings.SubNets)
                    {
                        // Host addresses are looked up again for each subnet.
                        IPHostEntry hostInfo = Dns.GetHostEntry(Dns.GetHostName());

                        bool addRoute = true;

                        //don't bother adding routes if we're on the local subnet... its probably a waste of time
                        if (hostInfo != null)
                        {
                            foreach (IPAddress ip in hostInfo.AddressList)
                            {
                                if (ip.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    SubnetDef testSubnet = new SubnetDef(null, ip.ToString(), subnet.SubnetMask, false, null, false);
                                    if (testSubnet.MaskedSubnetAddress == subnet.MaskedSubnetAddress)
                                    {
                                        addRoute = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (addRoute)
                        {
                            // Routes are only added for subnets with a custom gateway, but
                            // deletion is tried for every non-local subnet.
                            if ((subnet.CustomGateway == true) || (!add))
                            {
                                int ret = 0;
                                try
                                {
                                    if (add)
                                        ret = RouteTable.AddRoute(subnet.SubnetAddress, subnet.SubnetMask, subnet.GatewayAddress);
                                    else
                                        ret = RouteTable.DeleteRoute(subnet.SubnetAddress, subnet.SubnetMask);
                                }
                                catch
                                {
                                    ret = -1;
                                }
                                // A failed delete is not reported; a failed add shows a message
                                // when a screen is available and otherwise goes to the trace log.
                                if ((add) && (ret != 0))
                                {
                                    try
                                    {
                                        if ((this.ScreenContainer != null) &&
                                            (this.ScreenContainer.CurrentScreen is TelvarenScreen))
                                        {
                                            TelvarenMessageBox.Show(this.ScreenContainer.CurrentScreen as TelvarenScreen,
                                                                string.Format(Cognex.Telvaren.VisionView.Strings.UnableToCreateRouteToSubnet0Code1, subnet.Label, ret),
                                                                string.Empty, MessageBoxButtons.OK, null);
                                        }
                                        else
                                        {
                                            TelvarenTrace.TraceError(string.Format(Cognex.Telvaren.VisionView.Strings.UnableToCreateRouteToSubnet0Code1, subnet.Label, ret));
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                            if (remoteSvc != null)
                            {
                                try
                                {
                                    // Removal always drops the subnet from discovery, while
                                    // addition registers it only when Search is set.
                                    if (!add)
                                        remoteSvc.RemoveRemoteSubnet(new TelvarenRemoteSubnet(IPAddress.Parse(subnet.MaskedSubnetAddress), IPAddress.Parse(subnet.SubnetMask)));
                                    else if (subnet.Search)
                                        remoteSvc.AddRemoteSubnet(new TelvarenRemoteSubnet(IPAddress.Parse(subnet.MaskedSubnetAddress), IPAddress.Parse(subnet.SubnetMask)));
                                }
                                catch (Exception e)
                                {
                                    TelvarenTrace.TraceWarning(string.Format("Unable to add subnet \"{0}\",\"{1}\" to discovery list: \n\r{2}", subnet.SubnetAddress, subnet.SubnetMask, e.Message ?? string.Empty));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Unable to update routing table: " + (e.Message ?? string.Empty));
            }
        }
    }

    [TelvarenSettingsStorageName("RemoteSubnetPlugInSettings")]
    public class RemoteSubnetPlugInSettings : TelvarenPlugInSettingsBase
    {
        /// <summary>
        /// Starts empty rather than null, so the Length check in UpdateRoutingTable is safe on
        /// fresh settings.
        /// </summary>
        private SubnetDef[] _subnets = new SubnetDef[0];

        public RemoteSubnetPlugInSettings()
        { }
        public RemoteSubnetPlugInSettings(RemoteSubnetPlugInSettings other)
            : base(other)
        {
            this.SubNets = other.SubNets;
        }

        public SubnetDef[] SubNets
        {
            get { return _subnets; }
            // Stores a copy of the array; because SubnetDef is a struct, later edits to the
            // caller's array do not reach these settings.
            set { _subnets = (SubnetDef[])(value.Clone()); }
        }

        protected override object Clone()
        {
            return new RemoteSubnetPlugInSettings(this);
        }
    }

    /// <summary>
    /// One configured subnet; addresses are kept as text and parsed only when needed.
    /// </summary>
    public struct SubnetDef
    {
        public string Name;
        public string SubnetAddress;
        public string SubnetMask;
        public bool CustomGateway;
        public string GatewayAddress;
        public bool Search;

        public SubnetDef(string name, string address, string mask, bool useCustomGateway, string gateway, bool search)
        {
            this.Name = name ?? string.Empty;
            this.SubnetAddress = address ?? string.Empty;
            // A missing mask defaults to a /24 mask.
            this.SubnetMask = mask ?? "255.255.255.0";
            this.CustomGateway = useCustomGateway;
            this.GatewayAddress = gateway ?? string.Empty;
            this.Search = search;
        }
        public string Label
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Name))
                    return this.Name;

                return MaskedSubnetAddress;
            }
        }
        public string MaskedSubnetAddress
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(this.SubnetAddress))
                        return string.Empty;

                    byte[] addrbytes = IPAddress.Parse(this.SubnetAddress).GetAddressBytes();
                    byte[] maskbytes = IPAddress.Parse(this.SubnetMask).GetAddressBytes();

                    // Only the overlapping bytes are masked if the address and mask lengths
                    // differ.
                    for (int i = 0; i < Math.Min(addrbytes.Length, maskbytes.Length); i++)
                        addrbytes[i] &= maskbytes[i];

                    return new IPAddress(addrbytes).ToString();
                }
                catch
                {
                    // An address or mask that cannot be parsed comes back unchanged, so
                    // comparisons fall back to the raw text.
                    return this.SubnetAddress;
                }
            }
        }
    }
}
