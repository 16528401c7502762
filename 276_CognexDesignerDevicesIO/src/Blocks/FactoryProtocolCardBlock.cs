using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// Base for blocks whose device is a communication card that speaks a factory protocol to a PLC.
    /// </summary>
    public abstract class FactoryProtocolCardBlock : DeviceHandlerBlock<IFactoryProtocolDevice>
    {
        protected FactoryProtocolCardBlock(IRegister register) : base(register)
        {
        }

        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [TypeEditor("componentpicker", new object[] { typeof(IFactoryProtocolDevice) })]
        [Category(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
        [Order(0)]
        [Saved]
        [DisplayName(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "SelectedDevice")]
        public new string SelectedDevice
        {
            get { return base.SelectedDevice; }
            set { base.SelectedDevice = value; }
        }

        protected override bool IsDeviceConneted(IFactoryProtocolDevice device)
        {
            return device.IsConnected;
        }
    }
}
