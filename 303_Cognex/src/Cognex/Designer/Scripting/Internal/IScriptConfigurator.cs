/*
 * Declares a configurator that reports whether a scriptable object can be reconfigured, and
 * configures it.
 */
using System.ComponentModel;

namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptConfigurator
    {
        bool IsReconfigurable(IScriptableObject script);

        void Configure(IScriptableObject scriptableObject);
    }
}
