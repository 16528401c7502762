using Cognex.Designer.IDE.Controls.ViewModel;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
	/// <summary>
	/// Optional configuration of the tag browser tool window: which root nodes it shows and which
	/// nodes of the other providers it takes in.
	/// </summary>
	public interface ITagBrowserToolWindowConfig
	{
		bool EnableTags { get; }

		bool EnableFunctions { get; }

		bool EnableScripts { get; }

		bool IncludeWebPages { get; }

		bool IncludeNode(ITreeNodeInfoProvider infoProvider);
	}
}
