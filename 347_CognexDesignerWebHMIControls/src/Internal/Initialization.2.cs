using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.WebHMI.Controls.Internal
{
    internal class Initialization : IInitialization
    {
        public bool Initialize()
        {
            // Maps the type name "Color" to the WPF Color type for type resolution.
            SystemTypeResolver.Add("Color", typeof(System.Windows.Media.Color));
            // Returning true reports initialisation success after the factory is registered.
            ProjectContentFactories.RegisterFactory(new WebElementFactory());
            return true;
        }
    }
}
