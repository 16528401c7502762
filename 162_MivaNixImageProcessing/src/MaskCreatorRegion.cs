/*
 * Wraps a native mask-creator region object in a managed class. Each property accessor, the
 * change-event suspend and resume methods, GetTypeMeta and ToString forward to a matching entry
 * point in the native library through the nested InteropSupport class, passing the pointer that
 * Conversion.ToHandle yields for this wrapper. Every native call made here returns an InstanceData
 * status, and ThrowIfError is applied to it before any out value is converted, so a native failure
 * becomes a managed exception instead of a bad result. The only managed state is the InteropHandle
 * field, which the native-calling members check for null before use. Changed-event handlers go
 * through EventManager, which drives the nested ChangedEvent class to subscribe natively and to
 * route native notifications back as managed events, while equality and hashing follow the native
 * address.
 */
namespace MivaNix.ImageProcessing
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using Meta = MivaNix.Meta;
  using Cognex.Rbbt;
  using Cognex.Rbbt.Interop;
  
  /// <summary>
  /// Retrieves the regions to be included or excluded, the mask value to paint within the regions, and the ability to enable or disable the entire region.
  /// </summary>
  public sealed class MaskCreatorRegion: ChangedEventShareableBase, IMaskCreatorArea
  {
    /// <summary>
    /// Holds the P/Invoke declarations; each returns an InstanceData status and passes its actual
    /// result through an out parameter, so a caller must check the status before trusting that out
    /// value.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// Creates a fresh native instance and hands back its InstanceData through the out parameter,
      /// which the public constructor wraps in an InteropHandle.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Construct_" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Construct_(
        out InstanceData _OutResult_
        );
      
      /// <summary>
      /// The bool is marshaled as a single byte (I1) instead of the default four-byte Win32 BOOL,
      /// so exactly one byte is exchanged with the native side.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Get_Enabled" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Get_Enabled(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)]
        out bool _OutResult_
        );
      
      /// <summary>
      /// Yields a native string pointer rather than a managed string; the Name getter converts it
      /// with Conversion.GetString.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Get_Name" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Get_Name(
        IntPtr instance,
        out IntPtr _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Get_InsideMaskValue" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Get_InsideMaskValue(
        IntPtr instance,
        out MaskValueConstants _OutResult_
        );
      
      /// <summary>
      /// The region comes back as InstanceData, which the Region getter turns into a managed
      /// IRegion with Conversion.GetObject.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Get_Region" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Get_Region(
        IntPtr instance,
        out InstanceData _OutResult_
        );
      
      /// <summary>
      /// Reads the suspension state as a 32-bit integer; the public property returns it unchanged.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Get_ChangedEventSuspended" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Get_ChangedEventSuspended(
        IntPtr instance,
        out Int32 _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Set_Enabled" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Set_Enabled(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)]
        bool newVal
        );
      
      /// <summary>
      /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the duration
      /// of the call, and a null string is passed as a null pointer.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Set_Name" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Set_Name(
        IntPtr instance,
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        String newVal
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Set_InsideMaskValue" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Set_InsideMaskValue(
        IntPtr instance,
        MaskValueConstants newVal
        );
      
      /// <summary>
      /// Takes the native pointer of the region, produced by Conversion.ToHandle on the managed
      /// IRegion in the Region setter.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Set_Region" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Set_Region(
        IntPtr instance,
        IntPtr newVal
        );
      
      /// <summary>
      /// Takes only the instance pointer; any change that occurred while suspended is raised by the
      /// native side during this call.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_ResumeAndRaiseChangedEvent_" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_ResumeAndRaiseChangedEvent_(
        IntPtr instance
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_SuspendChangedEvent_" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_SuspendChangedEvent_(
        IntPtr instance
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_GetTypeMeta_const_" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_GetTypeMeta_const_(
        IntPtr instance,
        out InstanceData _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_ToString_" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_ToString_(
        IntPtr instance,
        out IntPtr _OutResult_
        );

  
      /// <summary>
      /// Reads the native flag value for the Enabled member as an Int64; the three declarations
      /// after it do the same for Region, InsideMaskValue and Name.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfEnabled" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfEnabled(
        out Int64 _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfRegion" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfRegion(
        out Int64 _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfInsideMaskValue" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfInsideMaskValue(
        out Int64 _OutResult_
        );
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfName" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_Member_Get_SfName(
        out Int64 _OutResult_
        );

      /// <summary>
      /// Registers the callback under subscriberId on the native instance, along with the
      /// releaseGCHandle function pointer supplied by the event infrastructure.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Subscribe" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        MaskCreatorRegionChangedEventCallback callback,
        IntPtr releaseGCHandle
      );  
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Unsubscribe" )]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );  

      /// <summary>
      /// Shape of the notification the native side invokes: the sender and the event argument both
      /// arrive as InstanceData and must be converted before managed code can use them.
      /// </summary>
      public delegate void MaskCreatorRegionChangedEventCallback(
        InstanceData sender,
        [Out] InstanceData arg0
      );
      
      /// <summary>
      /// Bridges native change notifications to managed handlers: the InteropEventHandler base
      /// calls Subscribe and Unsubscribe, and the stored callback converts native data before
      /// calling Raise.
      /// </summary>
      public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable as long as this
        /// handler object lives; a delegate referenced only during the call could be collected
        /// while native code still held its pointer.
        /// </summary>
        private MaskCreatorRegionChangedEventCallback callback;
          
        public ChangedEvent()
        {
          // Converts the native sender to a managed object and the argument to ChangedEventArgs,
          // then passes both to Raise so the registered managed handlers run.
          callback = delegate( InstanceData sender, InstanceData arg0 )
          {
            Raise(
              Conversion.GetObject<Object>( sender ),
              Conversion.GetObject<ChangedEventArgs>( arg0 )
            );
          };
        }

        protected override void Subscribe(
          IntPtr eventSource,
          Int64 subscriberId,
          IntPtr releaseGCHandleFP
        )
        {
          // A failed native subscription throws here, so a handler is never treated as registered
          // when the native side refused it.
          MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }

        protected override void Unsubscribe(
          IntPtr eventOwner,
          Int64 subscriberId
        )
        {
          // Removes the native registration for this subscriberId; a native failure is thrown
          // instead of being ignored.
          MivaNix_ImageProcessing_MaskCreatorRegion_ChangedEvent_Unsubscribe(
            eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="MaskCreatorRegion">MaskCreatorRegion</see> class.
    /// </summary>
    public MaskCreatorRegion()
    {
      // The status is checked before the out value is wrapped, so on failure no handle is stored
      // and the exception leaves the constructor.
      InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Construct_(
        out InstanceData _OutResult_
        );
      instanceData.ThrowIfError();     
      _interopHandle = new InteropHandle(_OutResult_);
    }

      
    /// <summary>
    /// Wraps an existing handle without calling the native constructor, so no new native object is
    /// created; the caller supplies the handle.
    /// </summary>
    internal MaskCreatorRegion(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// A null value makes every guarded member throw ObjectDisposedException before any native call
    /// is attempted.
    /// </summary>
    private InteropHandle _interopHandle;

    public override IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    
    /// <summary>
    /// Occurs when an object of this type changes.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // EventManager receives the handle, the DataFlags.None flag value and the handler, and
        // uses InteropSupport.ChangedEvent to perform the native subscription.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>( 
          Handle,
          (Int64)DataFlags.None, 
          value
        );
      }
      remove
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // Uses the same handle and flag value as the add accessor, so EventManager looks the
        // handler up under the same key it was registered with.
        EventManager.Unsubscribe<ChangedEventArgs>( 
          Handle,
          (Int64)DataFlags.None, 
          value
        );
      }
    }

    /// <summary>
    /// One bit per member, each a distinct power of two, so they can be combined with bitwise OR;
    /// for example SfEnabled | SfName is 1 | 8 = 9, and SfRegion | SfInsideMaskValue is 6.
    /// </summary>
    public const Int64 SfEnabled = 1L;
    public const Int64 SfRegion = 2L;
    public const Int64 SfInsideMaskValue = 4L;
    public const Int64 SfName = 8L;
    

  
    /// <summary>
    /// Enables or disables the region.
    /// </summary>
    public Boolean Enabled
    {
      get
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // The value is read from the native object on every access; nothing is cached in the
        // wrapper.
        InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Get_Enabled(
          Conversion.ToHandle( this ),
          out Boolean _OutResult_
        );
        instanceData.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // The setter returns nothing, so the status is checked inline and a rejected value throws
        // instead of being silently dropped.
        InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Set_Enabled(
          Conversion.ToHandle( this ),
          value
        ).ThrowIfError();
      }
    }
  
    /// <summary>
    /// Retrieves the name of this instance.
    /// </summary>
    public String Name
    {
      get
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Get_Name(
          Conversion.ToHandle( this ),
          out IntPtr _OutResult_
        );
        instanceData.ThrowIfError();
        // Conversion.GetString turns the native pointer into a managed string once the status has
        // been checked.
        return Conversion.GetString( _OutResult_ );
      }
      set
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // The value goes straight to the native call, which receives a UTF-8 copy marshaled for
        // this call only.
        InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Set_Name(
          Conversion.ToHandle( this ),
          value
        ).ThrowIfError();
      }
    }
  
    /// <summary>
    /// Type of mask value to use for regions of an image. 
    /// </summary>
    public MaskValueConstants InsideMaskValue
    {
      get
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // The enum is marshaled by value, so the native side writes the raw MaskValueConstants
        // value into the out parameter.
        InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Get_InsideMaskValue(
          Conversion.ToHandle( this ),
          out MaskValueConstants _OutResult_
        );
        instanceData.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Set_InsideMaskValue(
          Conversion.ToHandle( this ),
          value
        ).ThrowIfError();
      }
    }
  
    /// <summary>
    /// Single part included or excluded from the collection of points of a spatial relationship to paint with a mask value.
    /// </summary>
    public IRegion Region
    {
      get
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Get_Region(
          Conversion.ToHandle( this ),
          out InstanceData _OutResult_
        );
        instanceData.ThrowIfError();
        // Conversion.GetObject builds the managed IRegion from the returned InstanceData after the
        // status check.
        return Conversion.GetObject<IRegion>( _OutResult_ );
      }
      set
      {
        if ( _interopHandle == null )
        {
          throw new ObjectDisposedException( "Handle" );
        }
        // Both this wrapper and the new region are converted to native pointers; the native object
        // receives the region's pointer, not the managed object.
        InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Set_Region(
          Conversion.ToHandle( this ),
          Conversion.ToHandle( value )
        ).ThrowIfError();
      }
    }
  
    /// <summary>
    /// Use this property to check if the Changed event has been suspended.
    /// If it is not zero the Changed event will not be raised.
    /// </summary>
  public override Int32 ChangedEventSuspended
  {
    get
    {
      if ( _interopHandle == null )
      {
        throw new ObjectDisposedException( "Handle" );
      }
      // The value lives on the native object, so it reflects suspensions made through any wrapper
      // of the same native instance.
      InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_Get_ChangedEventSuspended(
        Conversion.ToHandle( this ),
        out Int32 _OutResult_
      );
      instanceData.ThrowIfError();
      return _OutResult_;
    }
  }

    /// <summary>
    /// Resumes the raising of the Changed event.
    /// </summary>
    /// <remarks> 
    /// If the Changed event should occur during the suspension it is raised
    /// when this method is called.
    /// </remarks>
    /// <seealso cref="ChangedEventSuspended"/>
    /// <seealso cref="SuspendChangedEvent"/>
  public override void ResumeAndRaiseChangedEvent()
  {
    if ( _interopHandle == null )
    {
      throw new ObjectDisposedException( "Handle" );
    }
    // Resumption is performed natively; this wrapper keeps no count of its own.
    InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_ResumeAndRaiseChangedEvent_(
      Conversion.ToHandle( this )
    ).ThrowIfError();
  }

    /// <summary>
    /// Suspends the raising of the Changed event. 
    /// </summary>
    /// <seealso cref="ChangedEventSuspended"/>
    /// <seealso cref="ResumeAndRaiseChangedEvent"/>
  public override void SuspendChangedEvent()
  {
    if ( _interopHandle == null )
    {
      throw new ObjectDisposedException( "Handle" );
    }
    // Suspension state is held natively and can be observed through ChangedEventSuspended; pair
    // each call with ResumeAndRaiseChangedEvent.
    InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_SuspendChangedEvent_(
      Conversion.ToHandle( this )
    ).ThrowIfError();
  }

    /// <summary>
    /// Returns the definition of this type.
    /// </summary>
    public override Meta.TypeMeta GetTypeMeta()
  {
    if ( _interopHandle == null )
    {
      throw new ObjectDisposedException( "Handle" );
    }
    // The type definition comes from the native side and is converted into a managed Meta.TypeMeta
    // after the status check.
    InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_GetTypeMeta_const_(
      Conversion.ToHandle( this ),
      out InstanceData _OutResult_
    );
    instanceData.ThrowIfError();
    return Conversion.GetObject<Meta.TypeMeta>( _OutResult_ );
  }

    /// <returns>
    /// Returns the string representation of this instance.
    /// </returns>
    public override String ToString()
  {
    if ( _interopHandle == null )
    {
      throw new ObjectDisposedException( "Handle" );
    }
    // The text is produced by the native object and converted from a native pointer with
    // Conversion.GetString.
    InstanceData instanceData = InteropSupport.MivaNix_ImageProcessing_MaskCreatorRegion_ToString_(
      Conversion.ToHandle( this ),
      out IntPtr _OutResult_
    );
    instanceData.ThrowIfError();
    return Conversion.GetString( _OutResult_ );
  }
  
    /// <summary>
    /// Retrieves the hash code that corresponds to the object.
    /// </summary>    
    /// <returns>
    /// The object's hash code.
    /// </returns>
    public override int GetHashCode()
    {
      // Hashing uses the native address, so wrappers over the same native object hash alike;
      // without a handle this throws, which makes Equals throw too when either side has no handle.
      if ( Handle == null )
      {
        throw new ObjectDisposedException( "Handle" );
      }
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Determines whether a specified object is the same as the current object.
    /// </summary>
    /// <param name="obj">The object to compare with the current object.</param>
    /// <returns>True if the specified object is the same as the current object, false if they are not equal.</returns>
    public override bool Equals(object obj)
    {
      // Any object that is not a MaskCreatorRegion, including null, returns false before either
      // handle is touched.
      if ( !(obj is MaskCreatorRegion other) )
        return false;
      // Two objects count as equal when both are MaskCreatorRegion wrappers at the same native
      // address.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    /// <summary>                                      
    /// Determines whether two specified objects are the same.                                                           
    /// </summary>
    public static bool operator ==( MaskCreatorRegion a, MaskCreatorRegion b )
    {
      // The object casts force reference comparison instead of calling this operator again; two
      // nulls are equal, and a null compared with a non-null is not.
      if ( (object) a == null )
        return (object) b == null;
        
      // a is non-null here, so a null b reaches Equals, which returns false for it.
      return a.Equals( b );
    }

    /// <summary>                                      
    /// Determines whether two specified objects are different.                                                           
    /// </summary>                                      
    public static bool operator !=( MaskCreatorRegion a, MaskCreatorRegion b )
    {
      // Defined as the exact negation of ==, so both operators always agree, including for null
      // operands.
      return !( a == b );
    }
  }
}
