using System;
using System.Net;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.VisionView.Plugin;
using Cognex.VisionViewService.Interface;


namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    /// <summary>
    /// This is the settings for the remote subnet plug-in.
    /// Note the TelvarenSettingsStorageName attribute.
    /// The storage manager uses an attribute to help name the settings files on disk.
    /// If the attribute is not applied, the class short name is used.
    /// </summary>
    [TelvarenSettingsStorageName("RemoteSubnetPlugInSettings")]
    public class RemoteSubnetPlugInSettings : TelvarenPlugInSettingsBase
    {
        //Storage for the subnets, this plugin will be the only one updating/reading them, so they are here and not the
        //configuration actions.
        private SubnetDef[] _subnets = new SubnetDef[0];

        /// <summary>
        /// Constructs a new instance with default settings.
        /// </summary>
        public RemoteSubnetPlugInSettings() { }

        /// <summary>
        /// This type of copy constructor is recommended where the settings an instance holds,
        /// and expected to be shared with other instances, are being mutated by other instances.
        /// Consider the scenario where some settings represent an expensive operation,
        /// such as connecting to a discovered device, or loading/unloading a complex license package.
        /// </summary>
        public RemoteSubnetPlugInSettings(RemoteSubnetPlugInSettings other)
            : base(other)
        {
            // Going through the setter gives the copy its own array; since SubnetDef is a struct,
            // the clone is a full copy.
            SubNets = other.SubNets;
        }

        /// <summary>
        /// Array of remote subnet definitions backing this instance.
        /// </summary>
        public SubnetDef[] SubNets
        {
            // The getter hands out the stored array itself, so element writes by a caller change
            // these settings. The setter stores a clone and throws on null.
            get { return this._subnets; }

            //To avoid 'parts against us' code mutating internal state,
            //we keep a copy for ourselves since we own the instance.
            set { this._subnets = (SubnetDef[])value.Clone(); }
        }

        /// <summary>
        /// We always want to do 'deep' copies when cloning settings.
        /// </summary>
        protected override object Clone() { return new RemoteSubnetPlugInSettings(this); }
    }

    /// <summary>
    /// This is a value type, so assigning or cloning an array of these copies every field, and
    /// foreach yields copies. default(SubnetDef) has null strings, unlike the constructor.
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
            this.SubnetMask = mask ?? "255.255.255.0";
            this.CustomGateway = useCustomGateway;
            this.GatewayAddress = gateway ?? string.Empty;
            this.Search = search;
        }

        /// <summary>
        /// Gets the string representation of a subnet definition.
        /// </summary>
        /// <returns>A string representation of a subnet definition.</returns>
        public string Label
        {
            get
            {
                if (!string.IsNullOrEmpty(Name))
                    return Name;
                return MaskedSubnetAddress;
            }
        }

        /// <summary>
        /// Properly masked subnet address, some users were unable to create routes since the SubnetAddress field is
        /// in their brain a IP Address and not a SubnetAddress, since we are trying to do this from our brains too
        /// if we check the mask before using, then we save the user some pain.
        /// </summary>
        public string MaskedSubnetAddress
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(SubnetAddress))
                        return string.Empty;

                    byte[] subnet = IPAddress.Parse(SubnetAddress).GetAddressBytes();
                    byte[] mask = IPAddress.Parse(SubnetMask).GetAddressBytes();
                    for (int i = 0; i < Math.Min(subnet.Length, mask.Length); i++)
                        subnet[i] &= mask[i];
                    return (new IPAddress(subnet)).ToString();
                }
                catch
                {
                    // Unparseable input comes back as typed, so the same text reaches later
                    // IPAddress.Parse calls.
                    return SubnetAddress;
                }
            }
        }
    }
}
