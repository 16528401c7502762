/*
 * Keeps a VisionPro camera device and the acquisition FIFO tool shown in this editor pointing at
 * the same acquisition operator. When a new subject arrives, the camera's operator is pushed into
 * the tool. When the hosted editor gets a new tool, that tool's operator is pushed back to the
 * camera. Operator changes raised by the tool are accepted only if the chosen port is the camera's
 * own or no other connected device uses it. The AcqFifoTool property owns the Changed subscription
 * that drives this last path.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Themes.Internal;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Windows.Forms.Integration;
using Cognex.Designer.Core;
using Cognex.VisionPro;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for CameraEditor.xaml
    /// </summary>
    internal partial class CameraEditor : IDisposable
    {
        #region Fields

        /// <summary>
        /// Bit mask tested against CogChangedEventArgs.StateFlags; change notifications without
        /// this bit set are ignored by OnAcquisitionFifoChanged.
        /// </summary>
        private const long OperatorChangedFlag = 512L;

        #endregion

        #region Properties

        private CogAcqFifoTool AcqFifoTool
        {
            get { return m_acqFifoTool; }
            // Unsubscribing from the old tool before replacing it keeps one Changed handler
            // attached, so a tool that was swapped out stops writing into the camera. The
            // synchronized setter serializes concurrent swaps on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (m_acqFifoTool != null)
                {
                    m_acqFifoTool.Changed -= OnAcquisitionFifoChanged;
                }

                m_acqFifoTool = value;

                if (m_acqFifoTool != null)
                {
                    m_acqFifoTool.Changed += OnAcquisitionFifoChanged;
                }
            }
        }

        #endregion

        #region Constructor

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!m_disposed)
            {
                m_disposed = true;

                if (disposing)
                {
                    // Dispose of managed resources

                    m_hostEditor.Dispose();


                    WfHost.Dispose();
                }

                // Runs on both the explicit and the finalizer path, so the camera is no longer
                // referenced either way.
                m_camera = null;

            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Method called when the subject changes.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject != null)
            {
                m_camera = (VisionProCamera)Subject;
                // The camera's stored operator replaces whatever operator the tool held.
                AcqFifoTool.Operator = m_camera.Acq;
            }
        }

        void OnTaskChanged(object sender, EventArgs e)
        {
            if (m_hostEditor.Subject != null)
            {
                // Assigning through the property moves the Changed subscription to the new tool.
                // Only a non-null operator is copied back, so a tool without one leaves the
                // camera's operator unchanged.
                AcqFifoTool = m_hostEditor.Subject;

                if (m_hostEditor.Subject.Operator != null)
                {
                    m_camera.Acq = m_hostEditor.Subject.Operator;
                }
            }
        }
 

        private void OnAcquisitionFifoChanged(object a, CogChangedEventArgs b)
        {
            if ((b.StateFlags & OperatorChangedFlag) != 0)
            {
                if (AcqFifoTool.Operator != null && AcqFifoTool.Operator.FrameGrabber != null)
                {
                    string portId = CameraPort.GetPortId(AcqFifoTool.Operator.FrameGrabber, AcqFifoTool.Operator.CameraPort);

                    // A port id equal to the camera's UID means its own hardware was reselected,
                    // which is always accepted.
                    if (m_camera.UID == portId)
                    {
                        m_camera.Acq = AcqFifoTool.Operator;
                    }
                    else if (ServiceLocator.Locator.Current.GetInstance<DeviceService>().Connections.IsDevicePresent(portId))
                    {
                        // Another connected device already owns this port, so the user is told and
                        // the tool is reset to the camera's previous operator.
                        MessageBoxHelper.ShowError(Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, 
                        Resources.HardwareInUse);
                        AcqFifoTool.Operator = m_camera.Acq;
                    }
                    else
                    {
                        m_camera.Acq = AcqFifoTool.Operator;
                    }
                }
          }
        }

        #endregion
    }
}
