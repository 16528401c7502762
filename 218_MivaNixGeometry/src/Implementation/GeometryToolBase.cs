/*
 * Abstract tool base holding an input image, whose hashing and equality come from the interop
 * handle's address; SfInputImage is the mask 1 << 7.
 */
using System;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;

namespace MivaNix.Geometry.Implementation
{
   public abstract class GeometryToolBase : ToolBase
   {
      public const long SfInputImage = 1 << 7;
      public abstract override IInteropHandle Handle { get; }
      public abstract IImage InputImage { get; set; }
      public override int GetHashCode()
      {
         if (null == Handle) throw new ObjectDisposedException("Handle");
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Equality is decided by handle addresses.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (null == obj) return false;
         GeometryToolBase other = obj as GeometryToolBase;
         if (null == (object)other) return false;
         // A type mismatch returns false, but once both are tools a null handle on either side
         // throws ObjectDisposedException instead.
         if (null == Handle || null == other.Handle) throw new ObjectDisposedException("Handle");
         return Handle.Address.Equals(other.Handle.Address);
      }
     

      public static bool operator ==(GeometryToolBase a, GeometryToolBase b)
      {
         // The object casts keep the null checks from calling this operator recursively.
         if (null == (object)a)
            return (null == (object)b);
         return a.Equals(b);
      }

      public static bool operator !=(GeometryToolBase a, GeometryToolBase b)
      {
         return !(a == b);
      }
   }
}
