/*
 * Lets the user pick camera hardware for a VisionProCamera through the VisionPro acquisition FIFO
 * edit control hosted in a WPF document. The constructor wraps a working CogAcqFifoTool in the
 * edit control. When the document subject is set, the camera's Acq becomes the tool's operator.
 * Later operator changes, whether from the tool or from a new edit subject, are written back to
 * the camera. Switching to hardware that another device already uses is refused, and the camera's
 * previous acquisition is restored.
 */
using System;
using System.Windows;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Services;
using Cognex.ServiceLocator;
using Cognex.VisionPro;
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	internal partial class CameraEditor : DocumentEditor, IDisposable
	{
		public CameraEditor(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			this.InitializeComponent();
			this._cogAcqFifoEditV2 = new CogAcqFifoEditV2();
			this.WfHost.Child = this._cogAcqFifoEditV2;
			// Assigned through the property so the Changed handler is attached before any operator
			// is set.
			this.AcqFifoTool = new CogAcqFifoTool();
			this._cogAcqFifoEditV2.Subject = this.AcqFifoTool;
			this._cogAcqFifoEditV2.SubjectChanged += this.cogAcqFifoEditV2_SubjectChanged;
			base.IconSource = AssemblyResourceLoader.GetImage(ImageSourceNames.AcquisitionImage, 0);
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (!this._disposed)
			{
				if (disposing)
				{
					this._cogAcqFifoEditV2.Dispose();
					this.WfHost.Dispose();
				}
				this._camera = null;
			}
			// Set even when disposing is false, so any later call does nothing.
			this._disposed = true;
		}
		private CogAcqFifoTool AcqFifoTool
		{
			get
			{
				return this._AcqFifoTool;
			}
			set
			{
				// Detaching from the old tool stops a replaced tool from writing to this camera.
				if (this._AcqFifoTool != null)
				{
					this._AcqFifoTool.Changed -= this.acqFifoTool_Changed;
				}
				this._AcqFifoTool = value;
				if (this._AcqFifoTool != null)
				{
					this._AcqFifoTool.Changed += this.acqFifoTool_Changed;
				}
			}
		}
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			if (base.Subject == null)
			{
				return;
			}
			this._camera = (VisionProCamera)base.Subject;
			this.AcqFifoTool.Operator = this._camera.Acq;
		}
		private void acqFifoTool_Changed(object sender, CogChangedEventArgs e)
		{
			// Only changes whose state flags include bit 512 are handled; every other tool change
			// is ignored.
			if ((e.StateFlags & 512L) == 0L)
			{
				return;
			}
			if (this.AcqFifoTool.Operator?.FrameGrabber == null)
			{
				return;
			}
			string text = CameraPort.GetPortId(this.AcqFifoTool.Operator.FrameGrabber, ((ICogAcqFifo)this.AcqFifoTool.Operator).CameraPort);
			// The camera keeps its own port, so the operator is accepted without a conflict check.
			if (this._camera.UID == text)
			{
				this._camera.Acq = this.AcqFifoTool.Operator;
				return;
			}
			if (ServiceLocator.Locator.Current.GetInstance<DeviceService>(null).Connections.IsDevicePresent(text))
			{
				MessageBoxHelper.ShowError(Properties.Resources.TheSelectedCameraHardwareIsAlreadyUsedByAnother, Properties.Resources.HardwareInUse);
				// Restoring the previous acquisition undoes the selection the user made in the
				// editor.
				this.AcqFifoTool.Operator = this._camera.Acq;
				return;
			}
			this._camera.Acq = (ICogAcqFifo)this.AcqFifoTool.Operator;
		}
		private void cogAcqFifoEditV2_SubjectChanged(object sender, EventArgs e)
		{
			if (this._cogAcqFifoEditV2.Subject == null)
			{
				return;
			}
			this.AcqFifoTool = this._cogAcqFifoEditV2.Subject;
			if (this._cogAcqFifoEditV2.Subject.Operator != null)
			{
				this._camera.Acq = this._cogAcqFifoEditV2.Subject.Operator;
			}
		}
		private readonly CogAcqFifoEditV2 _cogAcqFifoEditV2;
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("AcqFifoTool")]
		private CogAcqFifoTool _AcqFifoTool;
		private bool _disposed;
		private VisionProCamera _camera;
	}
}
