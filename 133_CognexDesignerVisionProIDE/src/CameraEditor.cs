namespace Cognex.Designer.VisionPro.IDE
{
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.Internal.Devices;
    using Cognex.VisionPro;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System;

    /// <summary>
    /// Interaction logic for CameraEditor.xaml
    /// </summary>
    internal partial class CameraEditor : DocumentEditor, IDisposable
    {
        /// <summary>
        /// State flag raised when the acquisition operator changes
        /// </summary>
        private const long OperatorStateFlag = 512L;

        /// <summary>
        /// The setter keeps at most one Changed subscription, on the current tool only; assign
        /// through AcqFifoTool rather than this field.
        /// </summary>
        private CogAcqFifoTool _acqFifoTool;

        private CogAcqFifoEditV2 AcqFifoEdit;

        private bool _isDisposed;

        private VisionProCamera _visionProCamera;

        /// <summary>
        /// Gets or sets AcqFifo tool 
        /// </summary>
        private CogAcqFifoTool AcqFifoTool
        {
            get
            {
                return _acqFifoTool;
            }

            set
            {
                // Unhooking the old tool first stops a replaced tool from still writing its
                // operator into the camera.
                if (_acqFifoTool != null)
                {
                    _acqFifoTool.Changed -= OnToolChanged;
                }

                _acqFifoTool = value;

                if (_acqFifoTool != null)
                {
                    _acqFifoTool.Changed += OnToolChanged;
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called when [subject is changed].
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (base.Subject == null)
            {
                return;
            }

            _visionProCamera = (VisionProCamera)base.Subject;

            // AcqFifoTool must already be set here, or this line throws; the assignment also
            // raises Changed, which runs OnToolChanged.
            AcqFifoTool.Operator = _visionProCamera.Acq;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so the hosted controls are disposed once.
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Hosted Windows Forms controls are released only on an explicit Dispose, never
                // from a finalizer.
                AcqFifoEdit.Dispose();

                WfHost.Dispose();
            }

            _visionProCamera = null;

            _isDisposed = true;
        }

        /// <summary>
        /// Called when [tool changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CogChangedEventArgs"/> instance containing the event data.</param>
        private void OnToolChanged(object sender, CogChangedEventArgs e)
        {
            // Only changes carrying the operator flag can move the camera to another port; all
            // other tool changes are ignored.
            if ((e.StateFlags & OperatorStateFlag) == 0L)
            {
                return;
            }

            if (AcqFifoTool.Operator == null)
            {
                return;
            }

            if (AcqFifoTool.Operator.FrameGrabber == null)
            {
                return;
            }

            // The port id combines frame grabber name, camera port and serial number, and is
            // compared with the camera UID and with other connections.
            var portId = CameraPort.GetPortId(((ICogAcqFifo)AcqFifoTool.Operator).FrameGrabber.Name, AcqFifoTool.Operator.CameraPort, (string)((ICogAcqFifo)AcqFifoTool.Operator).FrameGrabber.SerialNumber);

            // The camera's own port is always accepted, even though its device counts as present.
            if ((string)_visionProCamera.UID == portId)
            {
                _visionProCamera.Acq = AcqFifoTool.Operator;
            }
            else if (DeviceService.Instance.Connections.IsDevicePresent(portId))
            {
                MessageBoxHelper.ShowError(Properties.Resources.InternalError, Utils.StrResourcesHelper.GetString("StrTheDeviceIsAlreadyUsed"));

                // Restoring the stored operator raises Changed again; that pass matches the camera
                // UID and just keeps it.
                AcqFifoTool.Operator = _visionProCamera.Acq;
            }
            else
            {
                _visionProCamera.Acq = AcqFifoTool.Operator;
            }
        }

        /// <summary>
        /// Handles the SubjectChanged event of the acquisition edit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnAcqFifoEditSubjectChanged(object sender, EventArgs e)
        {
            if (AcqFifoEdit.Subject == null)
            {
                return;
            }

            // Routing through the property moves the Changed subscription to the new subject.
            AcqFifoTool = AcqFifoEdit.Subject;

            if (AcqFifoEdit.Subject.Operator == null)
            {
                return;
            }

            // A new subject's operator is copied straight into the camera without the port-in-use
            // check in OnToolChanged.
            _visionProCamera.Acq = AcqFifoEdit.Subject.Operator;
        }
    }
}
