/*
 * Keeps a VisionProCamera document subject and a CogAcqFifoTool in step. When the subject changes,
 * the camera's Acq becomes the tool's Operator. When the tool raises Changed with state flag 512
 * set, a UID is built from the new operator's frame grabber and camera port. The operator is then
 * copied back to the camera, unless another connected device already uses that UID, in which case
 * the camera's previous Acq is restored. When the edit control's subject changes, the tool is
 * replaced and its Changed subscription moves with it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainWindow;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.ServiceLocator;
using Microsoft.Win32;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
  /// <summary>
  /// Interaction logic for CameraEditor.xaml
  /// </summary>
  partial class CameraEditor : DocumentEditor, IDisposable
  {
    bool disposed;
    CogAcqFifoEditV2 acqFifoEdit;
    VisionProCamera visionProCamera;
    CogAcqFifoTool acqFifoTool;

    #region Dispose
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        // The edit control and WfHost are disposed only on an explicit Dispose() call, not from a
        // finalizer; because disposed is set afterwards, any later call does nothing.
        if (disposing)
        {
          acqFifoEdit.Dispose();
          WfHost.Dispose();
        }
        visionProCamera = null;
      }
      disposed = true;
    }
    #endregion

    CogAcqFifoTool Camera
    {
      get { return acqFifoTool; }
      // Moves the Changed subscription from the old tool to the new one, so only the current tool
      // reaches OnAcqFifoToolChanged; assigning null detaches without attaching.
      set
      {
        if (acqFifoTool != null)
        {
          acqFifoTool.Changed -= OnAcqFifoToolChanged;
        }
        acqFifoTool = value;
        if (acqFifoTool != null)
        {
          acqFifoTool.Changed += new CogChangedEventHandler(OnAcqFifoToolChanged);
        }
      }
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      if (Subject != null)
      {
        visionProCamera = (VisionProCamera)Subject;
        Camera.Operator = visionProCamera.Acq;
      }
    }
    private void OnAcqFifoToolChanged(object sender, CogChangedEventArgs e)
    {
      // Any change whose StateFlags lack bit 512 is ignored; for example, flags 513 pass and flags
      // 1 return.
      if ((e.StateFlags & 512) == 0)
        return;

      //Get the UID of the device from the frame grabber and camera port
      ICogFrameGrabber frameGrabber = Camera.Operator != null ? Camera.Operator.FrameGrabber : null;
      if (frameGrabber == null)
        return;
      string uid = CameraPort.GetPortId(Camera.Operator.FrameGrabber, Camera.Operator.CameraPort);

      // Same UID as the camera already has: the operator is accepted directly, skipping the in-use
      // check.
      if (visionProCamera.UID == uid)
      {
        visionProCamera.Acq = Camera.Operator;
        return;
      }

      //If the hardware is already connected to another device
      if (Locator.Current.GetInstance<DeviceService>(null).Connections.IsDevicePresent(uid))
      {
        //Notify the user
        MessageBoxHelper.ShowError(Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, Resources.HardwareInUse);
        // Restores the camera's previous operator so the tool no longer points at the hardware in
        // use.
        Camera.Operator = visionProCamera.Acq;
        return;
      }

      visionProCamera.Acq = Camera.Operator;
    }

    private void OnAcqFifoEditSubjectChanged(object sender, EventArgs e)
    {
      if (acqFifoEdit.Subject != null)
      {
        // Assigning through Camera rewires the Changed handler to the new tool; Acq is overwritten
        // only when that tool has an operator.
        Camera = acqFifoEdit.Subject;
        if (acqFifoEdit.Subject.Operator != null)
          visionProCamera.Acq = acqFifoEdit.Subject.Operator;
      }
    }
  }
}
