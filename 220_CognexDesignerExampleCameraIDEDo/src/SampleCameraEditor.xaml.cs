/*
 * Hosts a SampleCamera in a WPF document editor bound to a CameraEditorViewModel. The constructor
 * binds a parameterless view model, so the view has a data context before any subject is set. When
 * the subject becomes a SampleCamera, a camera-backed view model is created, subscribed to events
 * and bound in its place. OnClose unsubscribes that model before the base close runs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Editor;

namespace Cognex.Designer.ExampleCamera.IDE.Documents
{
  /// <summary>
  /// Interaction logic for SampleCameraEditor.xaml
  /// </summary>
  [DisplayName("SampleCamera Editor")]
  public partial class SampleCameraEditor : DocumentEditor
  {
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(SampleCameraEditor));
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Holds only the camera-backed model; the constructor's placeholder is never stored here.
    /// </summary>
    private CameraEditorViewModel _viewModel;

    public SampleCameraEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager)
      : base(modeProvider)
    {
      _windowManager = windowManager;
      InitializeComponent();
      this.DataContext = new CameraEditorViewModel();
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();

      if (Subject != null)
      {
        var camera = Subject as SampleCamera;
        // Once set, a later subject change keeps the first camera's model, and a non-SampleCamera
        // subject leaves the placeholder bound.
        if (camera != null && _viewModel == null)
        {
          _viewModel = new CameraEditorViewModel(camera);
          _viewModel.SubscribeToEvents();
          this.DataContext = _viewModel;
        }
      }
    }

    protected override void OnClose()
    {
      if (_viewModel != null)
      {
        _viewModel.UnsubscribeFromEvents();
      }

      base.OnClose();
    }
  }
}
