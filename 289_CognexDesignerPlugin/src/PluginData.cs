using System.Collections.Generic;

namespace Cognex.Designer.Plugin
{
	/// <summary>
	/// The information the plugin loader needs about the plugin. Consists of all paths of the file this plugin consits of, and the name of the plugin.
	/// </summary>
	public struct PluginData
	{
		/// <summary>
		/// In a default instance, this and PluginName are null.
		/// </summary>
		public IEnumerable<string> AssemblyPaths { get; set; }
		public string PluginName { get; set; }
	}
}
