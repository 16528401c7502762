/*
 * Embeds a COM control whose subject is a CogPointMarker in Windows Forms via AxHost and relays
 * property access and Refresh to it. When AxHost activates the control it calls AttachInterfaces
 * to cast it into ocx and CreateSink to hook its event interface to a multicaster that holds this
 * wrapper. Until ocx is set, or when the cast fails, each property and Refresh throws
 * InvalidActiveXStateException. Subject and Image are marshaled with CogInteropMarshal and
 * remembered in fields, while RaiseOnChange gives internal code a way to raise Changed.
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
	[AxHost.ClsidAttribute("{c7cc1209-795f-44e7-ac7d-97275d058e65}")]
	[ToolboxBitmap(typeof(CogPointMarkerEdit), "Bitmaps.CogPointMarkerEdit.bmp")]
	[ToolboxItem(true)]
	[DefaultEvent("Changed")]
	[DesignTimeVisible(true)]
	[Obsolete("This class is obsolete.  Please use CogPointMarkerEditV2 instead.")]
	public class CogPointMarkerEdit : AxHost
	{
		/// <summary>
		/// Managed subject instance, cached by the setter or created on first read by the getter.
		/// </summary>
		CogPointMarker mSubject;
		/// <summary>
		/// The image most recently set; Image returns this field rather than reading from the
		/// control.
		/// </summary>
		ICogImage mImage;
		/// <summary>
		/// Set only by AttachInterfaces; while null every property and Refresh throw instead of
		/// calling the control.
		/// </summary>
		private Cognex.VisionPro.Interop.CogPointMarkerEdit ocx = null;
		private CogPointMarkerEditEventMulticaster eventMulticaster = null;		
		/// <summary>
		/// Event connection created in CreateSink and released in DetachSink; stays null when
		/// CreateSink fails.
		/// </summary>
		private ConnectionPointCookie cookie;

		/// <summary>
		/// Uses the same CLSID string as the ClsidAttribute so AxHost instantiates that control.
		/// </summary>
		public CogPointMarkerEdit()
			: base("c7cc1209-795f-44e7-ac7d-97275d058e65")
		{
		}
 
		[DispId(unchecked((int)0x68030006))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReadOnly
		{
			get
			{
				// The guard gives a named InvalidActiveXStateException for this member and access
				// kind instead of a null-reference failure on the call below.
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertyGet);
				return ((_CogPointMarkerEdit)(this.ocx)).ReadOnly;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ReadOnly", ActiveXInvokeKind.PropertySet);
				((_CogPointMarkerEdit)(this.ocx)).ReadOnly = value;
			}
		}
			
		[DispId(unchecked((int)0x68030005))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HideSelectedSpaceName
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertyGet);
				return ((_CogPointMarkerEdit)(this.ocx)).HideSelectedSpaceName;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideSelectedSpaceName", ActiveXInvokeKind.PropertySet);
				((_CogPointMarkerEdit)(this.ocx)).HideSelectedSpaceName = value;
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
				return ((_CogPointMarkerEdit)(this.ocx)).HideFitInImage;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("HideFitInImage", ActiveXInvokeKind.PropertySet);
				((_CogPointMarkerEdit)(this.ocx)).HideFitInImage = value;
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
				return ((_CogPointMarkerEdit)(this.ocx)).ShowToolTips;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ShowToolTips", ActiveXInvokeKind.PropertySet);
				((_CogPointMarkerEdit)(this.ocx)).ShowToolTips = value;
			}
		}
			
		[DispId(unchecked((int)0x68030002))]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CogPointMarker Subject
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
				// Wraps the control's subject only while the cache is empty; after that the cached
				// wrapper is returned even if the control's subject has been replaced directly.
				if ((this.mSubject == null) && (((_CogPointMarkerEdit)(this.ocx)).Subject != null))
					this.mSubject = (CogPointMarker)CogInteropMarshal.GetObjectForInteropInterface(((_CogPointMarkerEdit)(this.ocx)).Subject);
				return this.mSubject;
			}
			set
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
				// The caller's instance becomes the cache so reads return it; null clears the
				// control's subject, anything else is converted to the interop interface first.
				this.mSubject = value;
				if (value == null)
					((_CogPointMarkerEdit)(this.ocx)).Subject = null;
				else
					((_CogPointMarkerEdit)(this.ocx)).Subject = (Cognex.VisionPro.Interop.CogPointMarker)CogInteropMarshal.GetInteropInterfaceForObject(this.mSubject);
	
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
				// Cached before calling into the control, so a throwing conversion or assignment
				// still leaves mImage at the new value.
				this.mImage = value;
				try
				{
					((_CogPointMarkerEdit)(this.ocx)).Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch(Exception e)
				{
					// Replaces the caught exception with the one CogInteropMarshal produces from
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
				// The control's Controls object is returned as is, typed only as object.
				return ((_CogPointMarkerEdit)(this.ocx)).Controls;
			}
		}
			
		public event EventHandler Changed;
	
		public override void Refresh()
		{
			if (this.ocx == null)
				throw new InvalidActiveXStateException("Refresh", ActiveXInvokeKind.MethodInvoke);
			((_CogPointMarkerEdit)(this.ocx)).Refresh();
		}
			
		/// <summary>
		/// Getter only and non-virtual, unlike the properties above it.
		/// </summary>
		[DispId(unchecked((int)0x68030007))]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ElectricIndicators
		{
			get
			{
				if (this.ocx == null)
					throw new InvalidActiveXStateException("ElectricIndicators", ActiveXInvokeKind.PropertyGet);
				return ((_CogPointMarkerEdit)(this.ocx)).ElectricIndicators;
			}
		}
		
		protected override void CreateSink() 
		{
			// Failures are swallowed, so the control's events may stay unconnected with cookie
			// left null.
			try
			{
				// Create an event multicaster to hook up our event handlers to delegates.
				eventMulticaster = new CogPointMarkerEditEventMulticaster(this);

				// Use a helper class to create the connection.
				cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogPointMarkerEdit));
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
				// If CreateSink left cookie null this raises NullReferenceException, which is
				// caught and ignored along with any disconnect error.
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
				// Any exception from GetOcx or the cast is ignored; ocx then stays null and member
				// access throws InvalidActiveXStateException.
				this.ocx = (Cognex.VisionPro.Interop.CogPointMarkerEdit) this.GetOcx();
			}
			catch (Exception) 
			{
			}
		}

		internal void RaiseOnChange(System.Object sender, System.EventArgs e) 
		{
			// Calls the attached handlers with the given sender and arguments; when there are
			// none, nothing is raised.
			if (Changed != null)
				Changed(sender, e);
		}
	}
}
