/*
 * Wraps an ActiveX contour-editing control in a Windows Forms AxHost so .NET code can set its
 * contour, image and display options and receive its events. AxHost creates the control from the
 * class id passed to the base constructor. AttachInterfaces then stores the typed interface in
 * ocx, and CreateSink connects an event multicaster to the control's connection point; every
 * property, Refresh and the events rely on that sequence having succeeded. Object-valued
 * properties convert between managed objects and interop interfaces through CogInteropMarshal and
 * keep the managed side in fields. The file also declares the event argument type for segment
 * selection and several event delegates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Interop;
using Microsoft.Win32;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
    /// <summary>
    /// Each member below first checks ocx and throws InvalidActiveXStateException until
    /// AttachInterfaces has stored the control's interface, so nothing can be read or set on the
    /// control before then.
    /// </summary>
    [DefaultEvent("Changed"),
        DesignTimeVisible(true),
        ToolboxBitmap(typeof(CogGeneralContourEdit), "Bitmaps.CogGeneralContourEdit.bmp"),
        ToolboxItem(true),
        ClsidAttribute("{df154684-f911-4fc0-9940-ca0f9d9fc608}"),
        Obsolete("This class is obsolete.  Please use CogGeneralContourEditV2 instead.")]
    public class CogGeneralContourEdit
        :
        AxHost
    {
        /// <summary>
        /// Managed wrapper of the contour last set or read; once it is non-null the Subject getter
        /// returns it directly, so the control's own subject is consulted only while this is null.
        /// </summary>
        private CogGeneralContour mSubject;
        private ICogImage mImage;  // image is write-only; to avoid roundtrip we cache it in this variable
        /// <summary>
        /// Typed interface of the hosted control; null until AttachInterfaces succeeds, and every
        /// property and method below tests it before use.
        /// </summary>
        private Cognex.VisionPro.Interop.CogGeneralContourEdit ocx;
        /// <summary>
        /// Connection returned when the event sink is attached; DetachSink disconnects it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the Resize, SelSegment and Changed events; they are combined under
        /// a lock on this instance and invoked only through the Raise methods at the end of the
        /// class.
        /// </summary>
        private EventHandler onSizeChanged;
        private CogGeneralContourEdit_SelSegmentEventHandler onSelSegment;
        private EventHandler onChanged;
        /// <summary>
        /// The GUID string matches the ClsidAttribute above; AxHost uses it to create the ActiveX
        /// control, and the body has nothing to add.
        /// </summary>
        public CogGeneralContourEdit() : base("df154684-f911-4fc0-9940-ca0f9d9fc608")
        {
        }
        /// <summary>
        /// Like the other boolean options, this forwards straight to the control with no caching,
        /// so each get is a call into the control and each set takes effect there at once; the
        /// DispId ties the property to the control's dispatch member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027080)]
        public virtual bool ReadOnly
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReadOnly", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReadOnly;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReadOnly", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReadOnly = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027079)]
        public virtual bool HideSelectedSpaceName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSelectedSpaceName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HideSelectedSpaceName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSelectedSpaceName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HideSelectedSpaceName = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027078)]
        public virtual bool HideFitInImage
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideFitInImage", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HideFitInImage;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideFitInImage", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HideFitInImage = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027077)]
        public virtual bool HideSegmentGeometry
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSegmentGeometry", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HideSegmentGeometry;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSegmentGeometry", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HideSegmentGeometry = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
        public virtual bool ShowToolTips
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowToolTips;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowToolTips = value;
            }
        }
        [DispId(1745027075), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CogGeneralContour Subject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Converts the control's subject to its managed wrapper only on a read with no
                // cached value; after that the cache is returned, even if the control's subject
                // has since been changed by other means.
                if ((mSubject == null) && (ocx.Subject != null))
                {
                    mSubject = (CogGeneralContour) CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                return mSubject;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The cache is updated before the control, and null is passed through as null
                // rather than converted.
                mSubject = value;
                if ((value) == null)
                {
                    ocx.Subject = null;
                }
                else
                {
                    ocx.Subject = (Cognex.VisionPro.Interop.CogGeneralContour) CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
                }
            }
        }
        [DispId(1745027074), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Cognex.VisionPro.ICogImage Image
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns whatever the Image setter last stored, without asking the control; null
                // until Image is first assigned.
                return mImage;  // image is write-only
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // image is write-only; to avoid round trip we stash it away in memory
                mImage = value;
            
                // Because mImage is assigned before this call, a failed assignment still leaves
                // the getter returning the new image; interop exceptions are translated by
                // CogInteropMarshal into managed ones before being rethrown.
                try
                {
                    ocx.Image = (Cognex.VisionPro.Interop.ICogImage) CogInteropMarshal.GetInteropInterfaceForObject(value);
                }
                catch (Exception exception)
                {
                    throw CogInteropMarshal.GetExceptionForInteropException(exception);
                }
            }
        }
        /// <summary>
        /// Read-only, with no setter; unlike Subject, the value is fetched from the control on
        /// every access.
        /// </summary>
        [DispId(1745027081), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ElectricIndicators
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ElectricIndicators", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ElectricIndicators;
            }
        }
        /// <summary>
        /// The base Control class already defines Controls, so the control's own Controls
        /// collection is offered under this name, typed as a plain object.
        /// </summary>
        [DispId(1745027072), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CogControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
        /// <summary>
        /// Hides Control.Resize with new, so handlers attached here are kept in onSizeChanged and
        /// run only when RaiseOnResizeEvent is called, not by the base class resize logic; handlers
        /// attached through a Control-typed reference still go to the base event.
        /// </summary>
        public new event EventHandler Resize
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // cannot lose a handler; the other two events do the same.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onSizeChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onSizeChanged -= value;
            }
        }
        public event CogGeneralContourEdit_SelSegmentEventHandler SelSegment
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onSelSegment += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onSelSegment -= value;
            }
        }
        public event EventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onChanged -= value;
            }
        }
        /// <summary>
        /// Throws when ocx is null; otherwise forwards to the control's own Refresh and does not
        /// call the base Refresh.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);        }        ocx.Refresh();
        }
        /// <summary>
        /// Depends on ocx already being set by AttachInterfaces; the multicaster is built with this
        /// control and registered as the sink for the __CogGeneralContourEdit event interface. Any
        /// exception is swallowed, which leaves cookie null and no events delivered.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new CogGeneralContourEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogGeneralContourEdit));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// If CreateSink failed, cookie is null here and the resulting exception is swallowed as
        /// well, so teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// GetOcx returns the control's underlying object; if the cast to the interop interface
        /// fails, the exception is swallowed, ocx stays null and every accessor throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (Cognex.VisionPro.Interop.CogGeneralContourEdit) GetOcx();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Holds the sink object in a field, so it stays referenced by this control for as long as
        /// the connection is open.
        /// </summary>
        private CogGeneralContourEditEventMulticaster eventMulticaster = null;
        // External access to events
        internal void RaiseOnResizeEvent (object sender, EventArgs e)
        {if (onSizeChanged != null) onSizeChanged(sender, e);}
        /// <summary>
        /// Each Raise method invokes its delegate only when at least one handler is attached,
        /// passing sender and arguments through unchanged, so an event with no subscribers does
        /// nothing.
        /// </summary>
        internal void RaiseOnSelSegment (object sender, CogGeneralContourEdit_SelSegmentEventArg e)
        {if (onSelSegment != null) onSelSegment(sender, e);}
        internal void RaiseOnChange (object sender, EventArgs e)
        {if (onChanged != null) onChanged(sender, e);}
    }
    /// <summary>
    /// Carries the index reported with a segment selection; index is a public mutable field, so any
    /// handler can read or overwrite it before later handlers see it.
    /// </summary>
    public class CogGeneralContourEdit_SelSegmentEventArg
    {
        public int index;
        public CogGeneralContourEdit_SelSegmentEventArg(int index)
        {
            this.index = index;
        }
    }
    /// <summary>
    /// Signature used by the SelSegment event above.
    /// </summary>
    public delegate void CogGeneralContourEdit_SelSegmentEventHandler(
        System.Object sender, CogGeneralContourEdit_SelSegmentEventArg e);
    /// <summary>
    /// Delegates for events declared on other controls; each takes the sender and that event's
    /// argument object.
    /// </summary>
    public delegate void CogSynthModelEditor_FileOpenEventHandler(
        System.Object sender, CogSynthModelEditor_FileOpenEvent e);
    public delegate void CogSynthModelEditor_FileSaveAsEventHandler(
        System.Object sender, CogSynthModelEditor_FileSaveAsEvent e);
    public delegate void CogSynthModelEditor_FileSaveEventHandler(
        System.Object sender, CogSynthModelEditor_FileSaveEvent e);
    public delegate void CogToolRegion_NewRegionEventHandler(
        System.Object sender, CogToolRegion_NewRegionEvent e);
    /// <summary>
    /// Flags indicating which degrees of freedom can be controlled in a ICogTransform2DLinearEdit.
    /// </summary>
    [Obsolete("This enum is obsolete.  Please use CogTransform2DLinearEditV2DOFConstants instead.")]
    public enum CogTransform2DLinearEditDOFConstants
    {
        /// <summary>
        /// Indicates that all degrees of freedom can be controlled.
        /// </summary>
        DOFAll = -1,
        /// <summary>
        /// Indicates that none of the degrees of freedom can be controlled.
        /// </summary>
        DOFNone = 0,
        /// <summary>
        /// Indicates that the X and Y zoom factor ratio can be controlled.
        /// </summary>
        DOFAspect = 2,
        /// <summary>
        /// Indicates that the X translation component can be controlled.
        /// </summary>
        DOFTranslationX = 16,
        /// <summary>
        /// Indicates that the Y translation component can be controlled.
        /// </summary>
        DOFTranslationY = 32,
        /// <summary>
        /// Indicates that the rotation component can be controlled.
        /// </summary>
        DOFRotation = 4,
        /// <summary>
        /// Indicates that both the X and Y zoom factors can be controlled.
        /// </summary>
        DOFScale = 1,
        /// <summary>
        /// Indicates that the skew component can be controlled.
        /// </summary>
        DOFSkew = 8,
    }
}
