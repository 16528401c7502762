/*
 * Contract with one method that loads plugin assemblies, given as string keys mapped to sequences
 * of strings.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Plugin;

public interface ILoadedPluginTypeProvider
{
	void LoadPluginAssemblies(Dictionary<string, IEnumerable<string>> assemblies);
}
