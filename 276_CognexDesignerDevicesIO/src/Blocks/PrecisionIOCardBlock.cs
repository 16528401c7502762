using Cognex.Applications.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// Base block for blocks that work with IO for a <see cref="IConfigurablePrecisionIODevice"/>.
    /// </summary>
    public abstract class PrecisionIOCardBlock : DeviceHandlerBlock<IConfigurablePrecisionIODevice>
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PrecisionIOCardBlock"/> class.
        /// </summary>
        /// <param name="register">The Blocks register.</param>
        protected PrecisionIOCardBlock(IRegister register) : base(register)
        {
        }
        #endregion constructors


        #region properties
        /// <summary>
        /// The selected device.
        /// </summary>
        [DisplayName(typeof(Resources), "SelectedDevice")]
        [Order(0)]
        [Saved]
        [Category(typeof(Resources), "Common")]
        [TypeEditor("componentpicker", typeof(IConfigurablePrecisionIODevice))]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        public new string SelectedDevice
        {
            // Declared with new so the picker attributes limit the choice to
            // IConfigurablePrecisionIODevice components, while storage stays in the base property.
            get
            {
                return base.SelectedDevice;
            }
            set
            {
                base.SelectedDevice = value;
            }
        }
        #endregion properties

        /// <summary>
        /// Returns true if the device is connected. Overwritten from base class.
        /// </summary>
        protected override bool IsDeviceConneted(IConfigurablePrecisionIODevice device)
        {
            // Connection state comes straight from the device, and no connection attempt is made
            // here.
            return device.IsConnected;
        }
    }
}
