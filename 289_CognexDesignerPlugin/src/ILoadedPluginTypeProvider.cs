/*
 * Declares one method that loads plugin assemblies, passed as string keys, each mapped to a
 * sequence of strings.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Plugin
{
    public interface ILoadedPluginTypeProvider
    {
        void LoadPluginAssemblies(Dictionary<string, IEnumerable<string>> assemblies);
    }
}
