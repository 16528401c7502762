/*
 * Hosts an ActiveX scoring edit control in Windows Forms through AxHost and exposes the scorer it
 * edits. AttachInterfaces stores the native control, CreateSink connects an event multicaster
 * through a connection point cookie, and DetachSink disconnects it. ScoringFunction caches the
 * managed scorer in mScorer and converts it to and from the control's interop interface. Unlike
 * the caliper host, it raises no subject-change events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionPro.Caliper
{
    [AxHost.ClsidAttribute("{8453d99a-cff7-11d6-bde5-0050da5d0a21}")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [Obsolete("This class is obsolete.  Please use CogScoringEditV2 instead.")]
    [DefaultEvent("Resize")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.Caliper.CogScoringEdit))]
    public class CogScoringEdit : AxHost
    {
        /// <summary>
        /// The subject of the edit control.
        /// </summary>
        private Cognex.VisionPro.Caliper.ICogCaliperScorer mScorer;

        /// <summary>
        /// The native control stays null until AttachInterfaces succeeds, and both properties throw
        /// while it is null.
        /// </summary>
        private Cognex.VisionPro.Interop.CogScoringEdit ocx;
        private CogScoringEditEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Create the activeX host using the CLSID specified by the guid attribute.
        /// </summary>
        public CogScoringEdit()
            : base("8453d99a-cff7-11d6-bde5-0050da5d0a21")
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027072)]
        public virtual Cognex.VisionPro.Caliper.ICogCaliperScorer ScoringFunction
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScoringFunction", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The scorer is fetched lazily from the control on the first read. After that, the
                // cached object is returned without asking the control again.
                if (mScorer == null && ocx.ScoringFunction != null)
                {
                    mScorer = (Cognex.VisionPro.Caliper.ICogCaliperScorer)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.ScoringFunction);
                }
                return mScorer;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScoringFunction", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The control is written first and unconditionally, even when the same scorer is
                // assigned again. If the conversion or assignment throws, the cache keeps its old
                // value.
                ocx.ScoringFunction = (Cognex.VisionPro.Interop.CogCaliperScorer)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(value);
                // The reference check only skips a redundant store; no events are raised either
                // way.
                if (!object.ReferenceEquals(mScorer, value))
                {
                    mScorer = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027073)]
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
        /// Called during initialization. 
        /// Sets up the event multicaster.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster =
                    new CogScoringEditEventMulticaster(this);
                // Any failure here is discarded, which leaves cookie null.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster,
                    typeof(Cognex.VisionPro.Interop.__CogScoringEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called during termination.
        /// Disconnects the connection point cookie.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // This host keeps no edit frame sink, so the cookie is the only thing torn down.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called during initialization. 
        /// Stores the native interop interface pointer.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, the exception is discarded and ocx stays null.
                ocx = (Cognex.VisionPro.Interop.CogScoringEdit)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
#pragma warning restore 0618
