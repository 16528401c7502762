/*
 * Wraps an ActiveX region-editing control in a Windows Forms AxHost, exposing the control's region
 * options, its subject and its image to managed code. AxHost calls AttachInterfaces to fill ocx
 * and then CreateSink to connect a multicaster holding this wrapper to the control's event
 * interface. The Raise methods turn incoming notifications into the Resize, NewRegion and Changed
 * events. Every property and Refresh check ocx first and throw InvalidActiveXStateException until
 * the control has been created. Subject and Image cache managed objects in fields and go through
 * CogInteropMarshal to reach the control.
 */
namespace Cognex.VisionPro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using System.Windows.Forms;

    /// <summary>
    /// Clsid and the base constructor carry the same class identifier, which AxHost uses to create
    /// the control. DefaultEvent makes Changed the event that the designer opens on a double-click.
    /// </summary>
    [ToolboxBitmap(typeof(CogToolRegion), "Bitmaps.CogToolRegion.bmp"), DefaultEvent("Changed"), DesignTimeVisible(true), AxHost.Clsid("{c77bd016-9f75-11d4-bd42-0050da5d0a21}"), ToolboxItem(true)]
    public class CogToolRegion : AxHost
    {
        /// <summary>
        /// Typed as object, so any value reaches the marshaller without a cast, and the getter
        /// returns whatever the marshaller produces.
        /// </summary>
        private object mSubject;
        /// <summary>
        /// Last image given to Image; it is returned as stored and never read back from the
        /// control.
        /// </summary>
        private ICogImage mImage;
        /// <summary>
        /// Set by AttachInterfaces; while it is null, every property and Refresh throw.
        /// </summary>
        private Interop.CogToolRegion ocx;
        private CogToolRegionEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The identifier string must match the Clsid attribute, since AxHost creates the control
        /// from it.
        /// </summary>
        public CogToolRegion() : base("c77bd016-9f75-11d4-bd42-0050da5d0a21")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0x68030008)]
        public virtual object Subject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The control's subject is wrapped only when nothing is cached. Once mSubject is
                // set, reads return it without looking at ocx.Subject again, even if the control
                // later holds a different subject.
                if ((mSubject == null) && (ocx.Subject != null))
                {
                    mSubject = CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                return mSubject;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The managed value is cached first, so the getter hands back this same instance.
                mSubject = value;
                // Null bypasses the marshaller and clears the control's subject directly.
                if (value == null)
                {
                    ocx.Subject = null;
                }
                else
                {
                    // Unlike the ellipse editor, no cast to a specific interop type is done; the
                    // converted object is handed to the control as is.
                    ocx.Subject = CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
                }
            }
        }

        /// <summary>
        /// Passed straight through to the control; Hidden keeps the designer from serializing it,
        /// because the getter throws before the control exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030007)]
        public virtual bool Electric
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Electric", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Electric;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Electric", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Electric = value;
            }
        }

        /// <summary>
        /// This string and AllowedShapes are forwarded unchanged, with no check here on null, empty
        /// or unknown values.
        /// </summary>
        [DispId(0x68030006), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ElectricMethod
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ElectricMethod", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ElectricMethod;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ElectricMethod", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ElectricMethod = value;
            }
        }

        [DispId(0x68030005), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AllowedShapes
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AllowedShapes", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AllowedShapes;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AllowedShapes", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AllowedShapes = value;
            }
        }

        [DispId(0x68030004), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ICogImage Image
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return mImage;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Assigned before the interop call, so the field keeps the new value even when
                // that call throws.
                mImage = value;
                try
                {
                    // Null is not special-cased here and goes through GetInteropInterfaceForObject
                    // like any other value.
                    ocx.Image = (Cognex.VisionPro.Interop.ICogImage) CogInteropMarshal.GetInteropInterfaceForObject(value);
                }
                catch (Exception exception)
                {
                    // A failure is rethrown as the exception that CogInteropMarshal builds from
                    // the interop exception.
                    throw CogInteropMarshal.GetExceptionForInteropException(exception);
                }
            }
        }

        /// <summary>
        /// Forwarded to the control unchanged; this wrapper performs no validation of the string.
        /// </summary>
        [DispId(0x68030003), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Path
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Path", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Path;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Path", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Path = value;
            }
        }

        /// <summary>
        /// The value goes straight to the control; only the null check on ocx happens here.
        /// </summary>
        [DispId(0x68030002), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowNone
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AllowNone", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AllowNone;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AllowNone", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AllowNone = value;
            }
        }

        [DispId(0x68030001), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Returns the control's own Controls object under a name that does not collide with
        /// Control.Controls of the base class.
        /// </summary>
        [Browsable(false), DispId(0x68030000), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }

        /// <summary>
        /// This declaration hides Control.Resize. Handlers attached through a CogToolRegion
        /// reference go to this event, which only RaiseOnResizeEvent raises, while handlers
        /// attached through a Control reference get the base Windows Forms event.
        /// </summary>
        public event EventHandler Resize;
        /// <summary>
        /// Its argument carries the interactive graphic of the new region in a public field.
        /// </summary>
        public event CogToolRegion_NewRegionEventHandler NewRegion;
        public event EventHandler Changed;

        /// <summary>
        /// Overrides Control.Refresh so that the hosted control redraws itself. It throws while ocx
        /// is null instead of doing nothing.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx is available for the cookie. If
        /// connecting fails, the exception is discarded and none of the three events will be raised
        /// from the control.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogToolRegionEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogToolRegion));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this on teardown. Any exception from Disconnect is discarded, so teardown
        /// continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If GetOcx fails or the cast to the interop interface fails, the exception is discarded
        /// and ocx stays null, so later member calls throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.CogToolRegion) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raises this class's Resize event, not the base Control one, and does nothing when no
        /// handler is attached.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (this.Resize != null)
            {
                this.Resize(sender, e);
            }
        }

        /// <summary>
        /// Passes the sender and event argument to NewRegion handlers unchanged; does nothing when
        /// none are attached.
        /// </summary>
        internal void RaiseOnNewRegion(object sender, CogToolRegion_NewRegionEvent e)
        {
            if (this.NewRegion != null)
            {
                this.NewRegion(sender, e);
            }
        }

        /// <summary>
        /// Raises Changed with the arguments as given; with no handlers attached, it does nothing.
        /// </summary>
        internal void RaiseOnChange(object sender, EventArgs e)
        {
            if (this.Changed != null)
            {
                this.Changed(sender, e);
            }
        }
    }
}
