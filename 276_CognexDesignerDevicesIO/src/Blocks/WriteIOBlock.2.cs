/*
 * A discrete IO block that writes output lines. It declares the output line characteristic and
 * says it uses its input pins. On execution it turns every input pin that holds a non-null value
 * into a name/value pair and hands the whole list to device.WriteLines in one call.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{
    using Resources = Cognex.Designer.Devices.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Category(typeof(Resources), "CommunicationDiscreteIO", "Communication")]
    [TypeName("WriteIOBlock")]
    [DisplayName(typeof(Resources), "WriteIO")]
    [Description(typeof(Resources), "WritesTheGivenValuesOfTheOutputBanksToThe")]
    [FixedPinConfiguration]
    [Published("DiscreteIO")]
    public class WriteIOBlock : DIOBlock
    {
        public WriteIOBlock(IRegister register)
            : base(register)
        {
        }
        protected override LineCharacteristicType BlockCharacteristicType
        {
            get { return LineCharacteristicType.Output; }
        }

        protected override bool InputPinsUsed
        {
            get { return true; }
        }

        protected override void ExecuteBlock(IDIOProvider device)
        {
            // Pins whose value is null are left out, and pin names serve as the line keys. For
            // example, A=true, B=null and C=false give [(A,true),(C,false)]. When every pin is
            // null, an empty list is still passed to WriteLines.
            List<KeyValuePair<string, object>> outputValues = Inputs.Values.Where(pin => pin.Value != null).Select(pin => new KeyValuePair<string, object>(pin.Name, pin.Value)).ToList();
            device.WriteLines(outputValues);
        }
    }
}
