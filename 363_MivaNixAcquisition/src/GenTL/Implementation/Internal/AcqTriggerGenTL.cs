/*
 * Wraps a native trigger object from MivaNix.Acquisition.ffi.dll and exposes its trigger model and
 * an enabled flag as read-write properties. The constructors store native instance data in an
 * InteropHandle. Each accessor and ToString checks that handle for null, passes it to one native
 * entry point through the nested InteropSupport class, and calls ThrowIfError on the returned code
 * before returning. Hashing, Equals and the == and != operators go by the native address, so
 * wrappers around the same native object compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Acquisition;
using MivaNix.Acquisition.Implementation.Internal;

#pragma warning disable 1591

namespace MivaNix.Acquisition.GenTL.Implementation.Internal
{
   /// <summary>
   /// Sealed, so the property overrides and their handle checks cannot be replaced.
   /// </summary>
   public sealed class AcqTriggerGenTL : AcqTriggerBase, IObject
   {
      /// <summary>
      /// Set only by the constructors; a null value makes every member throw
      /// ObjectDisposedException.
      /// </summary>
      private InteropHandle _interopHandle;

      override public IInteropHandle Handle
      {
         get
         {
            return _interopHandle;
         }
      }

      /// <summary>
      /// The FIFO's handle is passed as an IntPtr, and the export name lists a std::shared_ptr of
      /// AcqFifoGenTL as the parameter.
      /// </summary>
      public AcqTriggerGenTL(
         AcqFifoGenTL acqFifo
         )
      {
         InstanceData _instanceData;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(
               Conversion.ToHandle(acqFifo),
               out _instanceData);
         // Checking before wrapping means a failed construction throws and leaves no handle built
         // from unfilled instance data.
         _resultCode.ThrowIfError();
         _interopHandle = new InteropHandle(_instanceData);
      }

      /// <summary>
      /// Builds a native trigger with no FIFO attached.
      /// </summary>
      public AcqTriggerGenTL()
      {
         InstanceData _instanceData;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_(
               out _instanceData);
         _resultCode.ThrowIfError();
         _interopHandle = new InteropHandle(_instanceData);
      }

      /// <summary>
      /// Takes a handle as it is, with no native call or null check, so a null handle gives an
      /// object that throws on every member.
      /// </summary>
      internal AcqTriggerGenTL(InteropHandle handle)
      {
         _interopHandle = handle;
      }

      public override AcqTriggerModelConstants TriggerModel
      {
         get
         {
            // Check the state of the instance to prevent unsafe operations
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            // The null check above comes before Conversion.ToHandle(this), so a disposed wrapper
            // makes no native call.
            AcqTriggerModelConstants _returnValue;
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerModel(
                  Conversion.ToHandle(this),
                  out _returnValue);
            _resultCode.ThrowIfError();
            return _returnValue;
         }

         set
         {
            // Check the state of the instance to prevent unsafe operations
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            // The value is forwarded as it is, with no validation in managed code.
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerModel(
                  Conversion.ToHandle(this), value);
            _resultCode.ThrowIfError();
         }
      }

      /// <summary>
      /// The flag crosses the native boundary as a single byte in both directions, as the I1
      /// attributes in InteropSupport declare.
      /// </summary>
      public override Boolean TriggerEnabled
      {
         get
         {
            // Check the state of the instance to prevent unsafe operations
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            Boolean _returnValue;
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerEnabled(
                  Conversion.ToHandle(this),
                  out _returnValue);
            _resultCode.ThrowIfError();
            return _returnValue;
         }

         set
         {
            // Check the state of the instance to prevent unsafe operations
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            // Any rejection of the new value comes back only through the result code checked on
            // the next line.
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerEnabled(
                  Conversion.ToHandle(this), value);
            _resultCode.ThrowIfError();
         }
      }

      public override String ToString()
      {
         // Check the state of the instance to prevent unsafe operations
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         IntPtr _returnValue;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_ToString_(
               Conversion.ToHandle(this),
               out _returnValue);
         _resultCode.ThrowIfError();
         // The native pointer is converted to a managed string by Conversion.GetString.
         return Conversion.GetString(_returnValue);
      }

      /// <summary>
      /// Each method binds by its EntryPoint string, so the declaration order here does not have to
      /// match the property order above.
      /// </summary>
      private class InteropSupport
      {
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(
               IntPtr acqFifo,
               out InstanceData _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Construct_(
               out InstanceData _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerModel")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerModel(
               IntPtr instance,
               out AcqTriggerModelConstants _OutResult_);

         /// <summary>
         /// I1 reads the flag as one byte instead of a four-byte BOOL.
         /// </summary>
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerEnabled")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Get_TriggerEnabled(
               IntPtr instance,
               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out Boolean _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerModel")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerModel(
               IntPtr instance,
               AcqTriggerModelConstants value);

         /// <summary>
         /// The setter also sends the flag as one byte, keeping it consistent with the getter's
         /// marshaling.
         /// </summary>
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerEnabled")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_Set_TriggerEnabled(
               IntPtr instance,
               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] Boolean value);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_ToString_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqTriggerGenTL_ToString_(
               IntPtr instance,
               out IntPtr _OutResult_);
      }

      /// <summary>
      /// Equal native addresses give equal hash codes, and a null handle throws instead of being
      /// hashed.
      /// </summary>
      public override int GetHashCode()
      {
         if (Handle == null)
            throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Compares native addresses; it throws when either object's
      /// handle is null.
      /// </summary>
      public override bool Equals(object obj)
      {
         // Null or an object of another type gives false here without touching either handle.
         if (!(obj is AcqTriggerGenTL other))
            return false;

         // other.GetHashCode runs first, so a disposed argument throws before this object's handle
         // is read; the address check then confirms the hash match.
         return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
      }

      public static bool operator ==(AcqTriggerGenTL a, AcqTriggerGenTL b)
      {
         // Null on the left is handled here, so null == null is true and null == x is false
         // without a call on a.
         if (a is null)
            return b is null;

         // If b is null this returns false; if both handles are null it throws
         // ObjectDisposedException.
         return a.Equals(b);
      }

      public static bool operator !=(AcqTriggerGenTL a, AcqTriggerGenTL b)
      {
         // Defined through ==, so != follows the same null and disposal rules.
         return !(a == b);
      }
   }
}
