using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Internal;
using MivaNix;
using MivaNix.Acquisition;
using MivaNix.Display;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// TopMost window that shows live frames from a fifo it takes ownership of.
    /// </summary>
    public class LiveDisplayForm : Form
    {
        #region #Constructor
        /// <summary>
        /// Constructor for the class which takes the fifo instance as a parameter.
        /// </summary>
        ///
        /// <param name="acqFifo">
        /// acqFifo is an instance of the fifo which will be used to get fresh images
        /// to refresh the display.
        /// </param>
        ///
        /// <returns>
        /// Always returns an instance of a LiveDisplayForm.
        /// </returns>
        public LiveDisplayForm(IAcqFifo acqFifo)
        {
            InitializeComponent();

            Text = string.Format(Properties.Resources.RkUpdateTitleCogLiveDisplay, acqFifo.FrameGrabber.Name);
            _display.AutoFitWithGraphics = true;

            // With own true, the fifo is flushed and used directly. Any trigger model is accepted,
            // and its changes go through OnOriginalFifo.
            _liveController.Start(acqFifo, true);
        }
        #endregion

        #region Container to hold components
        private IContainer components;
        #endregion

        private DisplayControl _display;
        private LiveDisplayController _liveController;

        #region #Close/Cleanup method(s)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        /// <param name="disposing">
        /// Specify true to perform normal cleanup, specify false to finalize the disposal process.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Acquisition is stopped before the display it draws into is disposed.
                if (!_display.IsDisposed)
                {
                    _liveController.Stop();
                    _display.Dispose();
                }

                components?.Dispose();
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region #UI Setup
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(LiveDisplayForm));
            _display = new DisplayControl();
            _liveController = new LiveDisplayController(_display);
            SuspendLayout();
            // 
            // _display
            // 
            resources.ApplyResources(_display, "_display");
            _display.MouseWheelMode = DisplayMouseWheelModeConstants.Zoom;
            _display.MouseWheelSensitivity = 1;
            _display.Name = "_display";
            _display.Dock = DockStyle.Fill;
            // 
            // LiveDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_display);
            Name = "LiveDisplayForm";
            TopMost = true;
            ResumeLayout(false);
            
        }
        #endregion
    }
}
