/*
 * Abstract base for an editable point list tied to an interop handle: subclasses supply the
 * handle, the point count, an ignore count and per-index read, write and delete access, while this
 * class takes hashing and equality from the handle's address, so two wrappers with the same
 * address compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry.Implementation
{
   public abstract class FitBase : ChangedEventShareableBase, IHaveFakePropertyMeta, IObject
   {
      /// <summary>
      /// The Sf masks are the distinct bits 1, 2, 4 and 8, so any set of them can be ORed into one
      /// long.
      /// </summary>
      public const long SfNumPoints    = 1 << 0;
      public const long SfGetX         = 1 << 1;
      public const long SfGetY         = 1 << 2;
      public const long SfNumToIgnore  = 1 << 3;

      public abstract override IInteropHandle Handle { get; }

      public abstract int NumPoints { get; set; }
      public abstract int NumToIgnore { get; set; }

      public abstract void AddPoint(double x, double y);
      public abstract void DeletePoint(int index);
      public abstract void GetPoint(int index, out double x, out double y);
      public abstract double GetX(int index);
      public abstract double GetY(int index);
      public abstract void SetPoint(int index, double x, double y);
      public abstract void SetX(int index, double value);
      public abstract void SetY(int index, double value);

      public override int GetHashCode()
      {
         // A null Handle throws ObjectDisposedException rather than yielding a hash.
         if (null == Handle) throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Two instances are equal when their handle addresses match. A null argument is never
      /// equal.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (!(obj is FitBase other)) return false;
         // Comparing hashes first calls GetHashCode on both sides, so a null handle on either
         // throws; the address test then settles hash collisions.
         return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
      }
     

      public static bool operator ==(FitBase a, FitBase b)
      {
         // Casting to object keeps the check from re-entering this operator; two nulls are equal,
         // and a null right side gives false through Equals.
         if (null == (object)a)
            return (null == (object)b);
         return a.Equals(b);
      }

      public static bool operator !=(FitBase a, FitBase b)
      {
         return !(a == b);
      }
   }
}
