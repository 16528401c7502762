/*
 * Hosts a COM toolbar control in a Windows Forms AxHost and binds it to a CogDisplay. It follows
 * the same lifecycle as the status-bar wrapper: AttachInterfaces fills ocx, CreateSink connects an
 * event sink, and DetachSink disconnects it. Each property throws InvalidActiveXStateException
 * until ocx is set. Appearance converts between the Windows Forms ToolBarAppearance enum and the
 * control's own style enum, and Display keeps the managed wrapper while giving the control its raw
 * COM object.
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
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(CogDisplayToolbar))]
    [ToolboxItem(true)]
    [AxHost.ClsidAttribute("{212ecf50-bef7-4646-a12e-8acd69299c70}")]
    [Obsolete("This class is obsolete.  Please use Cognex.VisionPro.CogDisplayToolbarV2 in Cognex.VisionPro.Controls.dll instead.")]
    public class CogDisplayToolbar : AxHost
    {
        /// <summary>
        /// Holds the wrapper passed to Display, which is what the Display getter returns.
        /// </summary>
        CogDisplay mDisplay;

        private Cognex.VisionPro.Interop.CogDisplayToolbar ocx = null;
        private CogDisplayToolbarEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Uses the same class id as the ClsidAttribute on this class.
        /// </summary>
        public CogDisplayToolbar() :
            base("212ecf50-bef7-4646-a12e-8acd69299c70")
        {
        }

        #region ActiveX control wrapper code

        /// <summary>
        /// Maps between ToolBarAppearance and the control's Style property, which uses a different
        /// enum.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027075),
        ]
        public virtual ToolBarAppearance Appearance
        {
            get
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertyGet);
                // Only the normal style maps to Normal. Every other style value reads back as
                // Flat.
                return (this.ocx.Style == Cognex.VisionPro.Interop.CogToolbarStyles.cogToolbarStyleNormal) ?
                    ToolBarAppearance.Normal : ToolBarAppearance.Flat;
            }
            set
            {
                if ((this.ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertySet);
                // Normal is written as the normal style and every other appearance is written as
                // the flat style. For example, setting Flat and reading it back gives Flat.
                this.ocx.Style = ((value == ToolBarAppearance.Normal) ?
                    Cognex.VisionPro.Interop.CogToolbarStyles.cogToolbarStyleNormal : Cognex.VisionPro.Interop.CogToolbarStyles.cogToolbarStyleFlat);
            }
        }

        /// <summary>
        /// Stores the managed display and hands the underlying control its COM object. Null clears
        /// both.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027074),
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
                if (null == value)
                    this.ocx.Display = null;
                else 
                    this.ocx.Display = (Cognex.VisionPro.Interop.CogDisplay)value.GetOcx();
            }
        }
        /// <summary>
        /// Exposes the control's own Controls member as an untyped object. It is distinct from the
        /// Windows Forms Controls collection.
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
        /// Relies on ocx from AttachInterfaces. Any failure is swallowed, which leaves the control
        /// without an event connection.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogDisplayToolbarEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogDisplayToolbar));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exceptions, including one from a cookie that was never created, are caught, so
        /// disconnecting cannot throw.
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
        /// Swallows a failed cast, which leaves ocx null so every later property access throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.CogDisplayToolbar)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }

    /// <summary>
    /// Event sink for the toolbar's event interface. It keeps a reference to the wrapper that
    /// created it.
    /// </summary>
    internal class CogDisplayToolbarEventMulticaster :
        Cognex.VisionPro.Interop.__CogDisplayToolbar
    {
        private CogDisplayToolbar parent;

        public
        CogDisplayToolbarEventMulticaster(CogDisplayToolbar parent)
        {
            this.parent = parent;
        }
    }
}
