/*
 * Wraps an ActiveX ellipse-editing control in a Windows Forms AxHost so managed code can set its
 * options, its subject ellipse and its image. AxHost first calls AttachInterfaces, which stores
 * the control's interop interface in ocx, and then CreateSink, which connects a multicaster
 * holding this wrapper to the control's event interface; RaiseOnChange raises the Changed event.
 * Every property and Refresh check ocx first and throw InvalidActiveXStateException until the
 * control exists. Subject and Image keep managed objects in fields and convert them to and from
 * interop interfaces through CogInteropMarshal.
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
    /// Obsolete turns every use into a compiler warning that points to CogEllipseEditV2. The Clsid
    /// attribute and the base constructor carry the same class identifier, which AxHost uses to
    /// create the ActiveX control.
    /// </summary>
    [Obsolete("This class is obsolete.  Please use CogEllipseEditV2 instead."), DefaultEvent("Changed"), DesignTimeVisible(true), ToolboxBitmap(typeof(CogEllipseEdit), "Bitmaps.CogEllipseEdit.bmp"), AxHost.Clsid("{b499cd4c-a145-11d4-bd42-0050da5d0a21}"), ToolboxItem(true)]
    public class CogEllipseEdit : AxHost
    {
        /// <summary>
        /// Managed ellipse cached by Subject; it stays null until it is set or until the getter
        /// first wraps the control's own subject.
        /// </summary>
        private CogEllipse mSubject;
        /// <summary>
        /// Interop interface of the hosted control, assigned in AttachInterfaces. While it is null,
        /// every property and Refresh throw.
        /// </summary>
        private Interop.CogEllipseEdit ocx;
        /// <summary>
        /// Last image given to Image; the getter returns this field and never reads the control's
        /// image back.
        /// </summary>
        private ICogImage mImage;
        private CogEllipseEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface, made in CreateSink and released in
        /// DetachSink.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost creates the ActiveX control from this class identifier string, which matches the
        /// Clsid attribute above.
        /// </summary>
        public CogEllipseEdit() : base("b499cd4c-a145-11d4-bd42-0050da5d0a21")
        {
        }

        /// <summary>
        /// This and the three Boolean properties after it pass straight through to the control.
        /// Hidden keeps the designer from serializing them, and each accessor names the property
        /// and the access kind in the exception it throws while ocx is null.
        /// </summary>
        [DispId(0x68030006), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030005)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030004)]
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

        [DispId(0x68030003), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030002)]
        public virtual CogEllipse Subject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The control's subject is wrapped only when nothing is cached. Once mSubject
                // holds an object, it is returned without reading ocx.Subject again.
                if ((mSubject == null) && (ocx.Subject != null))
                {
                    mSubject = (CogEllipse) CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                return mSubject;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The managed object is cached before conversion, so later reads return this same
                // instance rather than a fresh wrapper.
                mSubject = value;
                // Null skips the marshaller and clears the control's subject directly.
                if (value == null)
                {
                    ocx.Subject = null;
                }
                else
                {
                    ocx.Subject = (Cognex.VisionPro.Interop.CogEllipse) CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
                }
            }
        }

        [Browsable(false), DispId(0x68030001), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
                // Assigned before the interop call, so the field holds the new value even if that
                // call throws.
                mImage = value;
                try
                {
                    // Unlike Subject, null is not special-cased here; it goes through
                    // GetInteropInterfaceForObject like any other value.
                    ocx.Image = (Cognex.VisionPro.Interop.ICogImage) CogInteropMarshal.GetInteropInterfaceForObject(value);
                }
                catch (Exception exception)
                {
                    // A failure in conversion or assignment is rethrown as the exception
                    // CogInteropMarshal builds from it.
                    throw CogInteropMarshal.GetExceptionForInteropException(exception);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030000)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CogControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the control's own Controls object. The different name keeps it apart
                // from Control.Controls on the Windows Forms base.
                return ocx.Controls;
            }
        }

        public event EventHandler Changed;

        /// <summary>
        /// Overrides Control.Refresh so that the hosted control redraws itself; unlike the base
        /// method, it throws while ocx is null.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030007)]
        public bool ElectricIndicators
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ElectricIndicators", AxHost.ActiveXInvokeKind.MethodInvoke);
                }
                return ocx.ElectricIndicators;
            }
        }

        /// <summary>
        /// AxHost calls this after AttachInterfaces, and the cookie needs ocx to be set. Any
        /// failure is discarded, which leaves Changed with no source.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogEllipseEditEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogEllipseEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is torn down; any exception from Disconnect is
        /// discarded.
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
        /// GetOcx returns the control's native object. If the cast to the interop interface fails,
        /// the exception is discarded and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.CogEllipseEdit) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raises Changed with the sender and arguments as given. When no handler is attached, it
        /// does nothing.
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
