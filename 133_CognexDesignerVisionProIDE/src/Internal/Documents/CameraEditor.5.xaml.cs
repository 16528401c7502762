/*
 * Lets the user edit a VisionProCamera's acquisition settings through a VisionPro acquisition FIFO
 * edit control hosted in a Windows Forms host. A private CogAcqFifoTool sits between the control
 * and the camera: OnSubjectChanged loads the camera's Acq operator into the tool, and the tool's
 * Changed events write the chosen operator back to the camera. The hardware is refused when its
 * port is already connected for another device. Dispose releases the control and its host.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using Cognex.VisionPro;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    internal partial class CameraEditor : DocumentEditor, IDisposable
    {
        /// <summary>
        /// The WinForms edit control placed in WfHost, released only by Dispose(true).
        /// </summary>
        private readonly CogAcqFifoEditV2 f_Editor;
        private CogAcqFifoTool m_AcqFifoTool;
        private bool m_IsDisposed;
        private VisionProCamera m_Camera;

        public CameraEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            this.InitializeComponent();
            ((IDocumentEditor)(this)).IconSource = AssemblyResourceLoader.GetImage("Cognex.Designer.VisionPro.IDE", "Resources.CameraEditor.png");
            // Assigning through the property attaches AcqFifo_Changed before the control receives
            // the tool.
            this.AcqFifoTool = new CogAcqFifoTool();
            this.f_Editor = new CogAcqFifoEditV2();
            this.WfHost.Child = f_Editor;
            f_Editor.Subject = AcqFifoTool;
            // The control can swap in its own tool, so OnSubjectChangedEvent rebinds to it.
            f_Editor.SubjectChanged += OnSubjectChangedEvent;
        }

        /// <summary>
        /// The setter moves the Changed subscription from the old tool to the new one, so only the
        /// current tool reaches AcqFifo_Changed; assigning null just unsubscribes.
        /// </summary>
        private CogAcqFifoTool AcqFifoTool { get { return this.m_AcqFifoTool; } set { CogAcqFifoTool ctrl = this.m_AcqFifoTool; if ((ctrl != null)) ctrl.Changed -= this.AcqFifo_Changed; this.m_AcqFifoTool = value; ctrl = this.m_AcqFifoTool; if ((ctrl != null)) ctrl.Changed += this.AcqFifo_Changed; } }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_IsDisposed)
            {
                // When disposing is false, only the camera reference is dropped and the managed
                // controls are left alone.
                if (disposing)
                {   // dispose-only, i.e. non-finalizable logic
                    this.f_Editor.Dispose();
                    this.WfHost.Dispose();
                }

                this.m_Camera = null;
                this.m_IsDisposed = true;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.Subject != null)
            {
                this.m_Camera = (VisionProCamera)this.Subject;
                // A non-null Subject is cast straight to VisionProCamera, so any other subject
                // type throws here.
                this.AcqFifoTool.Operator = this.m_Camera.Acq;
            }
        }
        private void AcqFifo_Changed(object sender, CogChangedEventArgs e)
        {
            // Only changes whose state flags include bit 512 are handled; all other changes are
            // ignored.
            if ((e.StateFlags & 512L) != 0L)
            {
                if(this.AcqFifoTool.Operator==null)
                {
                    return;
                }
                string portId;
                ICogFrameGrabber frameGrabber = this.AcqFifoTool.Operator.FrameGrabber;
                if ((frameGrabber == null))
                {
                    return;
                }
                portId = Cognex.Designer.VisionPro.Internal.Devices.CameraPort.GetPortId(this.AcqFifoTool.Operator.FrameGrabber, this.AcqFifoTool.Operator.CameraPort);
                // If the port id equals this camera's own UID, the hardware is already this
                // camera's, so the presence check is skipped.
                if (this.m_Camera.UID != portId)
                {
                    bool portPresent = Locator.Current.GetInstance<Cognex.Designer.Devices.Internal.DeviceService>().Connections.IsDevicePresent(portId);
                    if (portPresent)
                    {
                        MessageBoxHelper.ShowError(Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, Resources.HardwareInUse);
                        // Rejecting the selection puts the camera's current operator back into the
                        // tool, and the camera keeps its old Acq.
                        this.AcqFifoTool.Operator = this.m_Camera.Acq;
                        return;
                    }
                }
                this.m_Camera.Acq = this.AcqFifoTool.Operator;
            }
        }

        private void OnSubjectChangedEvent(object sender, EventArgs e)
        {
            if (this.f_Editor.Subject == null)
            {
                return;
            }
            // Rebinding through the property moves the Changed subscription to the control's new
            // tool.
            this.AcqFifoTool = this.f_Editor.Subject;
            if (this.f_Editor.Subject.Operator != null)
            {
                // A tool without an operator leaves the camera's Acq unchanged.
                this.m_Camera.Acq = this.f_Editor.Subject.Operator;
            }
        }
    }
}
