using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using Record = MivaNix.Record;

namespace MivaNix.Geometry.Implementation
{
   /// <summary>
   /// Abstract base for read-only fit results. It exposes per-point coordinates, used state and
   /// distance, plus the RMS error.
   /// </summary>
   public abstract class FitResultBase : ShareableBase, IHaveFakePropertyMeta, IObject, IRecordConstructor
   {
      public abstract override IInteropHandle Handle { get; }
      public abstract int NumPoints { get; }
      public abstract double RMSError { get; }
      public abstract double GetX(int index);
      public abstract double GetY(int index);
      public abstract bool GetUsed(int index);
      public abstract double GetDistance(int index);
      /// <summary>
      /// Returns all four per-point values in one call for the point at index.
      /// </summary>
      public abstract void GetXYUsedDistance(int index, out double x, out double y, out bool used, out double distance);

      /// <summary>This function creates an RbbtRecord containing annotation information.</summary>
      /// <param name="record">RbbtRecord to contain the constructed information.</param>
      /// <param name="flags">Flags defining what information to record.</param>
      public abstract void ConstructAnnotation(Record @record, int flags);
      /// <summary>This function creates an RbbtRecord containing content information.</summary>
      /// <param name="record">RbbtRecord to contain the constructed information.</param>
      /// <param name="flags">Flags defining what information to record.</param>
      public abstract void ConstructContent(Record @record, int flags);
      /// <summary>This function creates an RbbtRecord containing sub-record information.</summary>
      /// <param name="record">RbbtRecord to contain the constructed information.</param>
      /// <param name="flags">Flags defining what information to record.</param>
      public abstract void ConstructSubRecords(Record @record, int flags);
      /// <summary>
      /// Hashes the native handle address. Throws ObjectDisposedException once the handle is gone.
      /// </summary>
      public override int GetHashCode()
      {
         if (null == Handle) throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Equality depends on matching handle addresses. Null is never equal.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (!(obj is FitResultBase other)) return false;
         return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
      }
     

      /// <summary>
      /// The object casts keep the null checks from calling this operator again. Both null gives
      /// true.
      /// </summary>
      public static bool operator ==(FitResultBase a, FitResultBase b)
      {
         if (null == (object)a)
            return (null == (object)b);
         return a.Equals(b);
      }

      /// <summary>
      /// Defined as the negation of the equality operator so the two always agree.
      /// </summary>
      public static bool operator !=(FitResultBase a, FitResultBase b)
      {
         return !(a == b);
      }
   }
}
