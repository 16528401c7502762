/*
 * Hosts a COM edit control for a CogAffineTransformTool inside Windows Forms through AxHost, and
 * exposes its subject tool, edit frame, auto-create flag and control collection as managed
 * members. AttachInterfaces gets the control's interop interface and wraps its edit frame in a
 * sink. CreateSink links an event multicaster to the control's connection point, and DetachSink
 * releases both. The Subject property caches a managed tool in mTool next to the control's own
 * subject, and raises SubjectChanging and SubjectChanged around each change. Each property and
 * Refresh throw InvalidActiveXStateException while ocx is null.
 */
namespace Cognex.VisionPro.ImageProcessing
{
  using System;
  using System.Drawing;
  using System.Reflection;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;
  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;
  using CogSubjectChangeEventArgs = Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs;

  [ System.Windows.Forms.AxHost.ClsidAttribute("{e67cb20c-5db6-448a-a90c-6aa966963005}") ]
  [ System.ComponentModel.DefaultEvent("Resize") ]
  [ System.ComponentModel.ToolboxItem(true), System.ComponentModel.DesignTimeVisible(true), System.Drawing.ToolboxBitmap(typeof(CogAffineTransformEdit)) ]
  [ System.Obsolete("This class is obsolete.  Please use CogAffineTransformEditV2 instead.") ]
  public class CogAffineTransformEdit : AxHost
  {
      #region generated code

      public CogAffineTransformEdit() 
        : base("e67cb20c-5db6-448a-a90c-6aa966963005") 
      {
      }

      #endregion

      #region "Subject" property

      #region implementation

      private CogAffineTransformTool mTool;
      private CogToolEditFrameSink mEditFrameSink;

      #endregion

      #region members

      /// <summary>
      /// Both events are declared as EventHandler, but each raise in this class passes a
      /// CogSubjectChangeEventArgs, so handlers can cast e to read the trigger and the old and new
      /// subjects.
      /// </summary>
      public event EventHandler SubjectChanging;
      public event EventHandler SubjectChanged;

      protected virtual void OnSubjectChanging( EventArgs e )
      {
        if (SubjectChanging != null)
          SubjectChanging( this, e );
      }

      protected virtual void OnSubjectChanged( EventArgs e )
      {
        if (SubjectChanged != null)
          SubjectChanged( this, e );
      }

