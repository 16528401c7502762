/*
 * Wraps an ActiveX polygon editor as a Windows Forms control, editing a CogPolygon.
 * AttachInterfaces fetches the COM control into ocx. Every property and Refresh then delegates to
 * it, throwing InvalidActiveXStateException until ocx is set. Subject and Image cross between
 * managed and interop forms through CogInteropMarshal, with Subject cached in mSubject and Image
 * held in mImage. CreateSink connects an event multicaster for this instance to the control's
 * source interface, DetachSink disconnects it, and RaiseOnChange passes changes to Changed
 * subscribers.
 */
using System;
using Cognex.VisionPro;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Names Changed as the default event; the CLSID attribute below matches the string given to
	/// the AxHost constructor.
	/// </summary>
	[DefaultEvent("Changed"), ToolboxBitmap(typeof(Cognex.VisionPro.CogPolygonEdit), "Bitmaps.CogPolygonEdit.bmp")]
	[Obsolete("This class is obsolete.  Please use CogPolygonEditV2 instead.")]
	[AxHost.ClsidAttribute("{ffb61455-d1d3-46b2-aa2b-5e4dc7b21f68}")]
	[DesignTimeVisible(true), ToolboxItem(true)]
	public class CogPolygonEdit : AxHost
	{
		/// <summary>
		/// Managed polygon wrapper cached by the Subject getter and overwritten by its setter.
		/// </summary>
		private CogPolygon mSubject;
		/// <summary>
		/// Image most recently assigned; the getter serves this field instead of querying the
		/// control.
		/// </summary>
		private Cognex.VisionPro.ICogImage mImage;
		/// <summary>
		/// COM control obtained in AttachInterfaces; null until then or if the cast fails.
		/// </summary>
		private Cognex.VisionPro.Interop.CogPolygonEdit ocx;
		private CogPolygonEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Event connection kept so DetachSink can disconnect it.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost creates the COM polygon editor from this CLSID.
        /// </summary>
        public CogPolygonEdit() : base("ffb61455-d1d3-46b2-aa2b-5e4dc7b21f68")
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027079)]
	    public virtual bool ReadOnly
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertyGet);
				return ocx.ReadOnly;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertySet);
                ocx.ReadOnly = value;
			}
		}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027078)]
		public virtual bool HideSelectedSpaceName
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertyGet);
				return ocx.HideSelectedSpaceName;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertySet);
                ocx.HideSelectedSpaceName = value;
			}
		}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027077)]
		public virtual bool HideFitInImage
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("HideFitInImage", ActiveXInvokeKind.PropertyGet);
				return ocx.HideFitInImage;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("HideFitInImage", ActiveXInvokeKind.PropertySet);
                ocx.HideFitInImage = value;
			}
		}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
		public virtual bool ShowToolTips
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("ShowToolTips", ActiveXInvokeKind.PropertyGet);
				return ocx.ShowToolTips;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("ShowToolTips", ActiveXInvokeKind.PropertySet);
                ocx.ShowToolTips = value;
			}
		}

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027075)]
		public virtual Cognex.VisionPro.CogPolygon Subject
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
				// Wrapping happens once: while mSubject is non-null it is returned and ocx.Subject
				// is not read again.
				if ((mSubject == null) && (ocx.Subject != null))
					mSubject = (CogPolygon)(CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
				return mSubject;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
				// Storing the field before the control keeps the getter returning the assigned
				// object; null is passed to the control directly.
				mSubject = value;
				if (value == null)
					ocx.Subject = null;
				else
					ocx.Subject = (Cognex.VisionPro.Interop.CogPolygon)(CogInteropMarshal.GetInteropInterfaceForObject(mSubject));
			}
		}

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027074)]
        public virtual Cognex.VisionPro.ICogImage Image
		{
			get 
			{   			
				if (ocx == null) throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertyGet);
				return mImage;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertySet);
				mImage = value;

				// COM errors from the assignment are converted by GetExceptionForInteropException
				// before reaching the caller.
				try
				{
					ocx.Image = (Cognex.VisionPro.Interop.ICogImage)(CogInteropMarshal.GetInteropInterfaceForObject(value));
				}
				catch(System.Exception e)
				{
					throw CogInteropMarshal.GetExceptionForInteropException(e);
				}
			}
		}

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027072)]
        public virtual System.Object CogControls
		{
			get 
			{			
				// Named CogControls since AxHost already inherits a Controls member.
				if (ocx == null) throw new InvalidActiveXStateException("CogControls", ActiveXInvokeKind.PropertyGet);
				return ocx.Controls;
			}
		}

        public event System.EventHandler Changed;

        /// <summary>
        /// Calls the ActiveX control's Refresh in place of the base implementation.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null) throw new InvalidActiveXStateException("Refresh", ActiveXInvokeKind.MethodInvoke);
            ocx.Refresh();
        }

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027080)]
		public bool ElectricIndicators
		{
			get
			{
				// Only a getter is exposed, so callers cannot set this through the wrapper.
				if (ocx == null) throw new InvalidActiveXStateException("ElectricIndicators", ActiveXInvokeKind.MethodInvoke);
				return ocx.ElectricIndicators;
			}
		}

		// ActiveX Ocx Methods

		protected override void CreateSink() 
		{
			// Exceptions are discarded, so a failure leaves no event connection and cookie null.
			try
			{
				eventMulticaster = new CogPolygonEditEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogPolygonEdit));
			}
			catch(System.Exception)
			{
			}
		}

		protected override void DetachSink() 
		{
			// When cookie is null because CreateSink failed, the exception from Disconnect is
			// swallowed.
			try
			{
				cookie.Disconnect();
			}
			catch(System.Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{				
				// The cast to the interop type fails silently, leaving ocx null so later members
				// throw.
				ocx = (Cognex.VisionPro.Interop.CogPolygonEdit)this.GetOcx();
			}
			catch(System.Exception)
			{
			}
		}

		internal void RaiseOnChange(System.Object sender, System.EventArgs e)
		{
			// No-op without subscribers; forwards sender and args as received.
			if (this.Changed != null) this.Changed(sender, e);
		}
	}
}
