#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
   
   /// <summary>
   /// Read-only view over a training data list held by the native engine; every member forwards to the
   /// native library through the handle.
   /// </summary>
   public sealed class TrainDataCollection :
      MivaNix.ELCore.Implementation.ReadOnlyCollectionOfTrainDataPtr,
      Cognex.Rbbt.IObject
   {
      private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
      public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
      internal TrainDataCollection(Cognex.Rbbt.Interop.InteropHandle handle) { _interopHandle = handle; }
      
      public override int Count
      {
         get
         {
            // A null handle is treated as disposed, so each accessor checks it before calling
            // native code.
            if (_interopHandle == null)
               throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData __Error;
            int __Result;
            // The native call reports failure through the returned error record rather than by
            // throwing.
            __Error = InteropSupport.MivaNix_ELCore_TrainDataCollection_Get_Count(
               Cognex.Rbbt.Interop.Conversion.ToHandle(this), out  __Result);
            // Must run before the out value is used, since the value may not be set when the call
            // fails.
            __Error.ThrowIfError();
            return __Result;
         }
      }
   
      
      public MivaNix.IImage BoundedInputImage
      {
         get
         {
            if (_interopHandle == null)
               throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData __Error;
            Cognex.Rbbt.Interop.InstanceData __Result;
            __Error = InteropSupport.MivaNix_ELCore_TrainDataCollection_Get_BoundedInputImage(
               Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __Result);
            __Error.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(__Result));
         }
      }

      /// <summary>
      /// The index goes to native code unchecked; range errors only arrive through the returned
      /// error record.
      /// </summary>
      public override MivaNix.ELCore.TrainData GetItem(int index)
      {
         if (_interopHandle == null)
            throw new System.ObjectDisposedException("Handle");
         Cognex.Rbbt.Interop.InstanceData __Error;
         Cognex.Rbbt.Interop.InstanceData __Result;
         __Error = InteropSupport.MivaNix_ELCore_TrainDataCollection_Item_0_int32_tconst_(
            Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out __Result);
         __Error.ThrowIfError();
         return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.TrainData>(__Result));
      }


      /// <summary>
      /// The hash is the native address, so two wrappers around the same native object hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         if (Handle == null)
            throw new System.ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }
      
      public override bool Equals(object obj)
      {
         if (!(obj is TrainDataCollection other))
            return false;
         // Equality compares native addresses, so only a wrapper at this address counts as equal.
         return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
      }
      
      public static bool operator ==(MivaNix.ELCore.TrainDataCollection a, MivaNix.ELCore.TrainDataCollection b)
      {
         // The casts to object keep these null checks from calling this operator again.
         return (object)a == null ? (object)b == null : a.Equals(b);
      }
      
      public static bool operator !=(MivaNix.ELCore.TrainDataCollection a, MivaNix.ELCore.TrainDataCollection b)
      {
         return !(a == b);
      }
      
      /// <summary>
      /// Debugger display that shows the items as a flat array; a null target shows as empty.
      /// </summary>
      internal class DebugView
      {
         public DebugView(IEnumerable<MivaNix.ELCore.TrainData> t) { _target = t; }
         private IEnumerable<MivaNix.ELCore.TrainData> _target;
         [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
         public MivaNix.ELCore.TrainData[] Items
         {
            get { return _target != null ? _target.ToArray() : new MivaNix.ELCore.TrainData[0]; }
         }
      }
#region CollectionOfCoreRbbtObjectPtr Overrides
      public override void CopyTo(MivaNix.ELCore.TrainData[] array, int arrayIndex)
      {
         if (array == null)  throw new System.ArgumentNullException("array");
         if (arrayIndex < 0)  throw new System.ArgumentOutOfRangeException("arrayIndex");
         if (arrayIndex > array.Length)  throw new System.ArgumentOutOfRangeException("arrayIndex");
         // Rejects a destination too short before anything is written, so a failing copy leaves
         // the array untouched.
         if (array.Length-arrayIndex < Count)  throw new System.ArgumentOutOfRangeException("arrayIndex");

         // Count is read once; each read is a native call, and the loop bound must stay fixed.
         int count = Count;
         for (int i = 0; i < count; ++i)
            array[arrayIndex+i] = GetItem(i);
      }
      
      public override System.Collections.Generic.IEnumerator<MivaNix.ELCore.TrainData> GetEnumerator()
      {
         // Count is taken once when enumeration starts, so items added or removed later are not
         // reflected.
         int count = Count;
         for(int i = 0; i < count; ++i)
            yield return GetItem(i);
      }
      public override MivaNix.ELCore.TrainData this[int index]
      {
         get { return GetItem(index); }
      }
#endregion


      private class InteropSupport
      {
      
      
      
         [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll", EntryPoint = "MivaNix_ELCore_TrainDataCollection_Get_Count")]
         public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_TrainDataCollection_Get_Count(System.IntPtr instance, out int _OutResult_);

         [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll", EntryPoint = "MivaNix_ELCore_TrainDataCollection_Get_BoundedInputImage")]
         public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_TrainDataCollection_Get_BoundedInputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

         [System.Runtime.InteropServices.DllImport("MivaNix.ELCore.ffi.dll", EntryPoint = "MivaNix_ELCore_TrainDataCollection_Item_0_int32_tconst_")]
         public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ELCore_TrainDataCollection_Item_0_int32_tconst_(
            System.IntPtr instance, System.Int32 index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);



      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
