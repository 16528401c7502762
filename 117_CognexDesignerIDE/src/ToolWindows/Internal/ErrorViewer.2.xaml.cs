/*
 * Shows the current project errors in a tool window and lets a double-click on an error jump to
 * its source through the navigation service. The constructor binds the list to
 * ProjectErrors.CurrentErrors and then wires the double-click handler through Initialize. The
 * importing constructor chains to the first one, so the handler is attached before the navigation
 * service is stored; the handler reads that field only when a double-click happens. The copy
 * handler runs the standard WPF Copy command against the list.
 */
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using System.Composition;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Interaction logic for ErrorViewer.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class ErrorViewer : ToolViewModelBase
    {
        /// <summary>
        /// Guards Initialize so the double-click handler is attached at most once, even if
        /// Initialize is called again.
        /// </summary>
        private bool _initialized;
        private readonly ISystemNavigationService _navigationService;
        public const string ToolName = "errors";

        public ErrorViewer(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
            Name = ToolName;
            // Name and ContentId both use ToolName, the same key the export attribute registers
            // the window under.
            ContentId = ToolName;
            Title = Properties.Resources.Errors;
            errorList.ItemsSource = ProjectErrors.CurrentErrors;
            Initialize();
        }

        /// <summary>
        /// Used by the composition container; chaining to the other constructor means the list and
        /// handler are set up before _navigationService is assigned.
        /// </summary>
        [ImportingConstructor]
        public ErrorViewer(IDevEnvModeProvider modeProvider, ISystemNavigationService systemNavigationService)
            : this(modeProvider)
        {
            _navigationService = systemNavigationService;
        } 

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
           
        }


        private void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            errorList.MouseDoubleClick += (s, a) =>
                                              {
                                                  // A double-click with no selection, or on an item
                                                  // that is not an ErrorInformation, does nothing.
                                                  if (errorList.SelectedItem == null)
                                                  {
                                                      return;
                                                  }

                                                  var error = errorList.SelectedItem as ErrorInformation;
                                                  if (error == null)
                                                  {
                                                      return;
                                                  }
                                                  // The error's Source and Parameters are passed on
                                                  // unchanged, so the navigation service decides where
                                                  // to go.
                                                  _navigationService.NavigateTo(error.Source, error.Parameters);
                                              };
        }

        private void CopyToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            // Routes the built-in Copy command to the list, so what is copied is whatever the
            // list's own copy handling produces for its selection.
            ApplicationCommands.Copy.Execute(null, errorList);
        }

        private void CopyAllToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            ProjectErrors.CurrentErrors.Clear();
        }
    }
}
