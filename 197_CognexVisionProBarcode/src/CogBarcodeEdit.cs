/*
 * Hosts an ActiveX barcode tool edit control as a Windows Forms control through AxHost. The public
 * properties and Refresh forward to the interop control held in ocx, and they throw
 * InvalidActiveXStateException until AttachInterfaces has set it. Subject keeps a managed
 * CogBarcodeTool cached in mTool, converted from the control's interop subject, and raises
 * SubjectChanging and then SubjectChanged around each replacement. CreateSink connects an event
 * multicaster to the control's event interface, and DetachSink disposes the edit frame sink and
 * disconnects that connection. Exceptions in these hosting hooks are caught and ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Barcode;
using static Cognex.VisionPro.CogEditControlBase;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Barcode
{
	[DefaultEvent("Resize")]
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(CogBarcodeEdit))]
	[Obsolete("This class is obsolete.  Please use CogBarcodeEditV2 instead.")]
	[ClsidAttribute("{AACE449A-BD4C-4A19-9736-9ABE68B00BDF}")]
	public class CogBarcodeEdit : AxHost
	{
		/// <summary>
		/// Managed copy of the control's subject. It is filled lazily from ocx and replaced only by
		/// the Subject setter and OnSubjectChangedByOcx.
		/// </summary>
		private CogBarcodeTool mTool;
		/// <summary>
		/// Created around the control's edit frame in AttachInterfaces and disposed in DetachSink.
		/// </summary>
		private CogToolEditFrameSink mEditFrameSink;
		private Cognex.VisionPro.Interop.CogBarcodeEdit ocx;
		/// <summary>
		/// Created in CreateSink; the cookie ties it to the control's event interface until
		/// DetachSink disconnects it.
		/// </summary>
		private CogBarcodeEditEventMulticaster eventMulticaster;
		private ConnectionPointCookie cookie;
		/// <summary>
		/// Both Subject events receive a CogSubjectChangeEventArgs that holds the old and the new
		/// subject.
		/// </summary>
		public event EventHandler SubjectChanging;
		public event EventHandler SubjectChanged;
		public event EventHandler Resize;

		[Browsable(false)]
		[DispId(1745027075)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object EditFrame
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ((_CogBarcodeEdit)ocx).EditFrame;
			}
		}

		[DispId(1745027074)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual CogBarcodeTool Subject
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// Converts the interop subject only when nothing is cached yet. After that, the
				// cached tool is returned without reading the control again.
				if ((object)this.mTool == null && ((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject != null)
				{
					mTool = (CogBarcodeTool)CogInteropMarshal.GetObjectForInteropInterface(((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject);
				}
				return this.mTool;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The cache is filled first so that the comparison and the event arguments use the
				// current subject rather than null.
				if ((object)this.mTool == null && ((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject != null)
				{
					mTool = (CogBarcodeTool)CogInteropMarshal.GetObjectForInteropInterface(((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject);
				}
				// Reference equality means that assigning the tool already held raises no events
				// and changes nothing. Setting null clears the cache, so a later get converts the
				// control's subject again.
				if (!object.ReferenceEquals(mTool, value))
				{
					CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.UserChangedSubject, this.mTool, value);
					// Raised before mTool and the control change, so handlers still see the old
					// subject on this control.
					OnSubjectChanging(cogSubjectChangeEventArgs);
					mTool = value;
					((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject = ((Cognex.VisionPro.Interop.CogBarcodeTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool));
					OnSubjectChanged(cogSubjectChangeEventArgs);
				}
			}
		}

		/// <summary>
		/// Uses the same CLSID as the ClsidAttribute above to create the ActiveX control.
		/// </summary>
		public CogBarcodeEdit()
			: base("AACE449A-BD4C-4A19-9736-9ABE68B00BDF")
		{
		}

		protected virtual void OnSubjectChanging(EventArgs e)
		{
			if (this.SubjectChanging != null)
			{
				this.SubjectChanging(this, e);
			}
		}

		protected virtual void OnSubjectChanged(EventArgs e)
		{
			if (this.SubjectChanged != null)
			{
				this.SubjectChanged(this, e);
			}
		}

		/// <summary>
		/// Used when the control replaces its own subject. If reset is true, the trigger is Reset;
		/// otherwise it is TrainImageChanged. The new subject is read from ocx, and the cache is
		/// updated only between the two events.
		/// </summary>
		protected virtual void OnSubjectChangedByOcx(bool reset)
		{
			CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogSubjectChangeEventArgs(reset ? CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset : CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.TrainImageChanged, mTool, CogInteropMarshal.GetObjectForInteropInterface(((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Subject));
			OnSubjectChanging(cogSubjectChangeEventArgs);
			mTool = (CogBarcodeTool)cogSubjectChangeEventArgs.NewSubject;
			OnSubjectChanged(cogSubjectChangeEventArgs);
		}

		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1745027073)]
		public virtual bool AutoCreateTool
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ((_CogBarcodeEdit)ocx).AutoCreateTool;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
				}
				((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).AutoCreateTool = value;
			}
		}

		[DispId(1745027072)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual object CogControls
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).Controls;
			}
		}

		[DispId(1745027088)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short CustomSetup
		{
			// Write-only; no getter is exposed.
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CustomSetup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				((_CogBarcodeEdit)ocx).CustomSetup = value;
			}
		}

		public override void Refresh()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			((_CogBarcodeEdit)ocx).Refresh();
		}

		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new CogBarcodeEditEventMulticaster(this);
				// If the multicaster or the connection fails, the exception is swallowed. In that
				// case, no control events reach this wrapper.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(__CogBarcodeEdit));
			}
			catch (Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				// Both steps share one try block; a null frame sink is skipped so the cookie is
				// still disconnected.
				if (mEditFrameSink != null)
				{
					mEditFrameSink.Dispose();
				}
				mEditFrameSink = null;
				// This shares the try block with the frame sink disposal, so a throw from Dispose
				// skips the disconnect.
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (Cognex.VisionPro.Interop.CogBarcodeEdit)GetOcx();
				// Sets CreatedByDotNet to true on the edit frame through late-bound reflection,
				// before the frame sink wraps the same frame.
				if (ocx != null)
				{
					((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, ((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).EditFrame, new object[1]
					{
						true
					});
					mEditFrameSink = new CogToolEditFrameSink(((Cognex.VisionPro.Interop._CogBarcodeEdit)ocx).EditFrame, this);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Raises this class's own Resize event and passes on the sender it was given rather than
		/// this control.
		/// </summary>
		internal void RaiseOnResizeEvent(object sender, EventArgs e)
		{
			if (this.Resize != null)
			{
				this.Resize(sender, e);
			}
		}
	}
}
