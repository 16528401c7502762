/*
 * Wraps a VisionPro interop container of static graphics, forwarding each call to the wrapped
 * component the same way the interactive container does. Each call checks the disposed flag,
 * converts arguments and results through CogInteropMarshal, and replaces exceptions with what
 * GetExceptionForInteropException returns. Graphics enter only as whole collections under a group
 * name, and every other member acts on groups or on the whole container. There is no indexer,
 * count or per-item search.
 */
namespace Cognex.VisionPro.Display
{
  using CogInteropMarshal = Cognex.VisionPro.Implementation.CogInteropMarshal;
  using System.Runtime.InteropServices;
  
  
  public class CogStaticGraphicsContainer : ICustomAdapter, System.IDisposable
  {
    /// <summary>
    /// The runtime callable wrapper that every member forwards to; Dispose releases it.
    /// </summary>
    Cognex.VisionPro.Interop.CogStaticGraphicsContainerClass rcw_;
    /// <summary>
    /// Set once by Dispose and never cleared.
    /// </summary>
    bool disposed_;
    
    /// <summary>
    /// Because the constructor is internal, only code in this assembly creates these adapters, and
    /// each one takes over releasing the given wrapper in Dispose.
    /// </summary>
    internal CogStaticGraphicsContainer(Cognex.VisionPro.Interop.CogStaticGraphicsContainerClass rcw)
    {
      this.rcw_ = rcw;
    }
    
    public virtual CogStringCollection ZOrderGroups
    {
      get
      {
        if (disposed_)
          throw new System.ObjectDisposedException("");
        try
        {
          // The group-name list arrives as an interop object and is converted to a managed
          // CogStringCollection adapter.
          return ((CogStringCollection)(CogInteropMarshal.GetObjectForInteropInterface(rcw_.ZOrderGroups)));
        }
        catch (System.Exception e)
        {
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    public virtual void AddList(CogGraphicCollection graphics, string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        // The managed collection is unwrapped to its interop interface before the call; groupName
        // passes through unchanged.
        rcw_.AddList(((Cognex.VisionPro.Interop.CogGraphicCollection)(CogInteropMarshal.GetInteropInterfaceForObject(graphics))), groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void MoveToFront(string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.MoveToFront(groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void MoveToBack(string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.MoveToBack(groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void MoveForward(string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.MoveForward(groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void MoveBackward(string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.MoveBackward(groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void Clear()
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.Clear();
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    /// <summary>
    /// Removal here is by group name only; this class has no index overload.
    /// </summary>
    public virtual void Remove(string groupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.Remove(groupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    object ICustomAdapter.GetUnderlyingObject()
    {
      // Returns the wrapped component without checking the disposed flag.
      return rcw_;
    }
    
    public virtual void Dispose()
    {
      if (!(disposed_))
      {
        // ReleaseComObject returns the remaining reference count, so the loop ends only when every
        // reference held through this wrapper has been dropped.
        while ((Marshal.ReleaseComObject(rcw_) > 0))
        {
        }
        // The flag is set after the release, so repeated Dispose calls do nothing.
        disposed_ = true;
      }
    }
  }
}
