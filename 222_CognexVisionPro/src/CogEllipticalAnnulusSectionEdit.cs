/*
 * Hosts a COM ActiveX editor for an elliptical annulus section in a Windows Forms control. It has
 * the same structure as the circular editor above, but uses its own class ID, interop types and
 * event multicaster. Each property and method forwards to `ocx` and throws
 * `InvalidActiveXStateException` until `AttachInterfaces` has set it. `Subject` and `Image` pass
 * through `CogInteropMarshal` and keep managed copies in `mSubject` and `mImage`. COM change
 * events reach `Changed` through the multicaster connected in `CreateSink`, which calls
 * `RaiseOnChange`.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// The GUID here must match the string in the constructor's base call, because both identify
    /// the COM class to instantiate.
    /// </summary>
    [DefaultEvent("Changed"), System.Obsolete("This class is obsolete.  Please use CogEllipticalAnnulusSectionEditV2 instead."), AxHost.Clsid("{1e83bec6-cc87-4cb4-af20-56611365ac2e}"), DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(CogEllipticalAnnulusSectionEdit), "Bitmaps.CogEllipticalAnnulusSectionEdit.bmp")]
    public class CogEllipticalAnnulusSectionEdit : AxHost
    {
        /// <summary>
        /// Lazily filled by the `Subject` getter and replaced by its setter; once set, it is
        /// returned without consulting the COM object again.
        /// </summary>
        private CogEllipticalAnnulusSection mSubject;
        /// <summary>
        /// Returned as-is by the `Image` getter; the COM control's own image is never read back.
        /// </summary>
        private Cognex.VisionPro.ICogImage mImage;
        /// <summary>
        /// Stays null if `AttachInterfaces` fails, which makes every member throw.
        /// </summary>
        Cognex.VisionPro.Interop.CogEllipseAnnSectEdit ocx = null;
        CogEllipseAnnSectEditEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Connection handle from `CreateSink`, used only by `DetachSink` to disconnect.
        /// </summary>
        AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// `AxHost` creates the COM control identified by this class ID.
        /// </summary>
        public CogEllipticalAnnulusSectionEdit()
            : base("1e83bec6-cc87-4cb4-af20-56611365ac2e")
        {
        }

        #region Control Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030006)]
        public virtual bool ReadOnly
        {
            get
            {
                // The guard repeated in every member makes access before attachment throw an
                // ActiveX state exception naming the member and the kind of access.
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReadOnly", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadOnly;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReadOnly", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReadOnly = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030005)]
        public virtual bool HideSelectedSpaceName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSelectedSpaceName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HideSelectedSpaceName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideSelectedSpaceName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HideSelectedSpaceName = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030004)]
        public virtual bool HideFitInImage
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideFitInImage", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HideFitInImage;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HideFitInImage", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HideFitInImage = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030003)]
        public virtual bool ShowToolTips
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolTips;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolTips = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030002)]
        public virtual Cognex.VisionPro.CogEllipticalAnnulusSection Subject
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Converts the COM subject to a managed object only on the first read that finds
                // one, then caches it.
                if ((this.mSubject == null) && (this.ocx.Subject != null))
                {
                    this.mSubject = (CogEllipticalAnnulusSection)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                return this.mSubject;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.mSubject = value;
                // A null subject is passed straight to the COM control, skipping marshalling.
                if (value == null)
                {
                    this.ocx.Subject = null;
                }
                else
                {
                    // The COM control receives the interop interface of the object just cached,
                    // keeping both sides on the same subject.
                    this.ocx.Subject = (Cognex.VisionPro.Interop.CogEllipticalAnnulusSection)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(this.mSubject);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030001)]
        public virtual ICogImage Image
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return mImage;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Stored before the conversion below, so a marshalling failure still leaves this
                // new value in `mImage`.
                mImage = value;
                try
                {
                this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(value);
                }
                catch (Exception exception)
                {
                    // COM exceptions are translated by `CogInteropMarshal` before reaching the
                    // caller.
                    throw Cognex.VisionPro.Implementation.CogInteropMarshal.GetExceptionForInteropException(exception);
                }
            }
        }

        /// <summary>
        /// Exposes the COM control's `Controls` collection as a plain object; there is no setter.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030000)]
        public virtual object CogControls
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CogControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Controls;
            }
        }
        #endregion

        #region Events
        public event EventHandler Changed;
        #endregion

        #region Control Methods
        /// <summary>
        /// Sends the refresh to the COM control instead of calling the base `Refresh`.
        /// </summary>
        public override void Refresh()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }

        /// <summary>
        /// Only a getter is provided, so this flag can be read but not changed through the wrapper.
        /// </summary>
        [Browsable(false), DispId(0x68030007), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ElectricIndicators
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ElectricIndicators", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ElectricIndicators;
            }
        }
        #endregion

        /// <summary>
        /// Passes this control to the multicaster so that COM events can be routed back through
        /// `RaiseOnChange`. Exceptions are discarded, and a failed connection only means `Changed`
        /// never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogEllipseAnnSectEditEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogEllipseAnnSectEdit));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If no connection was made, `cookie` is null and this call throws, but the
                // exception is caught and ignored.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // Casts the hosted object to the elliptical editor's interop type; if this throws,
                // `ocx` stays null.
                this.ocx = (Cognex.VisionPro.Interop.CogEllipseAnnSectEdit)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invoked by the event multicaster to surface COM change notifications as the managed
        /// `Changed` event.
        /// </summary>
        internal void RaiseOnChange(object sender, EventArgs e)
        {
            // Guards against raising an event that has no subscribers.
            if (this.Changed != null)
            {
                this.Changed(sender, e);
            }
        }

    }
}
