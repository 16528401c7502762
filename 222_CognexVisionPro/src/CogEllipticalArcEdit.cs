/*
 * Hosts an ActiveX editor for a CogEllipticalArc inside Windows Forms. AttachInterfaces stores the
 * created COM control in ocx. Each property and Refresh forwards to that control and throws
 * InvalidActiveXStateException while ocx is null, so members only work once the host has created
 * the control. Subject and Image are converted between managed objects and interop interfaces
 * through CogInteropMarshal. CreateSink attaches an event multicaster built around this instance
 * to the control's source interface, and RaiseOnChange forwards to Changed subscribers.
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
	/// Sets Changed as the designer's default event and tags the wrapper with the same CLSID the
	/// constructor passes to AxHost.
	/// </summary>
	[DefaultEvent("Changed")]
	[Obsolete("This class is obsolete.  Please use CogEllipticalArcEditV2 instead.")]
	[ToolboxBitmap(typeof(Cognex.VisionPro.CogCircularArcEdit), "Bitmaps.CogCircularArcEdit.bmp")]
	[AxHost.ClsidAttribute("{e9acf630-44ab-400a-b714-2a11107ae203}")]
	[DesignTimeVisible(true), ToolboxItem(true)]
	public class CogEllipticalArcEdit : AxHost
	{
		/// <summary>
		/// Managed copy of the edited arc, filled lazily by the Subject getter and replaced by its
		/// setter.
		/// </summary>
		private CogEllipticalArc mSubject;
		/// <summary>
		/// Image last assigned through Image; the getter returns this field and never reads the
		/// image back from the control.
		/// </summary>
		private Cognex.VisionPro.ICogImage mImage;
		/// <summary>
		/// Underlying ActiveX control set by AttachInterfaces; if that cast fails it stays null and
		/// every member throws.
		/// </summary>
		private Cognex.VisionPro.Interop.CogEllipticalArcEdit ocx;
		private CogEllipticalArcEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection to the control's event source, created in CreateSink and released in
		/// DetachSink.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost uses this CLSID string to create the COM control.
        /// </summary>
        public CogEllipticalArcEdit() : base("e9acf630-44ab-400a-b714-2a11107ae203")
		{
		}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027078)]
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

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027077)]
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

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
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

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027075)]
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

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027074)]
		public virtual Cognex.VisionPro.CogEllipticalArc Subject
		{
			get 
			{			
				if (ocx == null) throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
				// The control's subject is wrapped only while mSubject is null; once set, mSubject
				// is returned without consulting ocx.Subject.
				if ((mSubject == null) && (ocx.Subject != null))
					mSubject = (CogEllipticalArc)(CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
				return mSubject;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
				// The field is updated first so the getter returns exactly the object assigned;
				// null goes straight to the control without marshaling.
				mSubject = value;
				if (value == null)
					ocx.Subject = null;
				else
					ocx.Subject = (Cognex.VisionPro.Interop.CogEllipticalArc)(CogInteropMarshal.GetInteropInterfaceForObject(mSubject));
			}
		}

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027073)]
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

				// Interop failures are rethrown as the exception produced by
				// GetExceptionForInteropException rather than the raw COM exception.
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
				// Exposed as CogControls because AxHost already inherits a Controls property.
				if (ocx == null) throw new InvalidActiveXStateException("CogControls", ActiveXInvokeKind.PropertyGet);
				return ocx.Controls;
			}
		}

        public event System.EventHandler Changed;

        /// <summary>
        /// Forwards to the ActiveX control; the base Control.Refresh is not called.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null) throw new InvalidActiveXStateException("Refresh", ActiveXInvokeKind.MethodInvoke);
            ocx.Refresh();
        }

	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027079)]
		public bool ElectricIndicators
		{
			// Read-only here, with no setter exposed.
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("ElectricIndicators", ActiveXInvokeKind.PropertyGet);
				return ocx.ElectricIndicators;
			}
		}

		// ActiveX Ocx Methods

		protected override void CreateSink() 
		{
			// Any failure is swallowed, which leaves the control's events unconnected and cookie
			// null.
			try
			{
				eventMulticaster = new CogEllipticalArcEditEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogEllipticalArcEdit));
			}
			catch(System.Exception)
			{
			}
		}

		protected override void DetachSink() 
		{
			// If CreateSink failed, cookie is null and the resulting exception is ignored here as
			// well.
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
				// GetOcx returns the created COM object; a failed cast is swallowed and leaves ocx
				// null.
				ocx = (Cognex.VisionPro.Interop.CogEllipticalArcEdit)this.GetOcx();
			}
			catch(System.Exception)
			{
			}
		}

		internal void RaiseOnChange(System.Object sender, System.EventArgs e)
		{
			// Does nothing when no handler is attached; sender and args pass through unchanged.
			if (this.Changed != null) this.Changed(sender, e);
		}
	}

}
