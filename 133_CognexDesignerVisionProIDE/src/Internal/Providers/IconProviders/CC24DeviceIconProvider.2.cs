using System.Composition;
using Cognex.Designer.VisionPro.CommCard;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// The icon provider for <see cref="CC24" />.
    /// </summary>
    [Export(typeof(Cognex.Designer.IDE.Internal.IIconProvider<CC24>))]
    internal class CC24DeviceIconProvider : CommunicationDeviceIconProvider<CC24>
    {
    }
}
