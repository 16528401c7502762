using System.Windows.Forms;


namespace Cognex.Explorer
{
	/// <summary>
	/// Interface to represent a plugin instance in Explorer.
	/// </summary>
	public interface ISolmetorExplorerPlugin
	{
		/// <summary>
		/// Init plugin instance. Progress may be called by caller, plugin may display own form(s), plugin
		/// may retain explorer object to call back notification messages.
		/// </summary>
		/// <param name="explorer">Pointer to the main explorer for this plugin</param>
		/// <param name="progress">ProgressEventHandler used for returning progress</param>
		void InitializePlugin(ISolmetorExplorer explorer, ProgressEventHandler progress);
	}
}
