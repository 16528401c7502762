using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Devices.Internal.Control.Polling;
using Cognex.Designer.Devices.Internal.Control;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Devices.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool RunPrequisites()
        {
            // Register DevicePollExtension for use with Cognex.Designer.Devices only.
            TagExtender.RegisterExtensionProperty(new PollExtension());
            TagExtender.RegisterExtensionProperty(new SubscribeExtension());

            // Register Device project content factory so it can be automatically restored (loaded)
            ProjectContentFactories.RegisterFactory(new DeviceContentFactory());
            // Always reports success; the registration calls above return nothing to check.
            return true;
        }

        bool IInitialization.Initialize()
        {
            // The explicit interface entry delegates here, so both paths perform the same
            // registrations.
            return RunPrequisites();
        }
    }
}
