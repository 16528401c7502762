using Cognex.Dependency;

namespace App.Hosting
{
	internal partial class ExplorerHostProxy
	{
		/// <summary>
		/// The host's service runs the entry points on the given dispatcher and finds them in the assemblies that the
		/// loader loads (the constructor is not in the sources; it sets the two fields that the proxy reads).
		/// </summary>
		public ExplorerHostProxy(IDispatcher dispatcher, IAssemblyLoader assemblyLoader)
		{
			this.dispatcher = dispatcher;
			entryPointResolver = new EntryPointResolution.EntryPointLocator(assemblyLoader);
		}
	}
}
