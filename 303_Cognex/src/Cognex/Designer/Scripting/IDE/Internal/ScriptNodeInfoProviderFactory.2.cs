/*
 * Builds the Project Explorer tree entries for scripts and is exported through System.Composition
 * as an INodeInfoProviderFactory. The public method accepts any application component, but only a
 * scriptable object yields entries, one ScriptNodeInfoProvider per script point it declares. Any
 * other component gives an empty list, and so does a scriptable object whose ScriptPoints is null.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    /// <summary>
    /// Factory class that will create the <see cref="ScriptNodeInfoProvider"/> objects for the Project Explorer
    /// tree.
    /// </summary>
    [Export(typeof(INodeInfoProviderFactory))]
    public class ScriptNodeInfoProviderFactory : INodeInfoProviderFactory
    {
        public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
        {
            var providers = new List<ITreeNodeInfoProvider>();

            if (component is IScriptableObject obj)
            {
                // This call binds to the private overload taking IScriptableObject, not back to
                // this method, because obj has that static type.
                foreach (ITreeNodeInfoProvider p in CreateNodeInfoProvider(obj))
                {
                    providers.Add(p);
                }
            }

            return providers;
        }

        private IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IScriptableObject obj)
        {
            var providers = new List<ITreeNodeInfoProvider>();

            if (obj.ScriptPoints != null)
            {
                foreach (ScriptablePoint script in obj.ScriptPoints)
                {
                    providers.Add(new ScriptNodeInfoProvider(obj, script));
                }
            }

            return providers.ToArray();
        }
    }
}
