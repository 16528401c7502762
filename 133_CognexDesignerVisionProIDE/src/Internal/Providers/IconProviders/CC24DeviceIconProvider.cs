/*
 * Exports the base class's fixed CommCard icon, with overlay support, as the icon provider for
 * CC24 devices.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.CommCard;
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    [Export(typeof(IIconProvider<CC24>))]
    internal class CC24DeviceIconProvider : CommunicationDeviceIconProvider<CC24>
    {

    }

}
