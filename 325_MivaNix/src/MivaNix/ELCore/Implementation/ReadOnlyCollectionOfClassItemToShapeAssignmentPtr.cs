/*
 * Defines an abstract read-only collection of ClassItemToShapeAssignment with no mutation members;
 * a concrete subclass provides the handle, Count, GetItem, CopyTo, enumeration and the get-only
 * indexer.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System.Collections;
using System.Collections.Generic;
   
   public abstract class ReadOnlyCollectionOfClassItemToShapeAssignmentPtr :
      Cognex.Rbbt.IReadOnlyCollection<MivaNix.ELCore.ClassItemToShapeAssignment>
   {


      public abstract Cognex.Rbbt.Interop.IInteropHandle Handle {get;}
      public abstract int Count {get;}
      public abstract MivaNix.ELCore.ClassItemToShapeAssignment GetItem(int index);
#region IReadOnlyCollectionBase/IReadOnlyListBase Overrides
      public abstract void CopyTo(MivaNix.ELCore.ClassItemToShapeAssignment[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ClassItemToShapeAssignment> GetEnumerator();
      public abstract MivaNix.ELCore.ClassItemToShapeAssignment this[int index] { get; }
#endregion

      /// <summary>
      /// Explicit non-generic enumerator that returns the generic one, so subclasses implement
      /// enumeration once.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
