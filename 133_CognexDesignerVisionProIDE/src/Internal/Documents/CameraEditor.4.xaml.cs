/*
 * Binds a VisionPro acquisition FIFO editor to a VisionProCamera subject and keeps the two in
 * step. When the subject changes, the camera's acquisition FIFO is loaded into the edited tool.
 * When the user picks another operator, the Changed handler copies it back to the camera unless
 * its port is already connected as another device. The Fifo property owns the Changed
 * subscription, so tools must be swapped through it, and OnSubjectChanged needs a tool set
 * beforehand.
 */
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.VisionPro;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	/// <summary>
	/// Interaction logic for CameraEditor.xaml
	/// </summary>
	internal partial class CameraEditor : DocumentEditor, IDisposable
	{
		#region Private Fields

		/// <summary>
		/// Bit tested in CogChangedEventArgs.StateFlags to pick out changes of the tool's Operator;
		/// changes without it are ignored.
		/// </summary>
		private const long OperatorChangedStateFlag = 512;

		private bool _disposed;
		private VisionProCamera _camera;
		private Cognex.VisionPro.CogAcqFifoTool _fifo;
		private Cognex.VisionPro.CogAcqFifoEditV2 _fifoEdit;

		#endregion

		#region Public Operations

		/// <summary>
		/// Dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose method
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Repeat calls skip the release steps, and only Dispose(true) disposes the FIFO editor
			// and WfHost.
			if (!_disposed)
			{
				if (disposing)
				{
					_fifoEdit.Dispose();
					WfHost.Dispose();
				}

				_camera = null;
			}
			_disposed = true;
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// The acquisition FIFO tool being edited.
		/// </summary>
		private Cognex.VisionPro.CogAcqFifoTool Fifo
		{
			get { return _fifo; }
			set
			{
				// Detach from the old tool before swapping so it no longer calls this editor; a
				// null value leaves no tool subscribed.
				if (_fifo != null)
					_fifo.Changed -= _fifo_Changed;
				_fifo = value;
				if (_fifo != null)
					_fifo.Changed += new Cognex.VisionPro.CogChangedEventHandler(_fifo_Changed);
			}
		}

		#endregion

		#region DocumentEditor Overrides

		/// <summary>
		/// On Subject Changed method
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			if (this.Subject != null)
			{
				_camera = (VisionProCamera)this.Subject;
				this.Fifo.Operator = (ICogAcqFifo)_camera.Acq;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Assigns the newly selected acquisition FIFO to the camera unless its hardware is used by another camera
		/// </summary>
		private void _fifo_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{
			
			if ((e.StateFlags & OperatorChangedStateFlag) != 0)
			{
				// Checks for free camera
				ICogAcqFifo subj = _fifo.Operator;

				if (subj != null && subj.FrameGrabber != null)
				{
					string devUID = CameraPort.GetPortId(this.Fifo.Operator.FrameGrabber, this.Fifo.Operator.CameraPort);
					// A matching UID is this camera's own hardware and is accepted; any other UID
					// already present among the connections belongs to another device.
					if (_camera.UID != devUID && Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Devices.Internal.DeviceService>(null).Connections.IsDevicePresent(devUID))
					{
						MessageBoxHelper.ShowError(Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, Resources.HardwareInUse);
						// Puts the camera's current acquisition FIFO back on the tool and leaves
						// the camera unchanged.
						Fifo.Operator = (ICogAcqFifo)_camera.Acq;
						return;
					}
					_camera.Acq = _fifo.Operator;
				}
			}
		}

		private void _fifoEdit_SubjectChanged(object sender, EventArgs e)
		{
			if (_fifoEdit.Subject != null)
			{
				// Going through the property moves the Changed subscription to the new tool; the
				// camera keeps its Acq when the new tool has no operator.
				Fifo = _fifoEdit.Subject;
				if (_fifoEdit.Subject.Operator != null)
					_camera.Acq = _fifoEdit.Subject.Operator;
			}
		}

		#endregion

	}
}
