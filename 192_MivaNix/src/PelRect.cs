/*
 * Wraps a rectangle object that lives in MivaNix.Core.ffi.dll in a managed class. Every
 * constructor, property and method passes the object's native handle to an exported function,
 * checks the returned InstanceData with ThrowIfError, and turns any out value back into a managed
 * one. An instance either asks the native side for a new object or adopts an existing
 * InteropHandle. Native change callbacks reach managed subscribers through the nested ChangedEvent
 * handler, which the Changed event passes to EventManager. Hashing and equality go by native
 * address, so two wrappers around one native object compare equal.
 */
namespace MivaNix
{
    using MivaNix.Meta;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;

    public sealed class PelRect :
        ChangedEventShareableBase, IObject

    {
        /// <summary>
        /// The handle to the native rectangle, exposed through Handle. Every member checks Handle
        /// for null first and throws ObjectDisposedException rather than passing a null handle to
        /// native code.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// P/Invoke declarations for the native exports. Each returns an InstanceData status that
        /// callers must check with ThrowIfError, and values come back through out parameters. The
        /// signatures must match the native exports exactly, since a mismatch is not caught at
        /// compile time.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Construct_")]
            public extern static InstanceData MivaNix_PelRect_Construct_([System.Runtime.InteropServices.Out] out InstanceData _OutResult_);
            
            /// <summary>
            /// Arguments go to native code in the order x, y, width, height, matching the public
            /// four-int constructor.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Construct_0_int32_t_1_int32_t_2_int32_t_3_int32_t")]
            public extern static InstanceData MivaNix_PelRect_Construct_0_int32_t_1_int32_t_2_int32_t_3_int32_t(int x, int y, int width, int height
            , [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Get_X")]
            public extern static InstanceData MivaNix_PelRect_Get_X(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Get_Y")]
            public extern static InstanceData MivaNix_PelRect_Get_Y(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Get_Width")]
            public extern static InstanceData MivaNix_PelRect_Get_Width(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Get_Height")]
            public extern static InstanceData MivaNix_PelRect_Get_Height(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            
            /// <summary>
            /// The suspension state comes back as an int rather than a bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Get_ChangedEventSuspended")]
            public extern static InstanceData MivaNix_PelRect_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            
            /// <summary>
            /// The setters pass the new value straight through with no managed range check, so any
            /// validation happens on the native side or not at all.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Set_X")]
            public extern static InstanceData MivaNix_PelRect_Set_X(System.IntPtr instance, int newValue);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Set_Y")]
            public extern static InstanceData MivaNix_PelRect_Set_Y(System.IntPtr instance, int newValue);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Set_Width")]
            public extern static InstanceData MivaNix_PelRect_Set_Width(System.IntPtr instance, int newValue);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Set_Height")]
            public extern static InstanceData MivaNix_PelRect_Set_Height(System.IntPtr instance, int newValue);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_ResumeAndRaiseChangedEvent_")]
            public extern static InstanceData MivaNix_PelRect_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_SuspendChangedEvent_")]
            public extern static InstanceData MivaNix_PelRect_SuspendChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_GetTypeMeta_const_")]
            public extern static InstanceData MivaNix_PelRect_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);
            
            /// <summary>
            /// The string comes back as a raw pointer, which ToString converts with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_ToString_")]
            public extern static InstanceData MivaNix_PelRect_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
            
            /// <summary>
            /// These four static getters take no instance and are not called in this class. The
            /// public SfX..SfHeight constants below are compile-time values instead.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Member_Get_SfX")]
            public extern static InstanceData MivaNix_PelRect_Member_Get_SfX([System.Runtime.InteropServices.Out] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Member_Get_SfY")]
            public extern static InstanceData MivaNix_PelRect_Member_Get_SfY([System.Runtime.InteropServices.Out] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Member_Get_SfWidth")]
            public extern static InstanceData MivaNix_PelRect_Member_Get_SfWidth([System.Runtime.InteropServices.Out] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_Member_Get_SfHeight")]
            public extern static InstanceData MivaNix_PelRect_Member_Get_SfHeight([System.Runtime.InteropServices.Out] out long _OutResult_);
            
            /// <summary>
            /// Registers a native-to-managed callback under subscriberId. releaseGCHandle is a
            /// function pointer supplied by the event infrastructure for native code to hand back.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_ChangedEvent_Subscribe")]
            public extern static InstanceData MivaNix_PelRect_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, PelRectChangedEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_PelRect_ChangedEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_PelRect_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// The native callback shape: the sender and the event argument both arrive as
            /// InstanceData and are converted to managed objects in ChangedEvent.
            /// </summary>
            public delegate void PelRectChangedEventCallback(
            InstanceData sender
            ,
            [System.Runtime.InteropServices.Out] InstanceData arg0
            );
            
            /// <summary>
            /// The bridge between native change callbacks and managed handlers. EventManager is
            /// given this type, and it calls Subscribe and Unsubscribe with the native event
            /// source.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is held in a field so that it stays reachable as long as this
                /// handler object does. A delegate marshalled to native code must not be collected
                /// while native code can still invoke it.
                /// </summary>
                PelRectChangedEventCallback callback;
                public ChangedEvent()
                {
                    callback = delegate(InstanceData sender,
                        InstanceData arg0
                        )
                    {
                        // Converts the native sender to a plain object and the argument to
                        // ChangedEventArgs before raising to managed subscribers.
                        Raise(Conversion.GetObject<object>(sender),
                            Conversion.GetObject<ChangedEventArgs>(arg0)
                            );
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // The same cached callback is handed over on every subscription, and a native
                    // failure surfaces here as an exception.
                    InteropSupport.MivaNix_PelRect_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_PelRect_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
        
        /// <summary>
        /// SfX, SfY, SfWidth and SfHeight are distinct powers of two, so combining them with OR
        /// never overlaps. For example, SfX | SfWidth is 5, and both bits can be tested back out.
        /// </summary>
        public const long SfX = 1L;
        
        public const long SfY = 2L;
        
        public const long SfWidth = 4L;
        
        public const long SfHeight = 8L;
        
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        public PelRect()
        {
            // The status is checked before the handle is wrapped, so a failed native construct
            // throws and leaves no InteropHandle stored.
            var __result0 = InteropSupport.MivaNix_PelRect_Construct_(out var __handle0);
            __result0.ThrowIfError();
            _interopHandle = new InteropHandle(__handle0);
            
        }
        
        public PelRect(int x, int y, int width, int height)
        {
            var __result0 = InteropSupport.MivaNix_PelRect_Construct_0_int32_t_1_int32_t_2_int32_t_3_int32_t(x, y, width, height, out var __handle0);
            __result0.ThrowIfError();
            _interopHandle = new InteropHandle(__handle0);
            
        }
        
        /// <summary>
        /// Adopts a handle that already exists without calling native code. Nothing here checks the
        /// handle for null, so a null handle yields an instance whose every member throws
        /// ObjectDisposedException.
        /// </summary>
        internal PelRect(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Subscriptions are keyed on the handle and slot 0. Adding and removing the same delegate
        /// must use this one slot so that EventManager can match them.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe(Handle, 0, value);
            }
        }
        
        public int X
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                // Conversion.ToHandle(this) supplies the native pointer. The out value, despite
                // its name, is the int coordinate itself, returned unchanged.
                var __result0 = InteropSupport.MivaNix_PelRect_Get_X(Conversion.ToHandle(this), out var __handle0);
                __result0.ThrowIfError();
                return __handle0;
                
            }
            
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                // Any int is accepted here, including negatives. Whether native code raises
                // Changed on a set is decided there.
                var __result0 = InteropSupport.MivaNix_PelRect_Set_X(Conversion.ToHandle(this), value);
                __result0.ThrowIfError();
                
            }
        }
        
        public int Y
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Get_Y(Conversion.ToHandle(this), out var __handle0);
                __result0.ThrowIfError();
                return __handle0;
                
            }
            
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Set_Y(Conversion.ToHandle(this), value);
                __result0.ThrowIfError();
                
            }
        }
        
        public int Width
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Get_Width(Conversion.ToHandle(this), out var __handle0);
                __result0.ThrowIfError();
                return __handle0;
                
            }
            
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Set_Width(Conversion.ToHandle(this), value);
                __result0.ThrowIfError();
                
            }
        }
        
        public int Height
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Get_Height(Conversion.ToHandle(this), out var __handle0);
                __result0.ThrowIfError();
                return __handle0;
                
            }
            
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Set_Height(Conversion.ToHandle(this), value);
                __result0.ThrowIfError();
                
            }
        }
        
        /// <summary>
        /// Read-only on the managed side. The value changes only through SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                var __result0 = InteropSupport.MivaNix_PelRect_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var __handle0);
                __result0.ThrowIfError();
                return __handle0;
                
            }
        }
        
        /// <summary>
        /// Pairs with SuspendChangedEvent. It is meant to follow a suspend, and the native side
        /// does the resuming and raising.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()

        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            var __result0 = InteropSupport.MivaNix_PelRect_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            __result0.ThrowIfError();
            
        }
        
        /// <summary>
        /// Call this before a batch of property sets, then call ResumeAndRaiseChangedEvent
        /// afterwards. How repeated suspends nest is handled natively.
        /// </summary>
        public override void SuspendChangedEvent()

        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            var __result0 = InteropSupport.MivaNix_PelRect_SuspendChangedEvent_(Conversion.ToHandle(this));
            __result0.ThrowIfError();
            
        }
        
        public override TypeMeta GetTypeMeta()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            var __result0 = InteropSupport.MivaNix_PelRect_GetTypeMeta_const_(Conversion.ToHandle(this), out var __handle0);
            __result0.ThrowIfError();
            // The native result is an InstanceData that Conversion turns into a managed TypeMeta
            // wrapper.
            return Conversion.GetObject<TypeMeta>(__handle0);
            
        }
        
        public override System.String ToString()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            var __result0 = InteropSupport.MivaNix_PelRect_ToString_(Conversion.ToHandle(this), out var __handle0);
            __result0.ThrowIfError();
            return Conversion.GetString(__handle0);
            
        }
        
      /// <summary>
      ///   Gets HashCode for the underlying C++ object, unlike the normal one which gets HashCode for the NET object.
      /// </summary>
      public override int GetHashCode()
      {
        // Hashing a wrapper with no handle throws instead of returning a value. Equals relies on
        // this too, because it calls GetHashCode on both sides.
        if( Handle == null )
          throw new ObjectDisposedException( "Handle" );
        // Wrappers around the same native address produce the same hash, which keeps GetHashCode
        // consistent with Equals. Do not mix in per-wrapper state.
        return Handle.Address.GetHashCode();
      }
      
      /// <summary>
      ///   Compares two objects on the basis of the underlying C++ object, unlike the normal one which does reference comparisons.
      /// </summary>
      public override bool Equals( object obj )
      {
        // Two wrappers around the same native address are equal even though they are distinct
        // managed instances.
        if( !(obj is PelRect other) )
          return false;
        // The hash comparison is a fast rejection, and the address comparison decides the result.
        // A null obj or a non-PelRect fails the pattern match and returns false. If either
        // wrapper's Handle is null, GetHashCode throws ObjectDisposedException instead of
        // returning false.
        return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
      }
      
      /// <summary>
      ///   Compares two objects on the basis of the underlying C++ object, unlike the normal one which does reference comparisons.
      /// </summary>
      public static bool operator ==( PelRect a, PelRect b )
      {
        // The casts to object prevent a recursive call into this operator. Two nulls compare
        // equal, and a null a against a non-null b is unequal.
        if( ( object ) a == null )
          return ( object ) b == null;
        
        // With a non-null, a null b fails the pattern match in Equals and yields false without
        // touching b.
        return a.Equals( b );
      }
      
      /// <summary>
      ///   Compares two objects on the basis of the underlying C++ object, unlike the normal one which does reference comparisons.
      /// </summary>
      public static bool operator !=( PelRect a, PelRect b )
      {
        // Defined through == so that both operators always agree, including on null handling.
        return !( a == b );
      }
    }
}
