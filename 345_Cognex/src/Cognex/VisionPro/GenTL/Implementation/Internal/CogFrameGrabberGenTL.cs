namespace Cognex.VisionPro.GenTL.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <include file='CognexGenTL.merged.xml' path='//interface[@name="ICogFrameGrabber"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexGenTL.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/CONTENT' />")]
    [CogDocSummaryAttribute("This object may only be created from the CogFrameGrabberGenTLs class.")]
    public partial class CogFrameGrabberGenTL: CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabber
    {
       [CogDocNoneAttribute] 
       protected static ccComFactory __factory;
       [CogDocNoneAttribute] [NonSerialized] 
       protected unsafe global::ICogFrameGrabberGenTL_Disp* __com;
       [CogDocNoneAttribute] 
       protected bool __disposed = false;
        [CogDocNoneAttribute] 
        protected static ICogComanagedCreator Creator;
        [CogDocNoneAttribute] 
        internal virtual unsafe global::ICogFrameGrabberGenTL_Disp* GetComPointer()
        {
           // Once disposed, this object must never hand out its pointer again, so the check comes
           // before the lazy creation below.
           if (__disposed) 
              throw new ObjectDisposedException("CogFrameGrabberGenTL");
           // The native object is created on first use through the shared factory, so the default
           // constructor allocates nothing native.
           if (__com == null)
              this.attachCom((global::ICogFrameGrabberGenTL_Disp *)CogFrameGrabberGenTL.__factory.CreateInstance());
           return this.__com;
        }

#region " Constructors "

// Constructors 

     /// <summary>Constructs a new instance of this class.</summary>
     [CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogFrameGrabberGenTL ()
      {
      } //lint !e1732 Disable empty-block warning
      /// <summary>Constructs a new instance of this class using com pointer.</summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabberGenTL (IntPtr impl)
        {
           // This adopts a given native pointer, so lazy creation in GetComPointer does not run
           // for this instance.
           this.SetImpl(impl);
        }
  
#endregion 


     [CogDocNoneAttribute]
     unsafe IntPtr	IDaltaVanInternal.GetImpl()
     {
          // This can create the native object as a side effect, and it throws after disposal.
          return new IntPtr(this.GetComPointer());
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


    /// <summary>Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.</summary>
    [CogDocSummaryAttribute("Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.")]
    [CogDocValueAttribute("An interface that provides low-level access to the GigE Vision camera, or null if such cameras are not supported by your hardware.")]
    public virtual ICogGigEAccess OwnedGigEAccess
      {
           get
           {                               
                // Always null here; callers must handle the null case.
                return null; 
           }
      }

    /// <summary>Gets an interface that provides low-level access to the Imaging Device.  A null interface will be returned if your hardware does not support the Imaging Device.  Your code should check for null before attempting access.</summary>
    [CogDocSummaryAttribute("Gets an interface that provides low-level access to the Imaging Device.  A null interface will be returned if your hardware does not support the Imaging Device.  Your code should check for null before attempting access.")]
    [CogDocValueAttribute("An interface that provides low-level access to the Imaging Device, or null if such cameras are not supported by your hardware.")]
    public virtual ICogImagingDeviceAccess OwnedImagingDeviceAccess
      {
           get
           {                               
                // Always null here; callers must handle the null case.
                return null; 
           }
      }

    /// <summary>Gets an interface that provides low-level access to the 1394 DCAM camera.  A null interface will be returned if your hardware does not support 1394 DCAM.  Your code should check for null before attempting access.</summary>
    [CogDocSummaryAttribute("Gets an interface that provides low-level access to the 1394 DCAM camera.  A null interface will be returned if your hardware does not support 1394 DCAM.  Your code should check for null before attempting access.")]
    [CogDocValueAttribute("An interface that provides low-level access to the 1394 DCAM camera, or null if such cameras are not supported by your hardware.")]
    public virtual ICog1394DCAMAccess Owned1394DCAMAccess
    {
        get
        {
            // Always null here; callers must handle the null case.
            return null;
        }
    }


     [CogDocNone] 
     unsafe void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
     {
        pviid.ToPointer();
        pvArgs.ToPointer();
     }

       
       [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool A_0)
        {
           // Both branches end in the same release routine, so explicit disposal and finalization
           // free the same resources.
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
         // This runs only after Dispose(true) completes, so a failed release leaves the finalizer
         // registered.
         GC.SuppressFinalize(this);
      } //lint !e1579 Can't free _this_ pointer here.                 

           [CogDocNone]  
           protected new class CreatorClass: ICogComanagedCreator
           {
              public virtual IntPtr CreateInstance(IntPtr impl)
              {
                  // The GCHandle returned as IntPtr roots the new wrapper. The receiver owns the
                  // handle and must free it, or the wrapper never becomes collectable.
                  return (IntPtr)GCHandle.Alloc(new CogFrameGrabberGenTL(impl));
              }
           }
   
    }
}
