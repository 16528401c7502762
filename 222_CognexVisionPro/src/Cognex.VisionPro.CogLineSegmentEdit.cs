/*
 * Wraps a COM control whose subject is a CogLineSegment as a Windows Forms AxHost, passing
 * properties and Refresh through to it. AxHost first calls AttachInterfaces, which stores the
 * control in ocx, then CreateSink, which connects the control's event interface to a multicaster
 * built around this instance. Each member throws InvalidActiveXStateException while ocx is null,
 * so nothing works before attachment or after a failed cast. Subject and Image cross the interop
 * boundary through CogInteropMarshal and are cached in fields, and RaiseOnChange lets internal
 * code fire the Changed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Interop;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
	[AxHost.ClsidAttribute("{4c3f5538-6322-4942-8d7a-09495381c6ea}")]
	[ToolboxBitmap(typeof(CogLineSegmentEdit), "Bitmaps.CogLineSegmentEdit.bmp")]
	[ToolboxItem(true)]
	[DefaultEvent("Changed")]
	[DesignTimeVisible(true)]
	[Obsolete("This class is obsolete.  Please use CogLineSegmentEditV2 instead.")]
	public class CogLineSegmentEdit : AxHost
	{
		/// <summary>
		/// Cached managed subject; set by the setter or lazily from the control by the getter.
		/// </summary>
		CogLineSegment mSubject;
		/// <summary>
		/// Last image assigned through the Image setter; the getter returns it without consulting
		/// the control.
		/// </summary>
		ICogImage mImage;
		/// <summary>
		/// Null until AttachInterfaces obtains the control; every property and Refresh check it
		/// first.
		/// </summary>
		private Cognex.VisionPro.Interop.CogLineSegmentEdit ocx = null;
		private CogLineSegmentEditEventMulticaster eventMulticaster = null;		
		/// <summary>
		/// Returned by ConnectionPointCookie in CreateSink and used by DetachSink to disconnect;
		/// null if creation failed.
		/// </summary>
		private ConnectionPointCookie cookie;

		/// <summary>
		/// The string given to AxHost matches the ClsidAttribute above, selecting which COM control
		/// is created.
		/// </summary>
		public CogLineSegmentEdit()
			: base("4c3f5538-6322-4942-8d7a-09495381c6ea")
		{
		}
 
		[DispId(unchecked((int)0x68030006))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HideSelectedSpaceName
		{
			get
			{
				// Same guard as in every other member: it reports the member name and access kind
				// instead of letting the call below hit a null reference.
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertyGet);
				return ((_CogLineSegmentEdit)(this.ocx)).HideSelectedSpaceName;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertySet);
				((_CogLineSegmentEdit)(this.ocx)).HideSelectedSpaceName = value;
			}
		}
			
		[DispId(unchecked((int)0x68030005))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReadOnly
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertyGet);
				return ((_CogLineSegmentEdit)(this.ocx)).ReadOnly;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertySet);
				((_CogLineSegmentEdit)(this.ocx)).ReadOnly = value;
			}
		}
			
		[DispId(unchecked((int)0x68030004))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HideFitInImage
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideFitInImage", ActiveXInvokeKind.PropertyGet);
				return ((_CogLineSegmentEdit)(this.ocx)).HideFitInImage;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideFitInImage", ActiveXInvokeKind.PropertySet);
				((_CogLineSegmentEdit)(this.ocx)).HideFitInImage = value;
			}
		}
			
		[DispId(unchecked((int)0x68030003))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowToolTips
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ShowToolTips", ActiveXInvokeKind.PropertyGet);
				return ((_CogLineSegmentEdit)(this.ocx)).ShowToolTips;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ShowToolTips", ActiveXInvokeKind.PropertySet);
				((_CogLineSegmentEdit)(this.ocx)).ShowToolTips = value;
			}
		}
			
		[DispId(unchecked((int)0x68030002))]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CogLineSegment Subject
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
				// Caches on first read; while mSubject is non-null the control's current subject
				// is never fetched again, so a change made directly on the control goes unnoticed.
				if ((this.mSubject == null) && (((_CogLineSegmentEdit)(this.ocx)).Subject != null))
					this.mSubject = (CogLineSegment)CogInteropMarshal.GetObjectForInteropInterface(((_CogLineSegmentEdit)(this.ocx)).Subject);
				return this.mSubject;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
				// Stores the caller's instance so later reads return it; null is forwarded as
				// null, otherwise the object is converted to its interop interface.
				this.mSubject = value;
				if (value == null)
					((_CogLineSegmentEdit)(this.ocx)).Subject = null;
				else
					((_CogLineSegmentEdit)(this.ocx)).Subject = (Cognex.VisionPro.Interop.CogLineSegment)CogInteropMarshal.GetInteropInterfaceForObject(this.mSubject);
	
			}
		}
			
		[DispId(unchecked((int)0x68030001))]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ICogImage Image
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertyGet);
				return mImage;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Image", ActiveXInvokeKind.PropertySet);
				// Assigned ahead of the interop call, so the cache holds the new image even when
				// that call throws.
				this.mImage = value;
				try
				{
					((_CogLineSegmentEdit)(this.ocx)).Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch(Exception e)
				{
					// The caught exception is replaced by the one CogInteropMarshal returns for
					// it.
					throw CogInteropMarshal.GetExceptionForInteropException(e);
				}
			}
		}
			
		[DispId(unchecked((int)0x68030000))]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object CogControls
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("CogControls", ActiveXInvokeKind.PropertyGet);
				// Hands back the control's Controls object as a plain object without conversion.
				return ((_CogLineSegmentEdit)(this.ocx)).Controls;
			}
		}
			
		public event EventHandler Changed;
	
		public override void Refresh()
		{
			if (this.ocx == null)
				throw new InvalidActiveXStateException("Refresh", ActiveXInvokeKind.MethodInvoke);
			((_CogLineSegmentEdit)(this.ocx)).Refresh();
		}
			
		/// <summary>
		/// Exposes only a getter and is not virtual, unlike the properties before it.
		/// </summary>
		[DispId(unchecked((int)0x68030007))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ElectricIndicators
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ElectricIndicators", ActiveXInvokeKind.PropertyGet);
				return ((_CogLineSegmentEdit)(this.ocx)).ElectricIndicators;
			}
		}
		
		protected override void CreateSink() 
		{
			// Exceptions are dropped, so on failure no events arrive from the control and cookie
			// may stay null.
			try
			{
				// Create an event multicaster to hook up our event handlers to delegates.
				eventMulticaster = new CogLineSegmentEditEventMulticaster(this);

				// Use a helper class to create the connection.
				cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogLineSegmentEdit));
			}
				// catch all exceptions
			catch (Exception) 
			{
			}
		}

		protected override void DetachSink() 
		{
			try 
			{
				// With cookie null after a failed CreateSink this throws NullReferenceException,
				// which the catch swallows like any disconnect failure.
				cookie.Disconnect();
			}
			// catch all exceptions
			catch (Exception) 
			{
			}
		}

		protected override void AttachInterfaces() 
		{
			try 
			{
				// If GetOcx fails or returns another type, the exception is ignored and ocx stays
				// null, making later member calls throw InvalidActiveXStateException.
				this.ocx = (Cognex.VisionPro.Interop.CogLineSegmentEdit) this.GetOcx();
			}
			catch (Exception) 
			{
			}
		}

		internal void RaiseOnChange(System.Object sender, System.EventArgs e) 
		{
			// Forwards sender and arguments to the Changed handlers as given; nothing happens when
			// none are attached.
			if (Changed != null)
				Changed(sender, e);
		}
	}
}
