namespace Cognex.VisionPro.GenTL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <include file='CognexGenTL.merged.xml' path='//interface[@name="ICogFrameGrabbers"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexGenTL.merged.xml' path='//interface[@name=\"ICogFrameGrabbers\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Class which holds a collection of Cognex GenTL frame grabbers.")]
    public partial class CogFrameGrabberGenTLs: CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabberModule, ICollection
    {
       [CogDocNoneAttribute] 
       protected static ccComFactory __factory;
       [CogDocNoneAttribute] [NonSerialized] 
       protected unsafe global::ICogFrameGrabberGenTLs_Disp* __com;
       [CogDocNoneAttribute] 
       protected bool __disposed = false;
        [CogDocNoneAttribute] 
        protected static ICogComanagedCreator Creator;
        /// <summary>
        /// Every call into the native collection goes through here. It throws once disposed, and
        /// otherwise creates the native object on first call, so it never returns null.
        /// </summary>
        [CogDocNoneAttribute] 
        internal virtual unsafe global::ICogFrameGrabberGenTLs_Disp* _com()
        {
           if (__disposed) 
              throw new ObjectDisposedException("CogFrameGrabberGenTLs");
           if (__com == null)
              this.attachCom((global::ICogFrameGrabberGenTLs_Disp *)CogFrameGrabberGenTLs.__factory.CreateInstance());
           return this.__com;
        }

#region " Constructors "

// Constructors 

     /// <summary>Constructs a new instance of this class.</summary>
     [CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogFrameGrabberGenTLs ()
      {


      } //lint !e1732 Disable empty-block warning
      /// <summary>Constructs a new instance of this class using com pointer.</summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabberGenTLs (IntPtr impl)
        {
           // This wraps an existing native pointer instead of letting the factory create one on
           // first use.
           this.SetImpl(impl);
        }
  
#endregion 


     [CogDocNoneAttribute]
     unsafe IntPtr	IDaltaVanInternal.GetImpl()
     {
          // Calling this creates the native object if none exists yet, and throws if this
          // collection has been disposed.
          return (new IntPtr(this._com()));
     }


#region " Protected Methods "

// protected Methods 

     /// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
      [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void ____dispose__ ()
      {
         this.____finalize__(); 
      } //lint !e1579 This pointer cannot be freed here.


#endregion 

#region " Public Properties "

// Public Properties


   

   

   

   

   

   

   

   

   

   

   

      /// <summary>Gets a value indicating whether access to this collection is synchronized (thread-safe).</summary>
      [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
      public virtual bool IsSynchronized
      {
           // This collection never synchronizes access itself, so callers sharing it across
           // threads must lock on SyncRoot.
           [return: MarshalAs(UnmanagedType.U1)]           get
           {
               return false;
            
           }
      }

      /// <summary>Gets an object that can be used to synchronize access to this collection.</summary>
      [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
      public virtual object SyncRoot
      {
           get
           {
               // The collection itself is the lock object, so any code holding a reference can
               // lock on it.
               return this;
            
           }
      }

#endregion 

#region " Public Methods "

// Public Methods

   

   

   

      /// <summary>Copies the contents of this collection to an array.</summary>
      [CogDocParamAttribute("array", "The array into which to copy.")]
      [CogDocParamAttribute("index", "The index from which to start copying.")]
      [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
      public virtual void CopyTo (Array array, int index)
      {
         // Check order sets which exception a caller sees: a null array is reported before a
         // negative index, and both before the size check.
         if (null == array)
            throw new System.ArgumentNullException();
         if (index < 0)
            throw new System.ArgumentOutOfRangeException();
         int i;
         int j;
         int h;
         // Count is read once, so the copy range is fixed before any element is fetched.
         j = Count;
         // Only one-dimensional arrays with room for every element starting at index are accepted.
         // For example, with Count 3 and index 2 the array needs a length of at least 5. An empty
         // collection passes with index equal to the length and copies nothing.
         if ((array.Rank <= 1) && (j+index <= array.GetLength(0)))
          {
            for (i = 0, h = (j); i < h; i++)
            {
              // Elements go in order, element i landing at i+index, and the array is written in
              // place with nothing cleared first.
              array.SetValue( _getObjectItem(i),i+index);
            } //lint !e850 Ignoring loop variable modification
          }
          else
            throw new System.ArgumentException();
      }

      /// <summary>
      /// This boxes the indexer result as object for Array.SetValue.
      /// </summary>
      private Object _getObjectItem(int index)
      {
        return this[index];
      }

#endregion 

     [CogDocNoneAttribute] 
     void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
     {
     }


       
       [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool A_0)
        {
           // Disposing and finalizing both end in the same release path, so a disposed object has
           // nothing left for the finalizer to do.
           if (A_0)
           {
              this.____dispose__();
           }
           else
           {
              this.____finalize__();
           }      
        }

      public sealed override void Dispose ()
      {
         this.Dispose(true);
         // The finalizer is suppressed only after Dispose(true) returns, so if the release throws,
         // finalization still remains as a fallback.
         GC.SuppressFinalize(this);
      } //lint !e1579 Can't free _this_ pointer here.                 

           [CogDocNone]  
           protected new class CreatorClass: ICogComanagedCreator
           {
              /// <summary>
              /// This returns a GCHandle as IntPtr, which keeps the new wrapper alive until whoever
              /// receives it frees the handle.
              /// </summary>
              public virtual IntPtr CreateInstance(IntPtr impl)
              {
                  return (IntPtr)GCHandle.Alloc(new CogFrameGrabberGenTLs(impl));
              }
           }
   
    }
}
