using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.Utils.IO.Interfaces;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for TemplateToolWindow.xaml
	/// </summary>
	[ExportToolWindow(ToolWindowName = ToolName)]
	public partial class TemplateToolWindow : ToolViewModelBase
	{
		/// <summary>
		/// Defines the tool name for the containing control
		/// </summary>
		public const string ToolName = "TemplateToolWindow";

		/// <summary>
		/// Initializes a new instance of the <see cref="TemplateToolWindow"/> class.
		/// </summary>
		/// <param name="modeProvider">Plugin containing the IDevEnvModeProvider to use for localization</param>
		/// <param name="register">reference to the Cognex register</param>
		/// <param name="viewManager">A reference to the view manager</param>
		/// <param name="fileOperations">A reference to the file operations class</param>
		[ImportingConstructor]
		public TemplateToolWindow(IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager, IFileOperations fileOperations)
			: base(modeProvider)
		{
			InitializeComponent();

			// Folders and templates are both listed, because ShowFoldersOnly is false. The view
			// model uses the shared TemplateService instance.
			TemplateBrowserViewModel viewModel = new TemplateBrowserViewModel(TemplateService.GetInstance(), modeProvider, register, viewManager, fileOperations) { ShowFoldersOnly = false };
			DataContext = viewModel;

			Title = Properties.Resources.Templates;
			// Name and ContentId must match ToolName, the name given in the export attribute, so
			// that the tool window can be found and its docking layout restored.
			Name = ToolName;
			ContentId = ToolName;
		}
	}
}
