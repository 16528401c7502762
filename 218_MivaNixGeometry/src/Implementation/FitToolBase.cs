using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using Record = MivaNix.Record;

namespace MivaNix.Geometry.Implementation
{
   /// <summary>
   /// Abstract base for fit tools. It adds an input image and record construction to ToolBase.
   /// </summary>
   public abstract class FitToolBase : ToolBase, IRecordConstructor, IObject
   {
      /// <summary>
      /// Bits 7 and 8 are used here, above the four point bits that FitBase uses.
      /// </summary>
      public const long SfInputImage = 1 << 7;
      public const long SfResult = 1 << 8;

      public abstract override IInteropHandle Handle { get; }
      public abstract IImage InputImage { get; set; }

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
      /// A disposed tool with a null Handle throws instead of hashing.
      /// </summary>
      public override int GetHashCode()
      {
         if (null == Handle) throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Tools compare equal when their handle addresses match. A null argument gives false.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (!(obj is FitToolBase other)) return false;
         return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
      }
     

      /// <summary>
      /// The object casts avoid recursion. Two null references compare equal.
      /// </summary>
      public static bool operator ==(FitToolBase a, FitToolBase b)
      {
         if (null == (object)a)
            return (null == (object)b);
         return a.Equals(b);
      }

      public static bool operator !=(FitToolBase a, FitToolBase b)
      {
         return !(a == b);
      }
   }
}
