/*
 * Hosts a designer element that shows the settings of a SampleCamera component chosen by its saved
 * Subject string. Setting Subject clears any error, looks the name up in Register and, when the
 * result is a SampleCamera, swaps in a new event-subscribed view model as DataContext. Failures
 * are logged and exposed through ErrorMessage and HasError.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.ExampleCamera; 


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

        private string m_currentSubject;
        private string m_errorMessage;
        private CameraEditorViewModel m_viewModel;

        public SampleCameraControl()
        {
            InitializeComponent();
            // This initial view model is not stored in m_viewModel, so the first subject update
            // finds m_viewModel null and has nothing to unsubscribe.
            DataContext = new CameraEditorViewModel();
        }

        #region User Interface

        #region Status

        [Published]
        public string ErrorMessage
        {
            get => m_errorMessage;
            private set
            {
                m_errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
                // HasError is computed from ErrorMessage, so both notifications are raised
                // together.
                OnPropertyChanged(nameof(HasError));
            }
        }

        [Published]
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        #endregion Status

        #region Input

        [DisplayName("Source")]
        [Category("Common")]
        [Editable(false)]
        [Bindable]
        [TypeEditor("componentpicker", typeof(SampleCamera))]
        [Saved]
        public string Subject
        {
            get => m_currentSubject;
            set
            {
                // Clearing first lets a successful update leave HasError false.
                ErrorMessage = null;
                m_currentSubject = value;
                try
                {
                    UpdateFromSubject(value);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("There was an error while displaying Camera Settings.", ex);
                    // The exception does not reach the setter's caller, and m_currentSubject keeps
                    // the new value even though the display was not updated.
                    ErrorMessage = ex.Message;
                }
            }
        }
        private void UpdateFromSubject(string cameraData)
        {
            //Attempt to get a component from the register and check if it is an instance of Sample Camera
            if (Register.GetComponent(cameraData) is SampleCamera sampleCamera)
            {
                // Detach the previous view model's event handlers before replacing it.
                m_viewModel?.UnsubscribeFromEvents();
                m_viewModel = new CameraEditorViewModel(sampleCamera);
                m_viewModel.SubscribeToEvents();
                // When the component is missing or is not a SampleCamera, the previous DataContext
                // stays in place.
                DataContext = m_viewModel;
            }
        }
#endregion Input

        #endregion User Interface
    }
}
