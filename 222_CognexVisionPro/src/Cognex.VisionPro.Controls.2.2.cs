/*
 * Hosts three ActiveX editing controls in Windows Forms. Each control derives from AxHost and
 * forwards its properties and Refresh to a typed interop interface held in its ocx field. AxHost
 * calls AttachInterfaces to fill ocx from GetOcx, and then CreateSink to connect an event
 * multicaster through a ConnectionPointCookie; DetachSink disconnects that cookie. Until ocx is
 * set, every property and Refresh throws InvalidActiveXStateException naming itself. Subjects and
 * images cross the interop boundary through CogInteropMarshal, and the rectangle and axes editors
 * keep the managed objects they were given so that reads can return them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro
{
	// ----------------------------------------------------------------------------
	/// <summary>
	/// Wraps an ActiveX object that provides Rectangle Editing functionality.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	/// <group>Cognex.VisionPro.Controls</group>
	[System.Obsolete("This class is obsolete.  Please use CogRectangleEditV2 instead.")]
	[AxHost.ClsidAttribute("{b499cd55-a145-11d4-bd42-0050da5d0a21}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("Changed")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogRectangleEdit), "Bitmaps.CogRectangleEdit.bmp")]
	public class CogRectangleEdit : AxHost
	{
		/// <summary>
		/// Managed rectangle wrapper returned by the Subject getter. It is set directly by the
		/// setter, or built once from the ActiveX value when nothing is cached.
		/// </summary>
		private CogRectangle mSubject;
		/// <summary>
		/// Last image passed to the Image setter. The Image getter returns this field and never
		/// reads the image back from the ActiveX.
		/// </summary>
		private ICogImage mImage;
		/// <summary>
		/// Typed interop interface to the hosted ActiveX, assigned only in AttachInterfaces. It is
		/// null before that runs or if the cast there fails, which is why each property and Refresh
		/// tests it first.
		/// </summary>
		private Cognex.VisionPro.Interop.CogRectangleEdit ocx;
		/// <summary>
		/// Event sink created in CreateSink with this control passed to it, then registered with
		/// the ActiveX connection point.
		/// </summary>
		private CogRectangleEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection handle made in CreateSink and released by DetachSink. It stays null if the
		/// connection could not be made.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie ;
		/// <summary>
		/// Create the control and underlying ActiveX.
		/// </summary>
		public CogRectangleEdit() : base("b499cd55-a145-11d4-bd42-0050da5d0a21"){}

		/// <summary>
		/// Gets or sets whether electric indicators are shown.
		/// </summary>
		[Browsable(false)]
		[DispId(1745027079)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool ElectricIndicators
		{
			get
			{
				// The cast to object makes this a plain reference test. On a control whose ActiveX
				// is not attached, the read throws InvalidActiveXStateException with the property
				// name and the PropertyGet kind instead of failing with a null reference.
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ElectricIndicators;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// No local copy is kept, so the value read back always comes from the ActiveX
				// itself.
				this.ocx.ElectricIndicators = value;	
			}
		}
		
		/// <summary>
		/// Gets or sets the CogRectangle that is being edited.
		/// </summary>
		[Browsable(false),DispId(1745027078)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual CogRectangle Subject
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				// The wrapper is built from ocx.Subject only when nothing is cached yet. Once
				// mSubject holds an object, later reads return it without asking the ActiveX. With
				// no cache and a null ActiveX subject, the result is null.
				if (mSubject == null && ocx.Subject != null)
				{
					mSubject = (CogRectangle)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
				}
				return mSubject;
			}

			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// The cache is updated before the ActiveX, so the next get returns exactly the
				// object passed here, including null.
				mSubject = value;
				// A null subject is handed to the ActiveX as is. Any other value is converted to
				// its interop interface by CogInteropMarshal and cast to the interop CogRectangle
				// type.
				if (value == null)
				{
					this.ocx.Subject = null;
				}
				else
				{
					this.ocx.Subject = (Cognex.VisionPro.Interop.CogRectangle)CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the image shown under the graphic.
		/// </summary>
		[Browsable(false), DispId(1745027077) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ICogImage Image
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				// The read returns the stored image with no marshalling. The setter's interop
				// conversion happens only in one direction.
				return (ICogImage) mImage;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				mImage = value;
				try
				{
					// Converts the managed image to its interop interface and casts it to the
					// interop ICogImage type before giving it to the ActiveX.
					this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch(Exception exception) 
				{
					// An exception from the conversion, the cast or the ActiveX assignment is
					// replaced by the exception CogInteropMarshal maps it to. Callers therefore
					// see the mapped exception rather than the raw interop one.
					throw CogInteropMarshal.GetExceptionForInteropException(exception);
				}

			}
		}
		
		/// <summary>Gets or sets whether to prevent the end user from editing the graphic</summary>
		/// <value><p>If <c>true</c><c> then </c> the graphic does not accept edition</p>
		/// <p>If <c>false</c><c> then </c> the graphic accepts edition</p>
		/// </value>
		[DispId(1745027076), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ReadOnly
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ReadOnly;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// The flag lives only in the ActiveX; this wrapper adds no state of its own.
				this.ocx.ReadOnly = value;	
			}
		}
		
		/// <summary>
		/// Forwards the ActiveX flag for hiding the selected space name. It has no
		/// Browsable(false), unlike Subject and Image, so the designer property grid can list it.
		/// </summary>
		[DispId(1745027075) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HideSelectedSpaceName
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.HideSelectedSpaceName;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.HideSelectedSpaceName = value;	
			}
		}

		/// <summary>If true then show tool tips over the interactive graphics to the end user.</summary>
		[DispId(1745027074) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool ShowToolTips
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ShowToolTips;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.ShowToolTips = value;	
			}
		}

		/// <summary>Gets or sets whether the fit-in-image button is hidden.</summary>
		[DispId(1745027073) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool HideFitInImage
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.HideFitInImage;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.HideFitInImage = value;	
			}
		}
		
		/// <summary>
		/// Returns the ActiveX's Controls object untyped and read-only. The different name leaves
		/// the inherited Control.Controls collection unhidden.
		/// </summary>
		[Browsable(false), DispId(1745027072) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual object CogControls
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("CogControls", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.Controls;
			}
		}

        /// <summary>
        /// This event fires when the ActiveX control reports a change.
        /// </summary>
		public event EventHandler Changed;
		
		/// <summary>
		/// Repaint the control.
		/// </summary>
		public override void Refresh()
		{
			// Uses the same attach check as the properties, reported with the MethodInvoke kind.
			if ((object) this.ocx== null)
			{
				throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke));
			}
			// Repainting is delegated wholly to the ActiveX; base.Refresh is not called.
			this.ocx.Refresh();
		}

		/// <summary>
		/// Attach internal event handlers to the ActiveX and instantiate the event sink.
		/// </summary>
		protected override void CreateSink()
		{
			// Any failure here is discarded, including a null ocx when AttachInterfaces did not
			// succeed. Properties still forward in that case, but cookie stays null and no ActiveX
			// events reach the multicaster.
			try
			{
				// The multicaster must exist before the cookie, because the cookie registers it on
				// the ActiveX connection point for the __CogRectangleEdit event interface. This
				// step depends on ocx already being set by AttachInterfaces.
				this.eventMulticaster = new CogRectangleEditEventMulticaster(this);
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie((object)this.ocx, (object)eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogRectangleEdit));
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Detach event handlers from the ActiveX and close the event sink.
		/// </summary> 		
		protected override void DetachSink()
		{	
			try
			{
				// If CreateSink never set cookie, this call throws. That exception is discarded
				// along with any failure from Disconnect itself.
				this.cookie.Disconnect();
			}
			catch (Exception){}
		}

		/// <summary>
		/// Get wrapper interface to the underlying ActiveX object.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				// GetOcx returns the underlying ActiveX object. If the cast to the interop
				// interface fails, the exception is discarded and ocx stays null, so every
				// property then throws InvalidActiveXStateException.
				this.ocx = (Cognex.VisionPro.Interop.CogRectangleEdit)this.GetOcx();
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Raise the Changed event to subscribers.
		/// </summary>
		internal void RaiseOnChange(object sender, System.EventArgs e)
		{ 
			// Invokes Changed only when it has subscribers. The sender and e arguments are passed
			// through unchanged, so handlers receive whatever sender the caller supplied.
			if(Changed != null)
			{
				Changed(sender, e); 
			}
		}



    }  // end of CogRectangleEdit

	// ----------------------------------------------------------------------------
	/// <summary>
	/// Wraps an ActiveX object that provides CoordinateAxes Editing functionality.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	/// <group>Cognex.VisionPro.Controls</group>
	[System.Obsolete("This class is obsolete.  Please use CogCoordinateAxesEditV2 instead.")]
	[AxHost.ClsidAttribute("{b499cd58-a145-11d4-bd42-0050da5d0a21}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("Changed")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogCoordinateAxesEdit), "Bitmaps.CogCoordinateAxesEdit.bmp")]
	public class CogCoordinateAxesEdit : AxHost
	{
		/// <summary>
		/// Managed axes wrapper cached for the Subject getter. It is set by the setter, or filled
		/// once from the ActiveX value when empty.
		/// </summary>
		private CogCoordinateAxes mSubject;
		/// <summary>
		/// Image stored by the setter and returned by the getter without reading the ActiveX.
		/// </summary>
		private ICogImage mImage;
		/// <summary>
		/// Interop interface to the hosted axes editor, null until AttachInterfaces succeeds. Each
		/// property and Refresh test it before use.
		/// </summary>
		private Cognex.VisionPro.Interop.CogCoordinateAxesEdit ocx;
		/// <summary>
		/// Event sink that CreateSink builds with this control and registers on the connection
		/// point.
		/// </summary>
		private CogCoordinateAxesEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection handle disconnected by DetachSink, null if CreateSink failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie ;
		/// <summary>
		/// Create the control and underlying ActiveX.
		/// </summary>
		public CogCoordinateAxesEdit() : base("b499cd58-a145-11d4-bd42-0050da5d0a21"){}

		/// <summary>
		/// Gets or sets the CogCoordinateAxes that is being edited.
		/// </summary>
		[Browsable(false),DispId(1745027078) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual CogCoordinateAxes Subject
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				// The cache is filled only when empty and the ActiveX has a subject. After that,
				// reads return the cached wrapper without asking the ActiveX again.
				if (mSubject == null && ocx.Subject != null)
				{
					mSubject = (CogCoordinateAxes)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
				}
				return mSubject;
			}

			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// Storing before forwarding means the getter returns this exact object. Assigning
				// null clears both the cache and the ActiveX subject.
				mSubject = value;
				if (value == null)
				{
					this.ocx.Subject = null;
				}
				else
				{
					// Non-null subjects are converted by CogInteropMarshal and cast to the interop
					// CogCoordinateAxes type.
					this.ocx.Subject = (Cognex.VisionPro.Interop.CogCoordinateAxes)CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether to prevent the end user from editing the graphic.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027077)]
        public virtual bool ReadOnly
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ReadOnly;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// Forwarded directly, so the ActiveX value is the only copy.
				this.ocx.ReadOnly = value;	
			}
		}
		
		/// <summary>
		/// Forwards the ActiveX flag for hiding the selected space name. It is visible in the
		/// designer because it is not marked Browsable(false).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
        public virtual bool HideSelectedSpaceName
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.HideSelectedSpaceName;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.HideSelectedSpaceName = value;	
			}
		}

		/// <summary>
		/// Forwards the ActiveX flag for hiding the fit-in-image button, read and written directly
		/// with no local copy.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027075)]
        public virtual bool HideFitInImage
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.HideFitInImage;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.HideFitInImage = value;	
			}
		}

		/// <summary>
		/// Forwards the ActiveX tooltip flag with the same attach check as the other properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027074)]
        public virtual bool ShowToolTips
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ShowToolTips;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.ShowToolTips = value;	
			}
		}

		/// <summary>
		/// Gets or sets the image shown under the axes. The getter returns the stored field, and
		/// the setter also hands the marshalled image to the ActiveX.
		/// </summary>
		[Browsable(false), DispId(1745027073) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual ICogImage Image
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return (ICogImage) mImage;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				mImage = value;
				try
				{
					// Converts the managed image to its interop interface and casts it to the
					// interop ICogImage type for the ActiveX.
					this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch(Exception exception) 
				{
					// Failures in conversion or assignment surface as the exception
					// CogInteropMarshal maps them to.
					throw CogInteropMarshal.GetExceptionForInteropException(exception);
				}

			}
		}
		
		/// <summary>
		/// Exposes the ActiveX Controls object untyped. The different name keeps the inherited
		/// Control.Controls collection visible.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027072)]
        public virtual object CogControls
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("CogControls", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.Controls;
			}
		}
		
		/// <summary>
		/// This event fires when the ActiveX control reports a change.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event EventHandler Changed;
		
		/// <summary>
		/// Repaint the control.
		/// </summary>
		public override void Refresh()
		{
			if ((object) this.ocx== null)
			{
				throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke));
			}
			// Repaints through the ActiveX only; the base Control.Refresh is not invoked.
			this.ocx.Refresh();
		}




		/// <summary>
		/// Gets whether the selected space name is fixed. It has no setter and forwards the ActiveX
		/// value on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027079)]
        public virtual bool FixedSelectedSpaceName
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_FixedSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke));
				}
				return this.ocx.FixedSelectedSpaceName;
			}
		}

		/// <summary>Gets whether electric indicators are shown.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027080)]
        public bool ElectricIndicators
		{
			// Get-only and not virtual, unlike the read-write virtual property of the rectangle
			// editor.
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ElectricIndicators;
			}
		}		
		
		/// <summary>
		/// Attach internal event handlers to the ActiveX and instantiate the event sink.
		/// </summary>
		protected override void CreateSink()
		{
			// Exceptions are discarded, so a failed connection leaves cookie null and the control
			// without ActiveX events.
			try
			{
				this.eventMulticaster = new CogCoordinateAxesEditEventMulticaster(this);
				// Requires ocx from AttachInterfaces. The multicaster is built first, then
				// registered for the __CogCoordinateAxesEdit event interface.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie((object)this.ocx, (object)eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogCoordinateAxesEdit));
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Detach event handlers from the ActiveX and close the event sink.
		/// </summary> 		
		protected override void DetachSink()
		{	
			try
			{
				// Throws when cookie was never set; that exception and any from Disconnect are
				// discarded.
				this.cookie.Disconnect();
			}
			catch (Exception){}
		}

		/// <summary>
		/// Get wrapper interface to the underlying ActiveX object.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				// A failed cast leaves ocx null, and every property then throws
				// InvalidActiveXStateException.
				this.ocx = (Cognex.VisionPro.Interop.CogCoordinateAxesEdit)this.GetOcx();
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Raise the Changed event to subscribers.
		/// </summary>
		internal void RaiseOnChange(object sender, System.EventArgs e)
		{ 
			// Invokes Changed only when it has subscribers, passing the caller's sender and e
			// through unchanged.
			if(Changed != null)
			{
				Changed(sender, e); 
			}
		}



    }  // end of CogCoordinateAxesEdit

	// ----------------------------------------------------------------------------
	/// <summary>
	/// Wraps an ActiveX object that provides selected space name functionality.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	/// <group>Cognex.VisionPro.Controls</group>
	[AxHost.ClsidAttribute("{b499cd47-a145-11d4-bd42-0050da5d0a21}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("Changed")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogSelectedSpaceName), "Bitmaps.CogSelectedSpaceName.bmp")]
	public class CogSelectedSpaceName : AxHost
	{
		/// <summary>
		/// Image stored by the setter for the getter to return; it is never read back from the
		/// ActiveX.
		/// </summary>
		private ICogImage mImage;
		/// <summary>
		/// Interop interface to the hosted space-name control, null until AttachInterfaces
		/// succeeds.
		/// </summary>
		private Cognex.VisionPro.Interop.CogSelectedSpaceName ocx;
		/// <summary>
		/// Event sink built in CreateSink with this control and registered on the connection point.
		/// </summary>
		private CogSelectedSpaceNameEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection handle from CreateSink, released by DetachSink, and null if the connection
		/// failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie ;

		/// <summary>
		/// Create the CogSelectedSpaceName ActiveX control and wrapper.
		/// </summary>
		public CogSelectedSpaceName() : base("b499cd47-a145-11d4-bd42-0050da5d0a21"){}
		
		/// <summary>
		/// Get or set whether to show the internal floating tooltips
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
        public virtual bool ShowToolTips
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ShowToolTips;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.ShowToolTips = value;	
			}
		}

		/// <summary>
		/// Typed as object and not cached, unlike the Subject of the two editors. Every read calls
		/// GetObjectForInteropInterface on the current ActiveX subject.
		/// </summary>
		[DispId(1745027075) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual object Subject
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
			}

			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				// Null is handed to the ActiveX directly without going through CogInteropMarshal.
				if (value == null)
				{
					this.ocx.Subject = null;
				}
				else
				{
					// The converted interface is assigned without the cast to a specific interop
					// type that the two editors apply.
					this.ocx.Subject = CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027074)]
        public virtual ICogImage Image
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return (ICogImage) mImage;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				mImage = value;
				try
				{
					// The managed image is converted to its interop interface and cast to the
					// interop ICogImage type before assignment.
					this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
				}
				catch(Exception exception) 
				{
					// Callers receive the exception CogInteropMarshal maps the interop failure to.
					throw CogInteropMarshal.GetExceptionForInteropException(exception);
				}

			}
		}
		
		/// <summary>
		/// Forwards the ActiveX read-only flag, visible in the designer and held only by the
		/// ActiveX.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027073)]
        public virtual bool ReadOnly
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ReadOnly;
			}
			set
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet));
				}
				this.ocx.ReadOnly = value;	
			}
		}

		/// <summary>
		/// Returns the ActiveX Controls object untyped, under a name that leaves the inherited
		/// Control.Controls collection unhidden.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027072)]
        public virtual object CogControls
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("CogControls", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.Controls;
			}
		}
        
        /// <summary>
        /// This event fires when the ActiveX control reports a change.
        /// </summary>
		public event EventHandler Changed;
		
		/// <summary>
		/// Repaint the control.
		/// </summary>
		public override void Refresh()
		{
			if ((object) this.ocx== null)
			{
				throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke));
			}
			// Repaints through the ActiveX only; base.Refresh is not called.
			this.ocx.Refresh();
		}


		/// <summary>Gets whether the selected space name is fixed.</summary>
		[DispId(1745027077) ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool FixedSelectedSpaceName
		{
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_FixedSelectedSpaceName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke));
				}
				// No setter exists; each read forwards to the ActiveX.
				return this.ocx.FixedSelectedSpaceName;
			}
		}

		/// <summary>Gets whether electric indicators are shown.</summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027078)]
        public bool ElectricIndicators
		{
			// Get-only and not virtual, forwarding the ActiveX value after the usual attach check.
			get
			{
				if ((object) this.ocx== null)
				{
					throw(new System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet));
				}
				return this.ocx.ElectricIndicators;
			}
		}		
		
		/// <summary>
		/// Attach internal event handlers to the ActiveX and instantiate the event sink.
		/// </summary>
		protected override void CreateSink()
		{
			// Exceptions are discarded, so a failed connection leaves cookie null and no ActiveX
			// events reach the multicaster.
			try
			{
				this.eventMulticaster = new CogSelectedSpaceNameEventMulticaster(this);
				// Relies on ocx already set by AttachInterfaces, and registers the multicaster for
				// the __CogSelectedSpaceName event interface.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie((object)this.ocx, (object)eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogSelectedSpaceName));
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Detach event handlers from the ActiveX and close the event sink.
		/// </summary> 		
		protected override void DetachSink()
		{	
			try
			{
				// Throws when cookie is null; that exception and any from Disconnect are
				// discarded.
				this.cookie.Disconnect();
			}
			catch (Exception){}
		}

		/// <summary>
		/// Get wrapper interface to the underlying ActiveX object.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				// A failed cast is discarded, leaving ocx null so that every property and Refresh
				// throws InvalidActiveXStateException.
				this.ocx = (Cognex.VisionPro.Interop.CogSelectedSpaceName)this.GetOcx();
			}
			catch (Exception){}
		}
		
		/// <summary>
		/// Raise the Changed event to subscribers.
		/// </summary>
		internal void RaiseOnChange(object sender, System.EventArgs e)
		{ 
			// Invokes Changed only when it has subscribers; sender and e are passed through as
			// supplied.
			if(Changed != null)
			{
				Changed(sender, e); 
			}
		}



    }  // end of CogSelectedSpaceName
}