      /// <summary>
      /// Moves the cache to the control's current subject. The trigger comes from reset: true gives
      /// ResetSubject and false gives OcxPropertyNotification. The old subject is mTool and the new
      /// one is ocx.Subject as a managed object. mTool is taken from e.NewSubject after the
      /// Changing handlers run, and a subject of another type makes that cast throw.
      /// </summary>
      protected virtual void OnSubjectChangedByOcx( bool reset )
      {
        CogSubjectChangeEventArgs e =
          new CogSubjectChangeEventArgs(
              reset ? CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ResetSubject :
              CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OcxPropertyNotification,
              mTool,
              CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject ) );
        OnSubjectChanging( e );
        mTool = (CogAffineTransformTool) e.NewSubject;
        OnSubjectChanged( e );
      }
      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027074 ) ]
      public virtual CogAffineTransformTool Subject
      {
        get
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertyGet );
          // A wrapper is built only while mTool is null and the control holds a subject. After
          // that the cached tool is returned without reading ocx.Subject again.
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogAffineTransformTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          return mTool;
        }
        set
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertySet );
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogAffineTransformTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          // Assigning the instance already held does nothing: no events fire and the control is
          // not called. The cache refresh just above makes this check compare against the
          // control's real subject.
          if (!ReferenceEquals(mTool, value))
          {
            CogSubjectChangeEventArgs e =
              new CogSubjectChangeEventArgs(
                  CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.PropertySet, mTool , value);
                // Changing fires while mTool still holds the old tool, so handlers that read
                // Subject see the previous value. Changed fires once both mTool and ocx.Subject
                // hold the new one.
                OnSubjectChanging( e );
            mTool = value;
            ocx.Subject = (Cognex.VisionPro.Interop.CogAffineTransformTool) CogInteropMarshal.GetInteropInterfaceForObject(mTool);
            OnSubjectChanged( e );
          }
        }
      }

      #endregion

      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027075 ) ]
      public virtual object EditFrame
      {
        get
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "EditFrame", 
                                                    ActiveXInvokeKind.PropertyGet );
          return ocx.EditFrame;
        }
      }

      #endregion

      #region generated code

      [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027073 ) ]
      [ System.ComponentModel.DefaultValue( true ) ]
      public virtual bool AutoCreateTool
      {
        get
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "AutoCreateTool", 
                                                    ActiveXInvokeKind.PropertyGet );
          return ocx.AutoCreateTool;
        }
        set
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "AutoCreateTool", 
                                                    ActiveXInvokeKind.PropertySet );
          ocx.AutoCreateTool = value;
        }
      }

      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027072 ) ]
      public virtual object CogControls
      {
        get
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "CtlControls", 
                                                    ActiveXInvokeKind.PropertyGet );
          return ocx.Controls;
        }
      }

      #endregion

      #region generated code

      public override void Refresh() 
      {
        if ( ocx == null )
          throw new InvalidActiveXStateException( "CtlRefresh", 
                                                  ActiveXInvokeKind.MethodInvoke );
        ocx.Refresh();
      }

      #endregion

      #region generated code

      /// <summary>
      /// Declared on this class, so handlers added through this type attach here rather than to the
      /// inherited Control.Resize. It fires only through RaiseOnResizeEvent.
      /// </summary>
      public event EventHandler Resize;  // event

      #endregion

      #region generated code

      internal void RaiseOnResizeEvent(object sender, EventArgs e)
      {
          if (Resize != null)
              Resize(sender, e);
      }

      #endregion

      #region implementation

      private Cognex.VisionPro.Interop.CogAffineXformEdit ocx;
      AxHost.ConnectionPointCookie cookie;
      private CogAffineXformEditEventMulticaster eventMulticaster;

      #endregion

      #region implementation

      /// <summary>
      /// Uses the ocx set by AttachInterfaces. If the connection fails, for example because the
      /// control does not offer that event interface, the exception is caught and cookie stays
      /// unset.
      /// </summary>
      protected override void CreateSink() 
      {
        try 
        {
          eventMulticaster = new CogAffineXformEditEventMulticaster( this );
          cookie = new AxHost.ConnectionPointCookie( ocx, 
                                                     eventMulticaster, 
                                                     typeof( Cognex.VisionPro.Interop.__CogAffineXformEdit ) );
        }
        catch ( Exception ) 
        {
        }
      }

      #endregion
      
      #region implementation
      
      /// <summary>
      /// Releases the edit frame sink before the event link. When CreateSink failed, cookie is
      /// null, so Disconnect throws; the catch absorbs it after the sink is already gone.
      /// </summary>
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
        catch ( Exception ) 
        {
        }
      }

      #endregion

      #region implementation

      /// <summary>
      /// Casts the created control to its interop interface, sets the edit frame's public
      /// CreatedByDotNet property to true by name through reflection, then wraps the frame in a
      /// sink. A frame without that property makes InvokeMember throw. The catch then leaves
      /// mEditFrameSink null, so DetachSink skips it.
      /// </summary>
      protected override void AttachInterfaces() 
      {
        try 
        {
          ocx = (Cognex.VisionPro.Interop.CogAffineXformEdit) this.GetOcx();

            if (null != ocx)
            {
                ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public, null, ocx.EditFrame, new object[] { true });

                mEditFrameSink =
              new CogToolEditFrameSink(ocx.EditFrame, this);
            }
        }
        catch ( Exception ) 
        {
        }
      }

      #endregion
      
  }
}
