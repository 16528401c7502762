/*
 * MEF-exported factory that turns an application component into tree node providers. A component
 * that is a scriptable object gets one ScriptNodeInfoProvider for each of its script points. Any
 * other component gets an empty list.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.Scripting.Internal;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    [Export(typeof(INodeInfoProviderFactory))]
    public class ScriptNodeInfoProviderFactory : INodeInfoProviderFactory
    {
        public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
        {
            List<ITreeNodeInfoProvider> list = new List<ITreeNodeInfoProvider>();
            // The "as" cast gives null for a non-scriptable component, so that component gets an
            // empty list rather than an exception.
            IScriptableObject scriptableObject = component as IScriptableObject;

            if (scriptableObject != null)
            {
                foreach (ITreeNodeInfoProvider provider in this.CreateScriptPointProviders(scriptableObject))
                {
                    list.Add(provider);
                }
            }

            return list;
        }

        private IEnumerable<ITreeNodeInfoProvider> CreateScriptPointProviders(IScriptableObject scriptableObject)
        {
            List<ITreeNodeInfoProvider> list = new List<ITreeNodeInfoProvider>();

            // A null ScriptPoints collection is treated as empty.
            if (scriptableObject.ScriptPoints != null)
            {
                foreach (ScriptablePoint scriptPoint in scriptableObject.ScriptPoints)
                {
                    list.Add(new ScriptNodeInfoProvider(scriptableObject, scriptPoint));
                }   
            }

            // Providers keep the order of the script points, so an object with three points gives
            // three providers in that order.
            return list.ToArray();
        }
    }
}
