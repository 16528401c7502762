/*
 * Abstract base for blocks that drive communication-card devices, built on the device handler
 * block typed to ICommunicationCard. It re-declares the selected-device property to carry its own
 * metadata, and answers connection checks from the card's IsConnected flag.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks
{
    [Category(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "CommCard")]
    public abstract class CommunicationCardBlock : DeviceHandlerBlock<ICommunicationCard>
    {
        protected CommunicationCardBlock(Cognex.Designer.Core.Internal.IRegister register) : base(register)
        {
        }

        [Saved]
        [Order(0)]
        [DisplayName(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "SelectedDevice")]
        [Category(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
        [TypeEditor("componentpicker", new object[1]
        {
            typeof (ICommunicationCardComponent)
        })]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        public new string SelectedDevice
        {
            get { return base.SelectedDevice; }
            set { base.SelectedDevice = value; }
        }

        protected override bool IsDeviceConneted(ICommunicationCard device)
        {
            // A null device throws here.
            return device.IsConnected;
        }
    }
}
