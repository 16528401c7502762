/*
 * Wraps a native Sobel edge result object that is reached through an interop handle, and exposes
 * its three greyscale images, its type metadata and its text form by calling into a native
 * library. Each accessor checks that the handle is not null and passes this object's native handle
 * to a native entry point. It then turns a reported error into an exception and converts the out
 * value into a managed object or string. Hashing and equality both read Handle.Address, and the
 * equality operators defer to Equals, so identity follows the native object rather than the
 * wrapper.
 */
namespace MivaNix.ImageProcessing
{
   using System;
   using System.Runtime.InteropServices;
   using Cognex.Rbbt;
   using Cognex.Rbbt.Interop;

   public sealed class SobelEdgeResult : ShareableBase, Cognex.Rbbt.IObject
   {
      /// <summary>
      /// This handle is the only state; the members below that check it treat null as disposed and
      /// throw ObjectDisposedException.
      /// </summary>
      private InteropHandle _interopHandle;

      public override IInteropHandle Handle
      {
         get { return _interopHandle; }
      }

      /// <summary>
      /// Stores the handle without checking it, so a null handle passed here makes the later
      /// checked members throw.
      /// </summary>
      internal SobelEdgeResult(InteropHandle handle)
      {
         _interopHandle = handle;
      }

      /// <summary>
      /// Each native entry point returns an InstanceData status and writes its result to an out
      /// parameter; the instance argument is the address produced by Conversion.ToHandle.
      /// </summary>
      private class InteropSupport
      {
         [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeAngleImage")]
         public static extern InstanceData MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeAngleImage(nint instance, out InstanceData _OutResult_);

         [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeMagnitudeImage")]
         public static extern InstanceData MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeMagnitudeImage(nint instance, out InstanceData _OutResult_);

         [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeResult_Get_FinalMagnitudeImage")]
         public static extern InstanceData MivaNix_ImageProcessing_SobelEdgeResult_Get_FinalMagnitudeImage(nint instance, out InstanceData _OutResult_);

         [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeResult_GetTypeMeta_const_")]
         public static extern InstanceData MivaNix_ImageProcessing_SobelEdgeResult_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);

         /// <summary>
         /// Unlike the others, this entry point writes a raw pointer rather than InstanceData, and
         /// ToString hands that pointer to Conversion.GetString.
         /// </summary>
         [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeResult_ToString_")]
         public static extern InstanceData MivaNix_ImageProcessing_SobelEdgeResult_ToString_(nint instance, out nint _OutResult_);
      }

      public Image8Grey EdgeAngleImage
      {
         get
         {
            if ((object)_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData;
            InstanceData _OutResult_;
            _instanceData = InteropSupport.MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeAngleImage(Conversion.ToHandle((IObject)this), out _OutResult_);
            // An error is raised before _OutResult_ is converted, so a failed native call never
            // reaches GetObject.
            _instanceData.ThrowIfError();
            // Every read of the property makes a new native call and a new conversion; nothing is
            // cached on the managed side.
            return Conversion.GetObject<Image8Grey>(_OutResult_);
         }
      }

      public Image8Grey EdgeMagnitudeImage
      {
         get
         {
            if ((object)_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData;
            InstanceData _OutResult_;
            _instanceData = InteropSupport.MivaNix_ImageProcessing_SobelEdgeResult_Get_EdgeMagnitudeImage(Conversion.ToHandle((IObject)this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Conversion.GetObject<Image8Grey>(_OutResult_);
         }
      }

      public Image8Grey FinalMagnitudeImage
      {
         get
         {
            if ((object)_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData;
            InstanceData _OutResult_;
            _instanceData = InteropSupport.MivaNix_ImageProcessing_SobelEdgeResult_Get_FinalMagnitudeImage(Conversion.ToHandle((IObject)this), out _OutResult_);
            _instanceData.ThrowIfError();
            return Conversion.GetObject<Image8Grey>(_OutResult_);
         }
      }

      public override MivaNix.Meta.TypeMeta GetTypeMeta()
      {
         if ((object)_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         InstanceData _instanceData;
         InstanceData _OutResult_;
         _instanceData = InteropSupport.MivaNix_ImageProcessing_SobelEdgeResult_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out _OutResult_);
         _instanceData.ThrowIfError();
         return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
      }

      public override string ToString()
      {
         if ((object)_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         InstanceData _instanceData;
         nint _OutResult_;
         _instanceData = InteropSupport.MivaNix_ImageProcessing_SobelEdgeResult_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
         _instanceData.ThrowIfError();
         return Conversion.GetString(_OutResult_);
      }

      public override int GetHashCode()
      {
         if ((object)Handle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // Hashing the native address keeps this consistent with Equals, since two wrappers of the
         // same native object hash alike.
         return Handle.Address.GetHashCode();
      }

      public override bool Equals(Object obj)
      {
         // A null argument or an object of another type returns false before the disposed check,
         // so these cases do not throw even when this instance is disposed.
         if (obj == null)
         {
            return false;
         }
         SobelEdgeResult other = obj as SobelEdgeResult;
         if ((object)other == null)
         {
            return false;
         }
         // Equality rests on the native address, so only wrappers around the same native object
         // compare equal; a disposed operand throws here.
         if ((object)Handle == null || (object)other.Handle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         return Handle.Address.Equals(other.Handle.Address);
      }

      public static bool operator == (SobelEdgeResult a, SobelEdgeResult b)
      {
         // Two null references compare equal, and a null left operand with a non-null right
         // operand compares unequal without calling Equals. When a is non-null, Equals runs and
         // throws if either handle is null.
         if ((object)a == null)
         {
            return (object)b == null;
         }
         return a.Equals(b);
      }

      public static bool operator != (SobelEdgeResult a, SobelEdgeResult b)
      {
         // Defined as the negation of ==, so it throws in the same disposed cases.
         return !(a == b);
      }
   }
}
