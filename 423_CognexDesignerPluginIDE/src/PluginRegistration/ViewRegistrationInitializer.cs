/*
 * Registers PluginListViewModel and PluginListView with ViewManager against the
 * ProjectPluginSettings type during initialization, then reports success by returning true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Plugin;
using Cognex.Designer.Plugin.IDE.View;
using Cognex.Designer.Plugin.IDE.ViewModel;

namespace PluginRegistration
{
	internal class ViewRegistrationInitializer : IInitialization
	{
		public bool Initialize()
		{
			ViewManager.RegisterView(typeof(ProjectPluginSettings), typeof(PluginListViewModel), typeof(PluginListView));
			
			return true;
		}
	}
}
