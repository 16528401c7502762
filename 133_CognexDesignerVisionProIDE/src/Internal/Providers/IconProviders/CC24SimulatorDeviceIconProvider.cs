/*
 * Registers CC24Simulator devices with the fixed CommCard icon and overlay support that the base
 * class supplies.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.CommCard;
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    [Export(typeof(IIconProvider<CC24Simulator>))]
    internal class CC24SimulatorDeviceIconProvider : CommunicationDeviceIconProvider<CC24Simulator>
    {

    }
}
