/*
 * Wraps two COM ActiveX editor controls for Windows Forms through AxHost: one edits a
 * CogCircularArc and the other a CogTransform2DLinear. Each wrapper follows the AxHost lifecycle.
 * The base constructor creates the COM control from its class id string, AttachInterfaces casts
 * the created control into the private ocx field, and CreateSink connects an event multicaster
 * built around the wrapper to the control's connection point. Until ocx is set, every property and
 * Refresh throw InvalidActiveXStateException instead of reaching the control. Subject and Image
 * values cross between managed and interop objects through CogInteropMarshal, and the wrapper
 * keeps its own managed reference alongside the value held by the control.
 */
namespace Cognex.VisionPro {
    
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System;
    
    
    /// <summary>
    ///<para>CogCircularArcEdit edits a circular arc within the joint coordinates of an image.</para>
    /// <para>Events:</para>
    /// <list type="bullet">
    ///<para>Changed (sender As Object, e As System.EventArgs) </para>
    /// </list>
    /// </summary>
    [DefaultEvent("Changed")]
    [Obsolete("This class is obsolete.  Please use CogCircularArcEditV2 instead.")]
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{9f91d271-c3c1-4ae3-bae8-a00b2cdf04bb}")]
    [ToolboxBitmap(typeof(CogCircularArcEdit), "Bitmaps.CogCircularArcEdit.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CogCircularArcEdit : global::System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Forwards straight to the ActiveX control with no caching, so the value read is always
        /// the control's current state. DesignerSerializationVisibility.Hidden keeps the designer
        /// from writing it into form code, where it would run before ocx exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027078)]
        public virtual bool ReadOnly {
            get {
                // ocx stays null until AxHost has created the control and AttachInterfaces has
                // run, so touching the property earlier, for example in a constructor, lands here.
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadOnly;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReadOnly = value;
            }
        }
        
        /// <summary>
        /// Same pass-through pattern as ReadOnly: a null check on ocx, then a direct read or write
        /// of the control's property with no conversion.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027077)]
        public virtual bool HideSelectedSpaceName {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HideSelectedSpaceName;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("HideSelectedSpaceName", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HideSelectedSpaceName = value;
            }
        }
        
        /// <summary>
        /// Plain pass-through to the control's HideFitInImage flag, guarded by the same ocx null
        /// check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027076)]
        public virtual bool HideFitInImage {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HideFitInImage;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("HideFitInImage", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HideFitInImage = value;
            }
        }
        
        /// <summary>
        /// Plain pass-through to the control's ShowToolTips flag, guarded by the same ocx null
        /// check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027075)]
        public virtual bool ShowToolTips {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolTips;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolTips = value;
            }
        }
        
        /// <summary>
        /// Browsable(false) hides it from the property grid, because the value is a live object
        /// that can only be set at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027074)]
        public virtual CogCircularArc Subject {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The interop subject is wrapped into a managed CogCircularArc only on the first
                // read that finds mSubject empty. After that, the cached wrapper is returned
                // without asking the control again, so repeated reads give the same managed
                // instance.
                if (((mSubject == null) 
                            && (this.ocx.Subject != null))) {
                    mSubject = ((CogCircularArc)(CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject)));
                }
                return mSubject;
            }
            // A managed value is turned into its interop interface before it is handed to the
            // control. The cast requires that GetInteropInterfaceForObject return a
            // Cognex.VisionPro.Interop.CogCircularArc for the given object.
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The cache is updated first, so a later get returns exactly the instance passed
                // in rather than a fresh wrapper.
                mSubject = value;
                // Null is passed straight through to clear the control's subject, without calling
                // the marshaller.
                if ((value == null)) {
                    this.ocx.Subject = null;
                }
                else {
                    this.ocx.Subject = ((Cognex.VisionPro.Interop.CogCircularArc)(CogInteropMarshal.GetInteropInterfaceForObject(mSubject)));
                }
            }
        }
        
        /// <summary>
        /// Unlike Subject, the getter never reads the control's Image. It returns whatever was last
        /// assigned through this setter, or null if nothing has been assigned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027073)]
        public virtual ICogImage Image {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the managed reference kept in mImage rather than the control's own
                // Image.
                return mImage;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Image", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // mImage is stored before the conversion is attempted, so it changes even when the
                // assignment to the control then throws.
                mImage = value;
                // Any exception from converting the image or assigning it to the control goes
                // through CogInteropMarshal.GetExceptionForInteropException, and whatever that
                // returns is thrown. Callers therefore catch the converted exception, not the raw
                // interop one.
                try {
                    this.ocx.Image = ((Cognex.VisionPro.Interop.ICogImage)(CogInteropMarshal.GetInteropInterfaceForObject(value)));
                }
                catch (System.Exception e) {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }
        
        /// <summary>
        /// Read-only; it returns the ActiveX control's Controls object typed as object. The
        /// different name avoids a clash with the Controls collection that AxHost inherits from the
        /// Windows Forms Control class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027072)]
        public virtual object CogControls {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CogControls", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
        
        /// <summary>
        /// Unique key for the Changed handlers in the Component.Events list. Because it is static,
        /// every instance uses the same key object, while each instance keeps its own handler list.
        /// </summary>
        private static object EventChanged = new System.Object();
        
        /// <summary>
        /// <para>Represents the method that will handle the Changed event of an CogCircularArcEdit control.</para>
        /// </summary>
        public event System.EventHandler Changed {
            // Synchronized locks on this instance for each add and remove, so concurrent
            // subscriptions to the shared handler list do not interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Handlers are stored in the inherited EventHandlerList rather than in a delegate
                // field. Adding the same handler twice makes it run twice.
                Events.AddHandler(EventChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                Events.RemoveHandler(EventChanged, value);
            }
        }
        
        /// <summary>
        ///<para>Refreshes the underlying ActiveX control.</para>
        /// </summary>
        public override void Refresh() {
            // Overrides Control.Refresh and does not call the base method, so the call reaches
            // only the ActiveX control's own Refresh.
            if ((ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }
        
        /// <summary>
        ///<para>ElectricIndicators</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027079)]
        public bool ElectricIndicators {
            // Get-only; a null ocx throws the same exception type as the other properties.
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
                }
                return this.ocx.ElectricIndicators;
            }
        }

        /// <summary>
        /// Cached managed wrapper for the subject; it is filled on the first Subject read or
        /// replaced on each Subject write.
        /// </summary>
        private CogCircularArc mSubject;

        /// <summary>
        /// Managed image last assigned through Image; it is the only source the Image getter reads.
        /// </summary>
        private ICogImage mImage;

        /// <summary>
        /// Typed interface to the created ActiveX control. It is set in AttachInterfaces, and every
        /// member checks it for null before use.
        /// </summary>
        private Cognex.VisionPro.Interop.CogCircularArcEdit ocx;

        /// <summary>
        /// Sink object passed to the COM connection point. It is kept in a field so it stays
        /// referenced for as long as the connection exists.
        /// </summary>
        private CogCircularArcEditEventMulticaster eventMulticaster;

        /// <summary>
        /// Handle for the connection made in CreateSink; DetachSink uses it to disconnect.
        /// </summary>
        private global::System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// <para> CogCircularArcEdit constructor</para>
        /// </summary>
        public CogCircularArcEdit() : 
                base("9f91d271-c3c1-4ae3-bae8-a00b2cdf04bb") {
        }

        /// <summary>
        /// AxHost calls this to hook up the control's events. It relies on ocx already having been
        /// set by AttachInterfaces.
        /// </summary>
        protected override void CreateSink() {
            try {
                eventMulticaster = new CogCircularArcEditEventMulticaster(this);
                // Registers the multicaster with the control's connection point for the
                // __CogCircularArcEdit event interface, so the control's outgoing calls on that
                // interface reach the multicaster.
                cookie = new global::System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogCircularArcEdit));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// AxHost calls this when the control's events are unhooked; disconnecting the cookie stops
        /// further calls into the multicaster.
        /// </summary>
        protected override void DetachSink() {
            try {
                cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// AxHost calls this once the COM object exists. GetOcx returns the raw control, and the
        /// cast yields the typed interface that every member here uses.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                ocx = ((Cognex.VisionPro.Interop.CogCircularArcEdit)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        ///<summary>
        /// Raises the Changed event
        ///</summary>
        internal void RaiseOnChange(System.Object sender, System.EventArgs e) {
            // Events returns null for the key when no handler is registered, so the null check
            // skips the call instead of throwing. Internal visibility limits raising Changed to
            // code in this assembly.
            if ((Events[EventChanged] != null)) {
                ((System.EventHandler)(Events[EventChanged])).Invoke(sender, e);
            }
        }
    }
    
    /// <summary>
    ///<para>Edits a CogTransform2DLinear with a graphical user interface.</para>
    /// <para>Events:</para>
    /// <list type="bullet">
    ///<para> Changed (sender As Object, e As System.EventArgs) </para>
    /// </list>
    /// </summary>
    [DefaultEvent("Changed")]
    [Obsolete("This class is obsolete.  Please use CogTransform2DLinearEditV2 instead.")]
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{4d08f406-362b-44bb-9f4b-99b6e2a8e0fd}")]
    [ToolboxBitmap(typeof(CogTransform2DLinearEdit), "Bitmaps.CogTransform2DLinearEdit.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CogTransform2DLinearEdit : global::System.Windows.Forms.AxHost {
        
        /// <summary>
        /// The getter casts the control's COM enum value to the managed
        /// CogTransform2DLinearEditDOFConstants. An enum cast keeps the underlying number, so the
        /// two enums must share the same numeric values for each degree-of-freedom flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027078)]
        public virtual CogTransform2DLinearEditDOFConstants DOFEnable {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DOFEnable", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                try {
                    // Any exception from reading or casting is rethrown in the form returned by
                    // CogInteropMarshal.GetExceptionForInteropException.
                    return (CogTransform2DLinearEditDOFConstants)this.ocx.DOFEnable;
                }
                catch (System.Exception e) {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DOFEnable", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                try {
                    // The reverse cast to the interop CogTransform2DLinEditDOFConstants also
                    // copies only the number. A managed value with no interop counterpart is
                    // passed to the control unchanged.
                    this.ocx.DOFEnable = (Cognex.VisionPro.Interop.CogTransform2DLinEditDOFConstants)value;
                }
                catch (System.Exception e) {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }
        
        /// <summary>
        /// Same numeric enum round trip and exception conversion as DOFEnable, applied to the
        /// control's DOFVisible setting.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027077)]
        public virtual CogTransform2DLinearEditDOFConstants DOFVisible {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DOFVisible", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                try {
                    return (CogTransform2DLinearEditDOFConstants)this.ocx.DOFVisible;
                }
                catch (System.Exception e) {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DOFVisible", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                try {
                    this.ocx.DOFVisible = (Cognex.VisionPro.Interop.CogTransform2DLinEditDOFConstants)value;
                }
                catch (System.Exception e) {
                    throw CogInteropMarshal.GetExceptionForInteropException(e);
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027076)]
        public virtual bool ShowToolTips {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolTips;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolTips", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolTips = value;
            }
        }
        
        /// <summary>
        /// Follows the same lazy wrap-once and cache-on-set rules as the circular arc editor's
        /// Subject, here for CogTransform2DLinear.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027074)]
        public virtual CogTransform2DLinear Subject {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The first read wraps the control's current subject, and later reads return the
                // cached mSubject until a setter replaces it.
                if (((mSubject == null) 
                            && (this.ocx.Subject != null))) {
                    mSubject = ((CogTransform2DLinear)(CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject)));
                }
                return mSubject;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Subject", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Caching before pushing to the control means a get right after a set returns this
                // same instance; null clears both sides.
                mSubject = value;
                if ((value == null)) {
                    this.ocx.Subject = null;
                }
                else {
                    this.ocx.Subject = ((Cognex.VisionPro.Interop.CogTransform2DLinear)(CogInteropMarshal.GetInteropInterfaceForObject(mSubject)));
                }
            }
        }
        
        /// <summary>
        /// Plain pass-through to the control's ReadOnly flag, with no caching and no exception
        /// conversion.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027073)]
        public virtual bool ReadOnly {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadOnly;
            }
            set {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadOnly", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReadOnly = value;
            }
        }
        
        /// <summary>
        /// Exposes the ActiveX control's Controls object under another name, because AxHost already
        /// inherits a Controls member.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027072)]
        public virtual object CogControls {
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CogControls", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
        
        /// <summary>
        /// Static key for this class's Changed handlers; it is separate from the circular arc
        /// editor's key, though each instance keeps its own list.
        /// </summary>
        private static object EventChanged = new System.Object();
        
        /// <summary>
        /// <para>Represents the method that will handle the Changed event of an CogTransform2DLinearEdit control.</para>
        /// </summary>
        public event System.EventHandler Changed {
            // Add and remove are synchronized on the instance so concurrent subscribers do not
            // corrupt the handler list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                Events.AddHandler(EventChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                Events.RemoveHandler(EventChanged, value);
            }
        }
        
        /// <summary>
        ///<para>Refreshes the underlying ActiveX control.</para>
        /// </summary>
        public override void Refresh() {
            // Forwards only to the ActiveX control's Refresh; the base Control.Refresh is not
            // called.
            if ((ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }
        
        /// <summary>
        ///<para>ElectricIndicators</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027075)]
        public bool ElectricIndicators {
            // Get-only read of the control's ElectricIndicators, guarded by the ocx null check.
            get {
                if ((ocx == null)) {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ElectricIndicators", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
                }
                return this.ocx.ElectricIndicators;
            }
        }

        private CogTransform2DLinear mSubject;

        /// <summary>
        /// Typed interface to the created transform editor control; it is null until
        /// AttachInterfaces succeeds.
        /// </summary>
        private Cognex.VisionPro.Interop.CogTransform2DLinEdit ocx;

        /// <summary>
        /// Sink that receives the control's events; the field keeps it referenced while the
        /// connection point is connected.
        /// </summary>
        private CogTransform2DLinEditEventMulticaster eventMulticaster;

        private global::System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// <para> CogTransform2DLinearEdit constructor</para>
        /// </summary>
        public CogTransform2DLinearEdit() : 
                base("4d08f406-362b-44bb-9f4b-99b6e2a8e0fd") {
        }
        
        /// <summary>
        /// Runs after AttachInterfaces, since the cookie needs ocx to locate the control's
        /// connection point.
        /// </summary>
        protected override void CreateSink() {
            try {
                eventMulticaster = new CogTransform2DLinEditEventMulticaster(this);
                // Connects the sink for the __CogTransform2DLinEdit event interface; the returned
                // cookie is kept for DetachSink.
                cookie = new global::System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogTransform2DLinEdit));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Disconnects the event sink registered in CreateSink so the control stops calling into
        /// the multicaster.
        /// </summary>
        protected override void DetachSink() {
            try {
                cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Called by AxHost after the COM object is created; it stores the typed control interface
        /// that every property and Refresh depend on.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // If this cast does not succeed, ocx keeps its previous value, which is null on
                // first attach, so later member calls throw InvalidActiveXStateException.
                ocx = ((Cognex.VisionPro.Interop.CogTransform2DLinEdit)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        ///<summary>
        /// Raises the Changed event
        ///</summary>
        internal void RaiseOnChange(System.Object sender, System.EventArgs e) {
            // With no subscribers the handler list holds null for the key, and the call is
            // skipped.
            if ((Events[EventChanged] != null)) {
                ((System.EventHandler)(Events[EventChanged])).Invoke(sender, e);
            }
        }
    }
}
