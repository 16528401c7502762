using System.Composition;
using Cognex.Designer.VisionPro.CommCard;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// The icon provider for <see cref="CC24Simulator" />.
    /// </summary>
    [Export(typeof(Cognex.Designer.IDE.Internal.IIconProvider<CC24Simulator>))]
    internal class CC24SimulatorDeviceIconProvider : CommunicationDeviceIconProvider<CC24Simulator>
    {
    }
}
