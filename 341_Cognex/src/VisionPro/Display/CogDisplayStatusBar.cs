/*
 * Wraps a COM status-bar control in a Windows Forms AxHost so it can be placed on a form and bound
 * to a CogDisplay. AxHost calls AttachInterfaces to fetch the underlying control into ocx,
 * CreateSink to connect an event sink to the control's event interface, and DetachSink to
 * disconnect it. Every public property first checks ocx and throws InvalidActiveXStateException
 * while it is null. Otherwise it forwards to the underlying control, except that Display also
 * keeps the managed wrapper it was given.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro.Display
{
    [AxHost.ClsidAttribute("{9c3dc355-2b8b-43b3-a129-fab648aceb68}")]
    [Obsolete("This class is obsolete.  Please use Cognex.VisionPro.CogDisplayStatusBarV2 in Cognex.VisionPro.Controls.dll instead.")]
    [ToolboxBitmap(typeof(CogDisplayStatusBar))]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class CogDisplayStatusBar : AxHost
    {
        /// <summary>
        /// Managed wrapper last assigned through Display. The Display getter returns this field,
        /// not anything read back from the underlying control.
        /// </summary>
        CogDisplay mDisplay;

        /// <summary>
        /// Typed reference to the hosted control, set only by AttachInterfaces. While it is null,
        /// every property access throws.
        /// </summary>
        private Cognex.VisionPro.Interop.CogDisplayStatusBar ocx = null;
        /// <summary>
        /// Sink object and the connection that links it to the control's event interface. Both are
        /// created together in CreateSink, and the cookie is what DetachSink uses to disconnect.
        /// </summary>
        private CogDisplayStatusBarEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Passes AxHost the same class id as the ClsidAttribute above, so both name the same COM
        /// class to instantiate.
        /// </summary>
        public CogDisplayStatusBar() :
            base("9c3dc355-2b8b-43b3-a129-fab648aceb68")
        {
        }

        #region ActiveX control wrapper code

        /// <summary>
        /// The getter returns the stored wrapper, so a display assigned to the underlying control
        /// by other means is not reflected here.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027078),
        ]
        public virtual CogDisplay Display
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Display", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.mDisplay;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Display", AxHost.ActiveXInvokeKind.PropertySet);
                this.mDisplay = value;
                // The underlying control takes the raw COM display object, so the managed wrapper
                // is unwrapped with GetOcx. Null clears the binding on both sides.
                if (null == value)
                    this.ocx.Display = null;
                else
                    this.ocx.Display = (Cognex.VisionPro.Interop.CogDisplay)value.GetOcx();
            }
        }
        /// <summary>
        /// This property and the following boolean and string properties pass values straight
        /// through to the underlying control, with no conversion or caching.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027077),
        ]
        public virtual bool ShowZoomPane
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ShowZoomPane", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.ocx.ShowZoomPane;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ShowZoomPane", AxHost.ActiveXInvokeKind.PropertySet);
                this.ocx.ShowZoomPane = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027076),
        ]
        public virtual bool ShowPixelValuePane
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ShowPixelValuePane", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.ocx.ShowPixelValuePane;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ShowPixelValuePane", AxHost.ActiveXInvokeKind.PropertySet);
                this.ocx.ShowPixelValuePane = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027075),
        ]
        public virtual bool AllowUserSpaceChange
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("AllowUserSpaceChange", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.ocx.AllowUserSpaceChange;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("AllowUserSpaceChange", AxHost.ActiveXInvokeKind.PropertySet);
                this.ocx.AllowUserSpaceChange = value;
            }
        }


        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027074),
        ]
        public virtual string CoordinateSpaceName
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("CoordinateSpaceName", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.ocx.CoordinateSpaceName;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("CoordinateSpaceName", AxHost.ActiveXInvokeKind.PropertySet);
                this.ocx.CoordinateSpaceName = value;
            }
        }
        /// <summary>
        /// Read-only, returned as an untyped object straight from the control's Controls member. It
        /// is separate from the Controls collection that Windows Forms gives every control.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027072),
        ]
        public virtual object CogControls
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
                return this.ocx.Controls;
            }
        }
        /// <summary>
        /// Only a getter is defined, so this value cannot be changed through the wrapper.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027073),
        ]
        public virtual bool ShowToolTips
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.MethodInvoke);
                return this.ocx.ShowToolTips;
            }
        }

        /// <summary>
        /// Uses ocx, so it depends on AttachInterfaces having run first. If ocx is null or the
        /// connection fails, the exception is swallowed and no events are connected.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogDisplayStatusBarEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogDisplayStatusBar));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If CreateSink never set cookie, the resulting exception is caught here, so detaching
        /// never throws.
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
        /// A failed cast or fetch leaves ocx null, and from then on every property throws
        /// InvalidActiveXStateException instead of this method failing.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.CogDisplayStatusBar)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }

    /// <summary>
    /// Sink object handed to the connection point. It implements the control's event interface and
    /// keeps a reference to the owning wrapper.
    /// </summary>
    internal class CogDisplayStatusBarEventMulticaster :
        Cognex.VisionPro.Interop.__CogDisplayStatusBar
    {
        private CogDisplayStatusBar parent;

        public
        CogDisplayStatusBarEventMulticaster(CogDisplayStatusBar parent)
        {
            this.parent = parent;
        }
    }
}
