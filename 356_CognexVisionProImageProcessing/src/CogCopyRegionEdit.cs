/*
 * Wraps a COM edit control for a CogCopyRegionTool as a Windows Forms AxHost control, so its
 * subject tool, edit frame, auto-create flag and control collection can be used from managed code.
 * AttachInterfaces fetches the interop interface and builds an edit frame sink, CreateSink
 * connects an event multicaster to the control, and DetachSink disposes the sink and disconnects
 * the events. Subject keeps a managed tool cached in mTool, synchronized with the control's
 * subject, and brackets each change with SubjectChanging and SubjectChanged. While ocx is null,
 * each property and Refresh throw InvalidActiveXStateException.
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

  [ System.Windows.Forms.AxHost.ClsidAttribute("{0e986954-778c-4ef1-ade5-7347fb0251f1}") ]
  [ System.ComponentModel.DefaultEvent("Resize") ]
  [ System.ComponentModel.ToolboxItem(true), System.ComponentModel.DesignTimeVisible(true), System.Drawing.ToolboxBitmap(typeof(CogCopyRegionEdit)) ]
  [ System.Obsolete("This class is obsolete.  Please use CogCopyRegionEditV2 instead.") ]
  public class CogCopyRegionEdit : AxHost
  {
      #region generated code

      /// <summary>
      /// Passes only the class identifier to AxHost. ocx stays null until AttachInterfaces has run.
      /// </summary>
      public CogCopyRegionEdit() 
        : base("0e986954-778c-4ef1-ade5-7347fb0251f1") 
      {
      }

      #endregion

      #region "Subject" property

      #region implementation

      /// <summary>
      /// Managed subject cache. Subject fills it lazily, its setter replaces it, and
      /// OnSubjectChangedByOcx moves it to the control's current subject. It can lag behind
      /// ocx.Subject until one of these runs.
      /// </summary>
      private CogCopyRegionTool mTool;
      private CogToolEditFrameSink mEditFrameSink;

      #endregion

      #region members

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
      /// Builds change arguments from the cached tool and the control's current subject, with the
      /// trigger set to ResetSubject when reset is true and OcxPropertyNotification otherwise. The
      /// cache is assigned from e.NewSubject between the two events, and the cast throws if that
      /// object is not a CogCopyRegionTool.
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
        mTool = (CogCopyRegionTool) e.NewSubject;
        OnSubjectChanged( e );
      }
      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027073 ) ]
      public virtual CogCopyRegionTool Subject
      {
        get
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertyGet );
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogCopyRegionTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          return mTool;
        }
        set
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertySet );
          // Refreshes the cache before comparing, so the reference check below sees the control's
          // actual subject instead of a still-empty mTool.
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogCopyRegionTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          // Reassigning the current instance is a no-op and raises no events. Any other value,
          // null included, runs the full change sequence.
          if (!ReferenceEquals(mTool, value))
          {
            CogSubjectChangeEventArgs e =
              new CogSubjectChangeEventArgs(
              CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.PropertySet, mTool , value);
            OnSubjectChanging(e);
            mTool = value;
            // Hands the control the interop interface for the new tool, keeping ocx.Subject in
            // step with mTool before SubjectChanged fires.
            ocx.Subject = (Cognex.VisionPro.Interop.CogCopyRegionTool) CogInteropMarshal.GetInteropInterfaceForObject(mTool);
            OnSubjectChanged(e);
          }
        }
      }

      #endregion

      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027074 ) ]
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

      /// <summary>
      /// Reads and writes go straight to the control, with no cached copy kept on this side.
      /// </summary>
      [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027072 ) ]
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
      [ DispId( 1745027081 ) ]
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

      /// <summary>
      /// Forwards to the control's own Refresh in place of the base Control.Refresh, and throws
      /// like the properties when ocx is null.
      /// </summary>
      public override void Refresh() 
      {
        if ( ocx == null )
          throw new InvalidActiveXStateException( "CtlRefresh", 
                                                  ActiveXInvokeKind.MethodInvoke );
        ocx.Refresh();
      }

      #endregion

      #region generated code

      public event EventHandler Resize;  // event

      #endregion

      #region generated code

      /// <summary>
      /// Passes the caller's sender on as given rather than substituting this host.
      /// </summary>
      internal void RaiseOnResizeEvent(object sender, EventArgs e)
	  {
          if (Resize != null)
              Resize(sender, e);
      }

      #endregion

      #region implementation

      private Cognex.VisionPro.Interop.CogCopyRegionEdit ocx;
      AxHost.ConnectionPointCookie cookie;
      private CogCopyRegionEditEventMulticaster eventMulticaster;

      #endregion

      #region implementation

      /// <summary>
      /// Depends on ocx having been set by AttachInterfaces. A failed connection is caught, which
      /// leaves cookie unset and no events linked to the multicaster.
      /// </summary>
      protected override void CreateSink() 
      {
        try 
        {
          eventMulticaster = new CogCopyRegionEditEventMulticaster( this );
          cookie = new AxHost.ConnectionPointCookie( ocx, 
                                                     eventMulticaster, 
                                                     typeof( Cognex.VisionPro.Interop.__CogCopyRegionEdit ) );
        }
        catch ( Exception ) 
        {
        }
      }

      #endregion
      
      #region implementation

      /// <summary>
      /// Frees the edit frame sink first and then disconnects the events. A null cookie left by a
      /// failed CreateSink makes Disconnect throw, and the catch absorbs that after the sink is
      /// already cleared.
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
      /// Gets the interop interface, sets the edit frame's public CreatedByDotNet property to true
      /// through late-bound reflection, then creates the frame sink. If either step throws, the
      /// catch leaves mEditFrameSink null. A failed cast also leaves ocx null.
      /// </summary>
      protected override void AttachInterfaces() 
      {
        try 
        {
          ocx = (Cognex.VisionPro.Interop.CogCopyRegionEdit) this.GetOcx();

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
