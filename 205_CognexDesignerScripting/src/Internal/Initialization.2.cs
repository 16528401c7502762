using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Used to initialize the Scripting Framework.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Perform initialization duties for the Scripting Framework.
        /// </summary>
        /// <returns><c>true</c>, if the initialization succeeded, otherwise <c>false</c>.</returns>
        public bool Initialize()
        {
            // This registers the type under the plain name "ScriptablePoint", so stored data that
            // uses that name can be resolved back to the type.
            SystemTypeResolver.Add("ScriptablePoint", typeof(ScriptablePoint));
            // The script-item content factory is registered during startup so the project system
            // can create script content items. Initialize always reports success.
            ProjectContentFactories.RegisterFactory(new ScriptItemContentFactory());

            return true;
        }
    }
}
