/*
 * An HMI element that shows a SampleCamera's settings. Its saved, bindable Subject string names a
 * component. That component is looked up in the register and wrapped in a new subscribed
 * CameraEditorViewModel, which becomes the DataContext. Until a matching camera is found, an empty
 * view model supplies the fallback values. Exceptions raised during the lookup are logged and
 * exposed through ErrorMessage and HasError.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.Designer.HMI.Controls;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.ExampleCamera.Controls.Elements
{
    /// <summary>
    /// Interaction logic for SampleCameraControl.xaml
    /// </summary>
    [DisplayName("SampleCamera")]
    [Category("Vision Controls and Displays")]
    [Description("UI used to interact with the SampleCamera")]
    [TypeName("SampleCameraControl")]
    public partial class SampleCameraControl : Element
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SampleCameraControl));

        private string _currentSubject;
        private string _errorMessage;
        private CameraEditorViewModel _viewModel;

        public SampleCameraControl()
        {
            InitializeComponent();
            // The placeholder lets bindings resolve to defaults before Subject is set; _viewModel
            // stays null, so the first lookup has nothing to unsubscribe.
            DataContext = new CameraEditorViewModel();
        }

        [Published]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            private set
            {
                _errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
                // HasError is computed from ErrorMessage, so it needs its own notification
                // whenever the message changes.
                OnPropertyChanged(nameof(HasError));
            }
        }

        [Published]
        public bool HasError
        {
            get { return !string.IsNullOrEmpty(ErrorMessage); }
        }

        #region Edit Time Properties

        [DisplayName("Source")]
        [Category("Common")]
        [Editable(EditMode.Always)]
        [Bindable]
        [TypeEditor("componentpicker", new object[] { typeof(SampleCamera) })]
        [Saved]
        public string Subject
        {
            get { return _currentSubject; }
            set
            {
                // The old error is cleared first, so a set that succeeds leaves HasError false.
                ErrorMessage = null;
                // The value is stored before the lookup, so the saved Subject keeps the name even
                // when the lookup throws.
                _currentSubject = value;

                try
                {
                    UpdateFromSubject(value);
                }
                catch (Exception e)
                {
                    Logger.ErrorException("There was an error while displaying Camera Settings.", e);
                    ErrorMessage = e.Message;
                }
            }
        }
        #endregion

        private void UpdateFromSubject(String cameraData)
        {
            // If no component is found, or the component is not a SampleCamera, nothing changes:
            // the previous DataContext stays and no error is set.
            IApplicationComponent cam = Register.GetComponent(cameraData);
            if (cam != null)
            {
                SampleCamera castCam = cam as SampleCamera;
                if(castCam != null)
                {
                    if (_viewModel != null)
                    {
                        // Detaches the old view model from its camera before it is discarded, so
                        // it stops receiving that camera's changes.
                        _viewModel.UnsubscribeFromEvents();
                    }
                    _viewModel = new CameraEditorViewModel(castCam);
                    _viewModel.SubscribeToEvents();
                    this.DataContext = _viewModel;
                }
            }
        }
    }
}
