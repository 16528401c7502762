/*
 * Hosts an acquisition FIFO editor for a camera and writes FIFO choices back to it. Setting the
 * subject loads the camera's FIFO into the tool; later tool swaps or hardware picks update the
 * camera unless another device already holds that port.
 */
using System;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.ServiceLocator;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	/// <summary>
	/// Interaction logic for CameraEditor.xaml
	/// </summary>
	internal partial class CameraEditor : DocumentEditor, IDisposable
	{
		private VisionProCamera camera;

		private CogAcqFifoTool acqFifoTool;

		private CogAcqFifoEditV2 acqFifoEdit;

		private bool disposed;

		private CogAcqFifoTool AcqFifoTool
		{
			get
			{
				return acqFifoTool;
			}
			// Moving the Changed handler from the old tool to the new one leaves only the current
			// tool driving the camera; the setter locks on the instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (acqFifoTool != null)
				{
					acqFifoTool.Changed -= OnAcqFifoToolChanged;
				}
				acqFifoTool = value;
				if (acqFifoTool != null)
				{
					acqFifoTool.Changed += OnAcqFifoToolChanged;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				acqFifoEdit.Dispose();
				WfHost.Dispose();
			}
			camera = null;
			disposed = true;
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			if (Subject == null)
			{
				return;
			}
			camera = (VisionProCamera)Subject;
			// AcqFifoTool must already be assigned here, since its Operator is set directly.
			AcqFifoTool.Operator = camera.Acq;
		}

		private void OnAcqFifoToolChanged(object sender, CogChangedEventArgs e)
		{
			// Changes are ignored unless their state flags include bit 512.
			if ((e.StateFlags & 512L) == 0L)
			{
				return;
			}
			ICogAcqFifo acqFifo = AcqFifoTool.Operator;
			if (acqFifo == null || acqFifo.FrameGrabber == null)
			{
				return;
			}
			// A port id equal to the camera's UID means the same hardware was picked again.
			string portId = CameraPort.GetPortId(acqFifo.FrameGrabber.Name, acqFifo.CameraPort, acqFifo.FrameGrabber.SerialNumber);
			if (camera.UID == portId)
			{
				camera.Acq = acqFifo;
				return;
			}
			// Hardware already held by another device is refused, and the tool reverts to the
			// camera's previous FIFO.
			if (Locator.Current.GetInstance<DeviceService>(null).Connections.IsDevicePresent(portId))
			{
				MessageBoxHelper.ShowError(Properties.Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, Properties.Resources.HardwareInUse);
				AcqFifoTool.Operator = camera.Acq;
				return;
			}
			camera.Acq = acqFifo;
		}

		private void OnAcqFifoEditSubjectChanged(object sender, EventArgs e)
		{
			if (acqFifoEdit.Subject == null)
			{
				return;
			}
			AcqFifoTool = acqFifoEdit.Subject;
			if (acqFifoEdit.Subject.Operator != null)
			{
				camera.Acq = acqFifoEdit.Subject.Operator;
			}
		}
	}
}
