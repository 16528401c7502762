/*
 * Registers Ref, Error and IRemoteImage with SystemTypeResolver, keyed by their simple type names,
 * and always reports success by returning true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote
{
    internal class Initialization : IInitialization
    {
        public bool Initialize()
        {
            SystemTypeResolver.Add(nameof(Ref),         typeof(Ref));
            SystemTypeResolver.Add(nameof(Error),       typeof(Error));
            SystemTypeResolver.Add(nameof(IRemoteImage), typeof(IRemoteImage));
            return true;
        }
    }
}
