/*
 * Embeds a VisionPro acquisition FIFO editor and keeps the edited tool's operator in step with the
 * camera device being edited. When the document subject changes, the camera's acquisition is
 * pushed into the tool. When the control's subject changes, the tool is rewired and its operator
 * is copied to the camera. Operator changes on the tool are checked against the device service,
 * and a port held by another device is rejected by restoring the camera's acquisition.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    using Cognex.Designer.VisionPro.Internal;
    using Cognex.Designer.VisionPro.Internal.Devices;
    using Cognex.Designer.IDE.Documents;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Forms;
    using Cognex.Designer.VisionPro.IDE.Internal.Devices;

    /// <summary>
    /// VisionPro CogAcqFifoTool Editor Embedded in VisionPro IDE
    /// </summary>
    internal partial class CameraEditor : DocumentEditor, IDisposable
    {
        /// <summary>
        /// State flag raised when the "Operator" property of the CogAcqFifoTool changes
        /// </summary>
        private const long OperatorStateFlag = 512L;

        /// <summary>
        /// Set at the end of Dispose(bool), so any later call returns at once and the control and
        /// host are released a single time.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Assigned from Subject in OnSubjectChanged. Both event handlers dereference it, so they
        /// rely on a subject having been set first.
        /// </summary>
        private VisionProCamera camera;

        private Cognex.VisionPro.CogAcqFifoEditV2 CameraFifoCtrl;

        /// <summary>
        /// Backing field only. Assign through AcqFifoTool so the Changed subscription follows the
        /// tool.
        /// </summary>
        private Cognex.VisionPro.CogAcqFifoTool acqFifoTool;

        /// <summary>
        /// Dispose the editor
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the editor
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                this.CameraFifoCtrl.Dispose();
                this.WfHost.Dispose();
            }

            // Cleared whether or not managed resources were released.
            this.camera = null;
            this.disposed = true;
        }

        /// <summary>
        /// CogAcqFifoTool edited by the control, listened for "Operator" changes
        /// </summary>
        private Cognex.VisionPro.CogAcqFifoTool AcqFifoTool
        {
            get
            {
                return this.acqFifoTool;
            }

            // Locks on the instance so concurrent sets cannot interleave unsubscribe and subscribe
            // and leave the handler attached to a tool that is no longer held.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Unhooking first means a replaced tool stops calling Operator_Changed. Setting
                // the same tool again unsubscribes and resubscribes, leaving one subscription.
                if (this.acqFifoTool != null)
                {
                    this.acqFifoTool.Changed -= this.Operator_Changed;
                }

                this.acqFifoTool = value;

                if (this.acqFifoTool != null)
                {
                    this.acqFifoTool.Changed += this.Operator_Changed;
                }
            }
        }

        /// <summary>
        /// Event to listen "Operator" property changed of CogAcqFifoTool
        /// </summary>
        /// <param name="sender">CogAcqFifoTool Object</param>
        /// <param name="e">Event Arguments</param>
        private void Operator_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Changed reports many property changes as bit flags, and only those with the operator
            // bit set are handled. For example, flags of 512 or 513 pass, while 256 does not.
            if ((e.StateFlags & OperatorStateFlag) != 0)
            {
                Cognex.VisionPro.ICogAcqFifo fifo = this.AcqFifoTool.Operator;
                Cognex.VisionPro.ICogFrameGrabber frameGrabber = fifo != null ? fifo.FrameGrabber : null;
                // Without an operator or a frame grabber there is no port to compare, so the
                // camera keeps its current acquisition.
                if (frameGrabber == null)
                {
                    return;
                }

                string selectedPortId = Cognex.Designer.VisionPro.Internal.Devices.CameraPort.GetPortId(
                    ((Cognex.VisionPro.ICogAcqFifo)this.AcqFifoTool.Operator).FrameGrabber,
                    this.AcqFifoTool.Operator.CameraPort);

                // The selected port is the camera's own, so it is accepted without a conflict
                // check.
                if (this.camera.UID == selectedPortId)
                {
                    this.camera.Acq = this.AcqFifoTool.Operator;
                    return;
                }

                // check whether the port is already used by another device.
                if (!Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Devices.Internal.DeviceService>(null).Connections.IsDevicePresent(selectedPortId))
                {
                    // No connected device holds this port, so the camera adopts the new operator.
                    this.camera.Acq = this.AcqFifoTool.Operator;
                    return;
                }
                else
                {
                    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Cognex.Designer.VisionPro.IDE.Properties.Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother,
                        Cognex.Designer.VisionPro.IDE.Properties.Resources.HardwareInUse);
                    // Undoes the user's selection by putting the camera's acquisition back on the
                    // tool.
                    this.AcqFifoTool.Operator = this.camera.Acq;
                }
            }
        }

        /// <summary>
        /// Event to Listen SubjectChanged of CacFifoTool
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void CogAcqFifoToolCtrl_SubjectChanged(object sender, EventArgs e)
        {
            if (this.CameraFifoCtrl.Subject != null)
            {
                // Rewires the Changed listener to the new subject. A subject without an operator
                // leaves camera.Acq unchanged.
                this.AcqFifoTool = this.CameraFifoCtrl.Subject;
                if (this.CameraFifoCtrl.Subject.Operator == null)
                {
                    return;
                }

                this.camera.Acq = this.CameraFifoCtrl.Subject.Operator;
            }
        }

        /// <summary>
        /// On Subject Changed
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.Subject != null)
            {
                this.camera = (VisionProCamera)this.Subject;
                // Requires AcqFifoTool to have been set by the control's subject change. Assigning
                // Operator here can raise Changed, which runs Operator_Changed with the camera
                // already assigned.
                this.AcqFifoTool.Operator = this.camera.Acq;
            }
        }
    }
}
