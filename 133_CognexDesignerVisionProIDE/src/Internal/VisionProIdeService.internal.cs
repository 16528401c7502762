/*
 * An IDE-layer project service that stores deployment settings and hands that same object back as
 * its project setting, under a fixed service name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.Models;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    [Layer(ApplicationLayer.IDE)]
    public class VisionProIdeService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Saved]
        public DeploymentSettings DeploymentSettings {
            get; set;
        }

        public IProjectSetting GetSetting()
        {
            // Returns the stored instance itself, so this is null when no settings were assigned.
            return DeploymentSettings;
        }

        protected override string GetServiceName()
        {
            return "VisionPro Ide";
        }

    }

}
