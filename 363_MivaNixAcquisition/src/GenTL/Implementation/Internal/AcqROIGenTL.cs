/*
 * Wraps a native region-of-interest object from MivaNix.Acquisition.ffi.dll so managed code can
 * read and set its ROI mode and its x, y, width and height, and can ask whether a mode is
 * supported. Each public constructor gets instance data from a native constructor and stores it in
 * an InteropHandle. Every member then checks that handle for null and passes it to one native
 * entry point in the nested InteropSupport class. ThrowIfError is called on the returned code
 * before any out value is used. Hashing and equality go by the native address, so two wrappers
 * around one native object compare equal.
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
   /// Sealed, so no subclass can change these overrides or skip their handle checks.
   /// </summary>
   public sealed class AcqROIGenTL : AcqROIBase, IObject
   {
      /// <summary>
      /// Only the constructors assign this, and every member below treats null here as a disposed
      /// object.
      /// </summary>
      private InteropHandle _interopHandle;

      /// <summary>
      /// GetHashCode and Equals read the handle through this property rather than through the
      /// field.
      /// </summary>
      override public IInteropHandle Handle
      {
         get
         {
            return _interopHandle;
         }
      }

      /// <summary>
      /// Builds a native ROI bound to the given FIFO, whose handle is passed as an IntPtr; the
      /// export name lists a std::shared_ptr of AcqFifoGenTL as its parameter.
      /// </summary>
      public AcqROIGenTL(
         AcqFifoGenTL acqFifo
         )
      {
         InstanceData _instanceData;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(
               Conversion.ToHandle(acqFifo),
               out _instanceData);
         // The code is checked before wrapping, so a failed native construction throws and no
         // InteropHandle is built from unfilled instance data.
         _resultCode.ThrowIfError();
         _interopHandle = new InteropHandle(_instanceData);
      }

      /// <summary>
      /// Builds a native ROI with no FIFO, through the parameterless native constructor.
      /// </summary>
      public AcqROIGenTL()
      {
         InstanceData _instanceData;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_(
               out _instanceData);
         _resultCode.ThrowIfError();
         _interopHandle = new InteropHandle(_instanceData);
      }

      /// <summary>
      /// Wraps an existing handle with no native call and no null check, so passing null gives an
      /// object on which every member throws ObjectDisposedException.
      /// </summary>
      internal AcqROIGenTL(InteropHandle handle)
      {
         _interopHandle = handle;
      }

      public override AcqROIModeConstants ROIMode
      {
         get
         {
            // Check the state of the instance to prevent unsafe operations
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            // The null check above runs before Conversion.ToHandle(this), so a disposed wrapper
            // never reaches the native call.
            AcqROIModeConstants _returnValue;
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Get_ROIMode(
                  Conversion.ToHandle(this),
                  out _returnValue);
            // The out value is returned only when the native call reports success.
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
            var _resultCode =
               InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Set_ROIMode(
                  Conversion.ToHandle(this), value);
            // The mode is passed through with no managed-side check; callers can test it first
            // with IsROIModeSupported.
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
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_ToString_(
               Conversion.ToHandle(this),
               out _returnValue);
         _resultCode.ThrowIfError();
         // The native side returns a raw string pointer, and Conversion.GetString turns it into
         // the managed result.
         return Conversion.GetString(_returnValue);
      }

      /// <summary>
      /// All four values come back from one native call, and if that call fails the exception is
      /// thrown before the caller can use them.
      /// </summary>
      override public void GetROIXYWidthHeight(
         out Int32 x,
         out Int32 y,
         out Int32 width,
         out Int32 height
         )
      {
         // Check the state of the instance to prevent unsafe operations
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
               Conversion.ToHandle(this),
               out x,
               out y,
               out width,
               out height);
         _resultCode.ThrowIfError();
      }

      /// <summary>
      /// Position and size go to the native side together in one call, and managed code does no
      /// range checking, so negative or oversized values arrive unchanged.
      /// </summary>
      override public void SetROIXYWidthHeight(
         Int32 x,
         Int32 y,
         Int32 width,
         Int32 height
         )
      {
         // Check the state of the instance to prevent unsafe operations
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
               Conversion.ToHandle(this),
               x,
               y,
               width,
               height);
         _resultCode.ThrowIfError();
      }

      /// <summary>
      /// Lets a caller test a mode before assigning it to ROIMode.
      /// </summary>
      override public Boolean IsROIModeSupported(
         AcqROIModeConstants mode
         )
      {
         // Check the state of the instance to prevent unsafe operations
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         Boolean _returnValue;
         var _resultCode =
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
               Conversion.ToHandle(this),
               mode,
               out _returnValue);
         _resultCode.ThrowIfError();
         return _returnValue;
      }

      /// <summary>
      /// Each method returns the result code that the wrappers check, and the EntryPoint string,
      /// not the C# method name, picks the export to bind.
      /// </summary>
      private class InteropSupport
      {
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_(
               IntPtr acqFifo,
               out InstanceData _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Construct_(
               out InstanceData _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Get_ROIMode")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Get_ROIMode(
               IntPtr instance,
               out AcqROIModeConstants _OutResult_);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Set_ROIMode")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_Set_ROIMode(
               IntPtr instance,
               AcqROIModeConstants mode);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_ToString_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_ToString_(
               IntPtr instance,
               out IntPtr _OutResult_);

         /// <summary>
         /// The export name lists four int32_t references plus const, which matches the four out
         /// Int32 parameters marshaled here.
         /// </summary>
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
               IntPtr instance,
               out Int32 x,
               out Int32 y,
               out Int32 width,
               out Int32 height);

         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
               IntPtr instance,
               Int32 x,
               Int32 y,
               Int32 width,
               Int32 height);

         /// <summary>
         /// I1 marshals the Boolean as one byte instead of the default four-byte Win32 BOOL, so it
         /// has to match a one-byte native bool.
         /// </summary>
         [System.Runtime.InteropServices.DllImport(@"MivaNix.Acquisition.ffi.dll", 
            EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants")]
         public static extern InstanceData
            MivaNix_Acquisition_GenTL_Implementation_Internal_AcqROIGenTL_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
               IntPtr instance,
               AcqROIModeConstants mode,
               [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out Boolean _OutResult_);
      }

      /// <summary>
      /// Hashing the native address gives wrappers around the same native object the same hash
      /// code, and a null handle throws rather than being hashed.
      /// </summary>
      public override int GetHashCode()
      {
         if (Handle == null)
            throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Equality means the same native address; it throws
      /// ObjectDisposedException when either side has a null handle.
      /// </summary>
      public override bool Equals(object obj)
      {
         // A null argument or an object of another type returns false here, before either handle
         // is read.
         if (!(obj is AcqROIGenTL other))
            return false;

         // other.GetHashCode runs first, so a disposed argument throws before this object's handle
         // is read. The address comparison then confirms a hash match. For example, two wrappers
         // made by the internal constructor from handles at one address are equal although they
         // are different C# objects.
         return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
      }

      public static bool operator ==(AcqROIGenTL a, AcqROIGenTL b)
      {
         // Null on the left is handled here because a.Equals would dereference a: null == null is
         // true and null == x is false.
         if (a is null)
            return b is null;

         // If b is null, Equals returns false without throwing; if both handles are null, it
         // throws ObjectDisposedException.
         return a.Equals(b);
      }

      public static bool operator !=(AcqROIGenTL a, AcqROIGenTL b)
      {
         // Built on ==, so both operators follow the same null and disposal rules.
         return !(a == b);
      }
   }
}
