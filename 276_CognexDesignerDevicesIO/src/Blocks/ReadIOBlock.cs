using Cognex.Applications.IO;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{

    /// <summary>
    /// Provides access to all single input bits of IO Banks.
    /// </summary>
    [PublishedAttribute("DiscreteIO")]
    [DisplayName(typeof(Resources), "ReadIO")]
    [TypeName("ReadIOBlock")]
    [Description(typeof(Resources), "ReadsTheLinesOfTheInputBank0FromTheCommunication")]
    [FixedPinConfiguration]
    [Category(typeof(Resources), "CommunicationDiscreteIO", "Communication")]
    public class ReadIOBlock : DIOBlock
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadIOBlock"/> class.
        /// </summary>
        public ReadIOBlock(IRegister register) : base(register)
        {
        }
        #endregion constructors

        #region properties
        /// <summary>Gets the characteristic type of the lines that are read.</summary>
        protected override LineCharacteristicType BlockCharacteristicType { get { return LineCharacteristicType.Input; } }
        /// <summary>
        /// This block only reads lines, so it exposes no input pins.
        /// </summary>
        protected override bool InputPinsUsed { get { return false; } }
        #endregion properties


        /// <summary>
        /// Methods that contains the custom code to be executed (overwritten from base class).
        /// </summary>
        protected override void ExecuteBlock(IDIOProvider device)
        {
            // Only the pins currently available are read. Each output's Index must fall inside the
            // returned array, since it selects that output's value.
            var values = device.ReadLines(this.PinCollectionVisibility.AvailablePins.ToArray());
            // Every output is overwritten on each execution, so no value survives from an earlier
            // run.
            foreach (var element in this.Outputs.Values)
                element.Value = values[element.Index];
        }
    }
}
