using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Interop;
using Cognex.VisionPro.CogEditControlBase;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Forms;

namespace Cognex.VisionPro.Dimensioning {
/// <summary>
/// Tool-independent edit control.
/// </summary> 
[ToolboxBitmap(typeof(CogCustomEdit), "Bitmaps.CogCustomEdit.bmp")]
[DefaultEvent("Resize")]
[DesignTimeVisible(true)]
[ToolboxItem(true)]
// The GUID of the class ID of the hosted ocx control.
[System.Windows.Forms.AxHost.ClsidAttribute("{c480e3f1-9a63-11d6-bdd1-0050da5d0a21}")]
public class CogCustomEdit : AxHost  
{
            #region Private members

        // .NET subject. Initially, this is null if the COM subject is null.
        private ICogTool mTool;

        private Cognex.VisionPro.Interop.CogCustomEdit ocx;
        private CogCustomEditEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        #endregion Private members

        public CogCustomEdit() : base("c480e3f1-9a63-11d6-bdd1-0050da5d0a21")
        {
        }
        
        
        /// <summary>
		/// Tool being edited
		/// </summary>
        /// <remarks>
		/// </remarks>
		///<seealso cref = "ICogTool"></seealso>	
						
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027075)
        ]
        [Browsable(false)]
        public virtual ICogTool Subject
        {
            get
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The cached wrapper is built from the COM subject only on first read while mTool
                // is null; a COM-side change reaches mTool only through OnSubjectChangedByOcx, so
                // this getter never refreshes a stale non-null cache.
                if(null == mTool && null != ((_CogCustomEdit)ocx).Subject)
                    mTool = (ICogTool)CogInteropMarshal.GetObjectForInteropInterface(((_CogCustomEdit)ocx).Subject);
                return mTool;
            }
            set
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("Subject", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                if(null == mTool && null != ((_CogCustomEdit)ocx).Subject)
                    mTool = (ICogTool)CogInteropMarshal.GetObjectForInteropInterface(((_CogCustomEdit)ocx).Subject);
                // Assigning the same instance is a no-op: no events fire and the COM subject is
                // not rewritten.
                if(!ReferenceEquals(mTool, value))
                {
                    // The one args object goes to both events, so handlers see the same old and
                    // new subject before and after the switch.
                    CogSubjectChangeEventArgs test = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.cogSubjectChangeTriggerDirect, mTool, value);
                    OnSubjectChanging(test);
                    // mTool is set before the COM subject so that a read of Subject during the COM
                    // assignment returns the new tool rather than rebuilding one from the COM
                    // side.
                    mTool = value;
                    ((_CogCustomEdit)ocx).Subject = (Cognex.VisionPro.Interop.ICogTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                    OnSubjectChanged(test);
                }
            }
        }

        /// <summary>
        /// SubjectChanging event is fired whenever a new subject is assigned to the control.
        /// </summary>
        public event EventHandler SubjectChanging;
        /// <summary>
        /// SubjectChanged event is fired after a new subject is assigned to the control.
        /// </summary>
        public event EventHandler SubjectChanged;

        /// <summary>
        /// Calls all the functions assigned to the SubjectChanging event.
        /// </summary>
        protected virtual void OnSubjectChanging(EventArgs e) 
        {
            if(SubjectChanging != null)
                SubjectChanging(this, e);
        }

        /// <summary>
        /// Calls all the functions assigned to the SubjectChanged event.
        /// </summary>
        protected virtual void OnSubjectChanged(EventArgs e) 
        {
            if(SubjectChanged != null)
                SubjectChanged(this, e);
        }

        /// <summary>
        /// This function calls OnSubjectChanging and OnSubjectChanged after the ocx's Subject property
        /// changes.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            // The new subject is read from the COM control, which has already changed, so during
            // SubjectChanging mTool still holds the old wrapper while the COM side holds the new
            // one.
            CogSubjectChangeEventArgs ccea = new CogSubjectChangeEventArgs(reset ? CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.cogSubjectChangeTriggerReset : CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.cogSubjectChangeTriggerOcx, mTool, CogInteropMarshal.GetObjectForInteropInterface(((_CogCustomEdit)ocx).Subject));
            OnSubjectChanging(ccea);
            // The cache follows whatever the args carry; a null COM subject leaves mTool null, and
            // the getter then returns null.
            mTool = (ICogTool)ccea.NewSubject;
            OnSubjectChanged(ccea);
        }


        /// <summary>
		/// Boolean flag that will cause the Edit Control to create a default
		/// tool of the specified type and set it as its subject.
		/// </summary>
	
		[
        DefaultValue(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027074)
		]
        public virtual bool AutoCreateTool
        {
            get
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("AutoCreateTool", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((_CogCustomEdit)ocx).AutoCreateTool;
            }
            set
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("AutoCreateTool", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ((_CogCustomEdit)ocx).AutoCreateTool = value;
            }
        }


		/// <summary>
		/// Prog ID of the Tool that control edits if auto create is true.
		/// </summary>
	 
		[
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027073)
        ]
        public virtual string ToolProgID
        {
            get
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("ToolProgID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ((_CogCustomEdit)ocx).ToolProgID;
            }
            set
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("ToolProgID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ((_CogCustomEdit)ocx).ToolProgID = value;
            }
        }


		/// <summary>
		/// This is the object that is bound to the EditControlHost - all of the UI
		/// and interactions are controlled by this object. 
		/// </summary>
        /// <remarks>
		/// </remarks>
						
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false),
        DispId(1745027072)
        ]
        public virtual object EditFrame
        {
            get
            {
                if(null == ocx)
                {
                    throw new InvalidActiveXStateException("EditFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                
                // The Edit frame doesn't need a custom .NET wrapper, so we just grab the COM interop wrapper and return it.
                return ((_CogCustomEdit)ocx).EditFrame;
            }
        }


        private CogToolEditFrameSink mEditFrameSink;
        // AxHost's CreateSink() is called by AxHost.CreateHandle().
        protected override void CreateSink()
        {
            try
            {
                // The multicaster forwards COM events back to this control, which is how
                // OnSubjectChangedByOcx and RaiseOnResizeEvent are reached.
                eventMulticaster = new CogCustomEditEventMulticaster(this);
                // If the connection fails the control still works, but the SubjectChanged and
                // Resize events caused by the COM side will not be raised.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(__CogCustomEdit));
            }
            catch (Exception)
            {
                // It's not necessary to have an event sink
            }
        }

        // DetachSink() is called by AxHost.DestroyHandle().
        protected override void DetachSink()
        {
            try
            {
                // A sink that was never created is skipped, so the cookie is still
                // disconnected below.
                if (mEditFrameSink != null)
                    mEditFrameSink.Dispose();
                mEditFrameSink = null;
                cookie.Disconnect();
            }
            catch (Exception)
            {
                // Even if it fails, we can gaurantee that the
                // EditFrame member is 'reachable' only from the
                // ocx member, which AxHost just disposed. So let it
                // get cleaned up in the GC.
            }
        }

        // AttachInterfaces() is called by AxHost.CreateHandle(), as above.
        protected override void AttachInterfaces()
        {
            try
            {
                // AxHost calls this after the ActiveX control exists; every property here throws
                // InvalidActiveXStateException while ocx is still null.
                ocx = (Cognex.VisionPro.Interop.CogCustomEdit)GetOcx();
                if(ocx != null)
                {
                    // Tell the edit frame that it was created by .NET.
                    ((_CogCustomEdit)ocx).EditFrame.GetType().InvokeMember("CreatedByDotNet", 
                                                                    System.Reflection.BindingFlags.Instance | 
                                                                    System.Reflection.BindingFlags.Public |
                                                                    System.Reflection.BindingFlags.SetProperty,
                                                                    null,
                                                                    ((_CogCustomEdit)ocx).EditFrame,
                                                                    new object[] {true});
                    
                    // The sink is created only after CreatedByDotNet is set, and only when ocx is
                    // non-null; any failure above leaves mEditFrameSink null, which DetachSink
                    // relies on its catch to tolerate.
                    mEditFrameSink = new CogToolEditFrameSink(
                        ((_CogCustomEdit)ocx).EditFrame,
                        this);
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Collection of controls on this control.
		/// </summary>
	 
		[
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DispId(1745027163)
		]
		public virtual object CogControls
		{
			get
			{
				if(null == ocx)
				{
					// The name reported in the exception differs from the property name
					// CogControls.
					throw new InvalidActiveXStateException("CtlControls", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// This returns the COM control's own collection, not the Windows Forms Controls of
				// this AxHost.
				return ((_CogCustomEdit)ocx).Controls;
			}
		}
        /// <summary>
        /// This event is generated when the window is resized.
        /// </summary>
        public new event EventHandler Resize;



        /// <summary>
        /// Sent by the parent window to cause the entire control to redraw itself.
        /// </summary>
        public override void Refresh()
        {
            // Unlike Control.Refresh, this throws when the ActiveX control is not yet created
            // instead of doing nothing.
            if(null == ocx)
            {
                throw new InvalidActiveXStateException("Refresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ((_CogCustomEdit)ocx).Refresh();
        }
		
		/// <summary>
		/// Used to pass OnResizeEvent from mulicaster to subscribing code.
		/// </summary>
		internal void RaiseOnResizeEvent(Object sender, EventArgs e) 
		{
			// Copying the delegate first keeps a handler removed on another thread between the
			// check and the call from causing a null reference.
			EventHandler tmpOnResizeEventHandler = Resize;
			if (tmpOnResizeEventHandler != null)
				tmpOnResizeEventHandler(sender, e);
        }
    }
}
