/*
 * Hosts the ActiveX edit control for a CogFixtureTool in Windows Forms and exposes the control's
 * edit frame, AutoCreateTool flag and subject as managed properties. AttachInterfaces keeps the
 * ActiveX object in ocx, sets CreatedByDotNet on the edit frame and creates a frame sink.
 * CreateSink then hooks an event multicaster to the control's event interface, and DetachSink
 * releases the sink and disconnects. While ocx is null, every property and Refresh throws
 * InvalidActiveXStateException. The managed tool is cached in mTool, wrapped lazily from the
 * control's Subject, and a replacement is announced by SubjectChanging before it and
 * SubjectChanged after it.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
	[ToolboxBitmap(typeof(CogFixtureEdit))]
	[ToolboxItem(true)]    
	[DefaultEvent("Resize")]
	[DesignTimeVisible(true)]
    [Obsolete("This class is obsolete.  Please use CogFixtureEditV2 instead.")]
	[AxHost.ClsidAttribute("{73f26eec-e84e-4271-8357-afbee4319098}")]	
	public class CogFixtureEdit : AxHost 
	{
		#region Public Constructors

		/// <summary>
		/// AxHost creates the COM class named by this GUID, the same one given in ClsidAttribute.
		/// </summary>
		public CogFixtureEdit() : base("73f26eec-e84e-4271-8357-afbee4319098")
		{
		}

		#endregion Public Constructors 

		#region Public Properties 

		/// <summary>
		/// Only forwards to the attached control and hands back the frame as a plain object.
		/// </summary>
		[DispId(1745027074)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object EditFrame
		{
			get
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
				}

                return ocx.EditFrame;
			}
		}

		/// <summary>
		/// The designer default of true does not initialise anything; reads and writes go straight
		/// to the ActiveX control and fail until it is attached.
		/// </summary>
		[DispId(1745027073)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoCreateTool
		{
			get
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
				}

                return ocx.AutoCreateTool;
			}
			set
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
				}

                ocx.AutoCreateTool = value;
			}
        }

        [DispId(1745027072)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Cognex.VisionPro.CalibFix.CogFixtureTool Subject
        {
            // With an empty cache the getter wraps whatever the control currently holds, so a tool
            // created by the control itself is returned; with no tool on either side the result is
            // null.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogFixtureTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                return mTool;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Filling the cache first means the reference check below sees the control's real
                // tool, so assigning that same tool raises nothing.
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogFixtureTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                // Only a different instance, by reference, triggers the change sequence.
                if (!(ReferenceEquals(mTool, value)))
                {
                    // Order matters: SubjectChanging sees the old tool still in mTool, then the
                    // cache and the control take the new tool, then SubjectChanged fires with the
                    // same CodeChanged args.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CodeChanged, mTool, value);
                    OnSubjectChanging(e);
                    mTool = value;
                    ocx.Subject = (Interop.CogFixtureTool)(CogInteropMarshal.GetInteropInterfaceForObject(mTool));
                    OnSubjectChanged(e);
                }
            }
        }
        #endregion Public Properties 

        #region Public Events 

        /// <summary>
        /// Synchronized accessors lock on this instance while combining delegates; invoking reads
        /// the field without the lock.
        /// </summary>
        public event EventHandler SubjectChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSubjectChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSubjectChanging -= value;
            }
        }
        public event EventHandler SubjectChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSubjectChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSubjectChanged -= value;
            }
        }

        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if (mSubjectChanging !=null)
            {
                mSubjectChanging(this, e);
            }
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (mSubjectChanged != null)
            {
                mSubjectChanged(this, e);
            }
        }

        /// <summary>
        /// Builds args from the cached tool and the tool now in ocx.Subject, using ValueChanged
        /// when reset is true and OperatorChanged otherwise, and updates mTool from e.NewSubject
        /// between the two events.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset?CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ValueChanged:
                CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OperatorChanged, mTool, CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(e);
            mTool = (Cognex.VisionPro.CalibFix.CogFixtureTool)e.NewSubject;
            OnSubjectChanged(e);
        }
        #endregion Public Events 

		#region Public Methods 

        /// <summary>
        /// Gives the ActiveX control's Controls collection, which is distinct from the host's
        /// Windows Forms Controls.
        /// </summary>
        [DispId(1745027084)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
		/// Keeps its own handler list in mResize, apart from the base Control.Resize; only
		/// RaiseOnResizeEvent invokes it.
		/// </summary>
		public event EventHandler Resize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mResize -= value;
			}
		}
        /// <summary>
        /// Refreshes the ActiveX control rather than calling the base Control.Refresh; throws when
        /// ocx is null.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

		#endregion Public Methods

		#region Internal Methods 

		/// <summary>
		/// Needs ocx from AttachInterfaces to open the connection point for __CogFixtureEdit; a
		/// failure is swallowed and leaves cookie null with no events from the control.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new CogFixtureEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogFixtureEdit));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The frame sink, if one was created, is disposed before the cookie is disconnected; if
		/// Dispose throws, the disconnect is skipped because both sit in one try block.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				if (mEditFrameSink != null)
					mEditFrameSink.Dispose();
				// The field is cleared so a later detach does not dispose the same sink again.
				mEditFrameSink = null;
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Exceptions are swallowed here, so a failed cast leaves ocx null and members keep
		/// throwing, while a failure after the cast leaves ocx set but mEditFrameSink null.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (Interop.CogFixtureEdit)GetOcx();
				if (ocx != null)
				{
                        // The property is set through reflection because EditFrame is exposed only
                        // as object, so no typed member is available.
                        Type t = ocx.EditFrame.GetType();
                        t.InvokeMember(
                            "CreatedByDotNet",
                            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, 
                            null,
                            ocx.EditFrame,
                            new object[] { true });
                    // Created after CreatedByDotNet is set, and disposed by DetachSink.
                    mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion Internal Methods

        /// <summary>
        /// Forwards the given sender and args unchanged to the Resize handlers.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (mResize!=null)
            {
                mResize(sender, e);
            }
        }

        #region Private Members

        /// <summary>
        /// Cached managed tool, null until Subject is first read or set.
        /// </summary>
        private CogFixtureTool mTool; 
        Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
		/// <summary>
		/// Stays null until AttachInterfaces gets a control back; all public members test it.
		/// </summary>
		Interop.CogFixtureEdit ocx = null;

		CogFixtureEditEventMulticaster eventMulticaster;
		AxHost.ConnectionPointCookie cookie;

		private EventHandler mSubjectChanging;
		private EventHandler mSubjectChanged;
		private EventHandler mResize;
        #endregion  
	};
}
