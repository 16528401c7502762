namespace Cognex.Designer.Templates.IDE.Internal.View
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Utils;
    using Editor.Modes;
    using System.Composition;
    using ViewModel;

    /// <summary>
    /// Attributes for the TemplateToolWindow.
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class TemplateToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// The name of the Template tool window.
        /// </summary>
        public const string ToolName = "TemplateToolWindow";

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateToolWindow"/> class.
        /// </summary>
        /// <param name="modeProvider">Dev env mode provider</param>
        /// <param name="viewManager">To get the main active document.</param>
        /// <param name="register">The register passed on to the template browser.</param>
        [ImportingConstructor]
        public TemplateToolWindow(IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager) 
            : base(modeProvider)
        {
            InitializeComponent();
            Title = Properties.Resources.Templates;
            Name = ToolName;
            // ContentId reuses the same name as the tool window export, so both identify the
            // window by one string.
            ContentId = ToolName;
            // Uses the shared TemplateService instance, so this window and the save dialog browse
            // the same library.
            var templateBrowserViewModel = new TemplateBrowserViewModel(TemplateService.GetInstance(), modeProvider, register, viewManager);
            // Unlike the save dialog, this browser lists templates as well as folders.
            templateBrowserViewModel.ShowFoldersOnly = false;
            DataContext = templateBrowserViewModel;
        }
    }
}
