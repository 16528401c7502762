/*
 * A discrete IO block that writes output lines. When it runs, it collects each input pin holding a
 * non-null value as a name/value pair and hands the list to the device's WriteLines. It declares
 * an output line characteristic and reports that it uses input pins.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Devices.IO.Blocks
{
    [DisplayName(typeof(Properties.Resources), "WriteIO")]
    [Description(typeof(Properties.Resources), "WritesTheGivenValuesOfTheOutputBanksToThe")]
    [FixedPinConfiguration]
    [TypeName("WriteIOBlock")]
    [Published("DiscreteIO")]
    [Category(typeof(Properties.Resources), "CommunicationDiscreteIO", "Communication")]
    public class WriteIOBlock: DIOBlock
    {
        public WriteIOBlock(IRegister register) : base(register)
        {
        }

        protected override LineCharacteristicType BlockCharacteristicType => LineCharacteristicType.Output;
        protected override bool InputPinsUsed => true;
        
        protected override void ExecuteBlock(IDIOProvider device)
        {
            // Null-valued pins are skipped, so unset lines are not written. For example, pins A=1
            // and B=null produce only the pair (A, 1).
            var data = Inputs.Values.Where(pin => pin.Value != null)
                .Select(pin => new KeyValuePair<string, object>(pin.Name, pin.Value)).ToList();
            device.WriteLines(data);
        }
    }
}
