/*
 * Hosts the editor view for a SampleCamera document. The constructor sets a CameraEditorViewModel
 * built without a camera as the DataContext. When Subject becomes a SampleCamera, OnSubjectChanged
 * replaces it with a view model bound to that camera and subscribes that view model to events.
 * OnClose unsubscribes it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System.Windows.Controls;


namespace Cognex.Designer.ExampleCamera.IDE.Documents
{
    /// <summary>
    /// Interaction logic for the sample camera editor.
    /// </summary>
    [DisplayName("SampleCamera Editor")]
    public partial class SampleCameraEditor : DocumentEditor
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(SampleCameraEditor));
        private readonly IWindowManager _windowManager;
        CameraEditorViewModel _viewModel = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleCameraEditor"/> class.
        /// </summary>
        public SampleCameraEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager) : 
            base(modeProvider)
        {
            _windowManager = windowManager;
            InitializeComponent();
            // This camera-less view model is the DataContext until a SampleCamera subject arrives,
            // and it is never subscribed to events.
            DataContext = new CameraEditorViewModel();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (Subject is SampleCamera camera)
            {
                // Only the first SampleCamera subject creates a view model, and later subject
                // changes keep that one, so events are subscribed once.
                if (_viewModel == null)
                {
                    _viewModel = new CameraEditorViewModel(camera);
                    _viewModel.SubscribeToEvents();
                    DataContext = _viewModel;
                }
            }
        }

        protected override void OnClose()
        {
            // This is null when no SampleCamera subject was ever set, because the constructor's
            // view model is not stored in _viewModel.
            _viewModel?.UnsubscribeFromEvents();
            base.OnClose();
        }

    }
}
