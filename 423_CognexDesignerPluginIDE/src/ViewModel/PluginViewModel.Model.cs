using System.Resources;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    /// <summary>
    /// The members of <see cref="PluginViewModel"/> that its callers use and its file lacks: the constructor over a
    /// plugin's configuration (PluginListViewModel, UpdateablePluginViewModel) and the language strings it reads.
    /// </summary>
    public partial class PluginViewModel
    {
        /// <summary>A view model over the plugin configuration <paramref name="model"/>.</summary>
        public PluginViewModel(PluginConfig model)
            : this()
        {
            SetModel(model);
        }

        /// <summary>The plugin IDE's language strings (set by the constructor).</summary>
        protected ResourceManager Strings { get; private set; }
    }
}
