/*
 * Wraps a VisionPro interop container of interactive graphics in a managed adapter that forwards
 * each call to the wrapped component. Every public member except Dispose and the adapter accessor
 * first checks the disposed flag. It then converts managed arguments to interop interfaces and
 * interop results back to managed objects through CogInteropMarshal. Any exception raised inside a
 * call is passed to CogInteropMarshal.GetExceptionForInteropException, and whatever that returns
 * is thrown instead. Graphics are added under group names; z-order moves and one Remove overload
 * act on whole groups, while the indexer, FindItem and the other Remove overload work by position.
 */
namespace Cognex.VisionPro.Display
{
  using CogInteropMarshal = Cognex.VisionPro.Implementation.CogInteropMarshal;
  using System.Runtime.InteropServices;
  
  
  public class CogInteractiveGraphicsContainer : ICustomAdapter, System.IDisposable
  {
    /// <summary>
    /// The runtime callable wrapper that every member forwards to; this adapter releases it in
    /// Dispose.
    /// </summary>
    Cognex.VisionPro.Interop.CogInteractiveGraphicsContainerClass rcw_;
    /// <summary>
    /// Set once by Dispose and never cleared, so a disposed adapter stays unusable.
    /// </summary>
    bool disposed_;
    
    /// <summary>
    /// Because the constructor is internal, only code in this assembly wraps a component, and the
    /// adapter then takes over releasing that wrapper.
    /// </summary>
    internal CogInteractiveGraphicsContainer(Cognex.VisionPro.Interop.CogInteractiveGraphicsContainerClass rcw)
    {
      this.rcw_ = rcw;
    }
    
    public virtual int Count
    {
      get
      {
        if (disposed_)
          throw new System.ObjectDisposedException("");
        try
        {
          return rcw_.Count;
        }
        catch (System.Exception e)
        {
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    public virtual ICogGraphicInteractive this[int index]
    {
      get
      {
        if (disposed_)
          throw new System.ObjectDisposedException("");
        try
        {
          // The index is passed unchanged, so its range and base are the component's; the returned
          // interop interface is turned into its managed adapter before the cast.
          return ((ICogGraphicInteractive)(CogInteropMarshal.GetObjectForInteropInterface(rcw_[index])));
        }
        catch (System.Exception e)
        {
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    public virtual CogStringCollection ZOrderGroups
    {
      get
      {
        if (disposed_)
          throw new System.ObjectDisposedException("");
        try
        {
          // The group-name list arrives as an interop object and is converted to its managed
          // CogStringCollection adapter.
          return ((CogStringCollection)(CogInteropMarshal.GetObjectForInteropInterface(rcw_.ZOrderGroups)));
        }
        catch (System.Exception e)
        {
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    public virtual void AddList(CogGraphicInteractiveCollection graphics, string groupName, bool checkForDuplicates)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        // The managed collection is unwrapped to its interop interface so the component receives
        // its own object; groupName and checkForDuplicates pass through unchanged.
        rcw_.AddList(((Cognex.VisionPro.Interop.CogGraphicInteractiveCollection)(CogInteropMarshal.GetInteropInterfaceForObject(graphics))), groupName, checkForDuplicates);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void Add(ICogGraphicInteractive graphic, string groupName, bool checkForDuplicates)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        // The graphic is unwrapped to its interop interface before the call, just as AddList
        // unwraps its collection.
        rcw_.Add(((Cognex.VisionPro.Interop.ICogGraphicInteractive)(CogInteropMarshal.GetInteropInterfaceForObject(graphic))), groupName, checkForDuplicates);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        // Wraps the component's enumerator, so items it yields are converted to managed adapters
        // the way the indexer's items are.
        return WrapEnumerator(rcw_.GetEnumerator());
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    /// <summary>
    /// Because this is an iterator method, its body runs lazily, one item per caller MoveNext,
    /// after GetEnumerator has already returned. Each element is therefore converted only when it
    /// is reached.
    /// </summary>
    private System.Collections.IEnumerator WrapEnumerator(System.Collections.IEnumerator inner)
    {
      while (inner.MoveNext())
      {
        yield return CogInteropMarshal.GetObjectForInteropInterface(inner.Current);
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
    /// Removes by group name; the int overload below removes a single position instead.
    /// </summary>
    public virtual void Remove(string GroupName)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.Remove(GroupName);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    public virtual void Remove(int Index)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        rcw_.Remove(Index);
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    /// <summary>Removes the graphic given (the first found from the front); a graphic not held is ignored.</summary>
    public virtual void RemoveItem(ICogGraphicInteractive graphic)
    {
      // FindItem performs the disposed check, so a disposed adapter still throws
      // ObjectDisposedException here; a negative result is taken to mean the graphic was not
      // found.
      int index = FindItem(graphic, CogDisplayZOrderConstants.Front);
      if (index >= 0)
        Remove(index);
    }

    public virtual int FindItem(object objectOrGroupName, CogDisplayZOrderConstants searchOrigin)
    {
      if (disposed_)
        throw new System.ObjectDisposedException("");
      try
      {
        int result;
        // This is an exact type test, and since string is sealed it matches any string. A string
        // is passed as-is so the component treats it as a group name; anything else is unwrapped
        // to its interop interface. A null argument makes GetType throw inside the try, so that
        // exception goes through the same translation.
        if (objectOrGroupName.GetType().Equals(typeof(string)))
        {
          // The enum is cast by its numeric value, so the managed and interop
          // CogDisplayZOrderConstants must keep matching values.
          result = rcw_.FindItem(objectOrGroupName, (Cognex.VisionPro.Interop.CogDisplayZOrderConstants)searchOrigin);
        }
        else
        {
          result = rcw_.FindItem(CogInteropMarshal.GetInteropInterfaceForObject(objectOrGroupName), (Cognex.VisionPro.Interop.CogDisplayZOrderConstants)searchOrigin);
        }
        return result;
      }
      catch (System.Exception e)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(e);
      }
    }
    
    /// <summary>
    /// This explicit interface implementation hands out the wrapped component without checking the
    /// disposed flag.
    /// </summary>
    object ICustomAdapter.GetUnderlyingObject()
    {
      return rcw_;
    }
    
    public virtual void Dispose()
    {
      if (!(disposed_))
      {
        // ReleaseComObject returns the wrapper's remaining reference count, so looping until it
        // reaches zero drops every reference at once; any other managed code sharing this wrapper
        // loses it too.
        while ((Marshal.ReleaseComObject(rcw_) > 0))
        {
        }
        // The flag is set after the release, so a second Dispose call does nothing.
        disposed_ = true;
      }
    }
  }
}
