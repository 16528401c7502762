/*
 * Makes a COM edit control for a CogSobelEdgeTool usable as a Windows Forms control through
 * AxHost, forwarding its subject, edit frame, auto-create flag, controls and Refresh to managed
 * callers. AxHost's hooks set it up and tear it down: AttachInterfaces takes the interop interface
 * and creates an edit frame sink, CreateSink ties an event multicaster to the control, and
 * DetachSink releases them. Subject holds a managed tool in mTool that mirrors the control's
 * subject, and raises SubjectChanging then SubjectChanged around each change. Each property and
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

  /// <summary>
  /// The Obsolete attribute turns each use into a compiler warning naming CogSobelEdgeEditV2. The
  /// Clsid attribute and the constructor argument select the COM class that AxHost creates.
  /// </summary>
  [ System.Windows.Forms.AxHost.ClsidAttribute("{72fb6d39-641b-4517-8322-3eee37ee080a}") ]
  [ System.ComponentModel.DefaultEvent("Resize") ]
  [ System.ComponentModel.ToolboxItem(true), System.ComponentModel.DesignTimeVisible(true), System.Drawing.ToolboxBitmap(typeof(CogSobelEdgeEdit)) ]
  [ System.Obsolete("This class is obsolete.  Please use CogSobelEdgeEditV2 instead.") ]
  public class CogSobelEdgeEdit : AxHost
  {
      #region generated code
      public CogSobelEdgeEdit() 
        : base("72fb6d39-641b-4517-8322-3eee37ee080a") 
      {
      }

      #endregion

      #region "Subject" property

      #region implementation

      private CogSobelEdgeTool mTool;
      /// <summary>
      /// Built in AttachInterfaces from the edit frame and this host, and disposed and cleared in
      /// DetachSink. It stays null when attachment failed.
      /// </summary>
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
      /// Resynchronizes mTool with ocx.Subject. reset chooses the trigger: ResetSubject when true,
      /// OcxPropertyNotification when false. SubjectChanging sees the old cache, mTool then takes
      /// e.NewSubject, and SubjectChanged follows. A new subject of the wrong type throws at the
      /// cast.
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
        mTool = (CogSobelEdgeTool) e.NewSubject;
        OnSubjectChanged( e );
      }
      #endregion

      #region generated code

      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027073 ) ]
      public virtual CogSobelEdgeTool Subject
      {
        get
        {
          // Guard shared by each property and Refresh. Before AttachInterfaces sets ocx, or after
          // it failed, access throws with the member name and access kind.
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertyGet );
          // Only the first read with a subject present creates the wrapper. Later reads return
          // mTool as it is.
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogSobelEdgeTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          return mTool;
        }
        set
        {
          if ( ocx == null )
            throw new InvalidActiveXStateException( "Subject", 
                                                    ActiveXInvokeKind.PropertySet );
          if ( mTool == null && ocx.Subject != null )
            mTool = (CogSobelEdgeTool) CogInteropMarshal.GetObjectForInteropInterface( ocx.Subject );
          // No events and no control update happen when value is the same instance as the
          // refreshed cache.
          if (!ReferenceEquals(mTool, value))
          {
            CogSubjectChangeEventArgs e =
              new CogSubjectChangeEventArgs(
              CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.PropertySet, mTool , value);
            // Raised before the cache changes, so Subject still returns the old tool inside
            // SubjectChanging handlers.
            OnSubjectChanging( e );
            mTool = value;
            ocx.Subject = (Cognex.VisionPro.Interop.CogSobelEdgeTool) CogInteropMarshal.GetInteropInterfaceForObject(mTool);
            OnSubjectChanged( e );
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

      /// <summary>
      /// Returns the control's own Controls collection as an object. It is separate from the
      /// Controls collection this host inherits from Control.
      /// </summary>
      [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
      [ DispId( 1745027079 ) ]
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
      /// Hides the inherited Control.Resize for callers using this type, and is raised only by
      /// RaiseOnResizeEvent.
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

      private Cognex.VisionPro.Interop.CogSobelEdgeEdit ocx;
      AxHost.ConnectionPointCookie cookie;
      private CogSobelEdgeEditEventMulticaster eventMulticaster;

      #endregion

      #region implementation

      /// <summary>
      /// Needs ocx from AttachInterfaces. Any connection failure is caught, leaving cookie null and
      /// the multicaster unlinked.
      /// </summary>
      protected override void CreateSink() 
      {
        try 
        {
          eventMulticaster = new CogSobelEdgeEditEventMulticaster( this );
          cookie = new AxHost.ConnectionPointCookie( ocx, 
                                                     eventMulticaster, 
                                                     typeof( Cognex.VisionPro.Interop.__CogSobelEdgeEdit ) );
        }
        catch ( Exception ) 
        {
        }
      }

      #endregion
      
      #region implementation

      /// <summary>
      /// Disposes the frame sink before disconnecting. If cookie was never created, Disconnect
      /// throws and the catch takes it, with the sink already released.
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
      /// Casts the control to its interop interface, sets CreatedByDotNet to true on the edit frame
      /// by name through reflection, then wraps the frame in a sink. A throw at any step is caught
      /// and leaves mEditFrameSink null.
      /// </summary>
      protected override void AttachInterfaces() 
      {
        try 
        {
          ocx = (Cognex.VisionPro.Interop.CogSobelEdgeEdit) this.GetOcx();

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
