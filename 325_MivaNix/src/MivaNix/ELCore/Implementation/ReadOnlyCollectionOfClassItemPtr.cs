/*
 * Defines an abstract read-only view over ClassItem where a subclass supplies the handle, Count,
 * GetItem, CopyTo, the generic enumerator and a get-only indexer.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System.Collections;
using System.Collections.Generic;
   
   public abstract class ReadOnlyCollectionOfClassItemPtr :
      Cognex.Rbbt.IReadOnlyCollection<MivaNix.ELCore.ClassItem>
   {


      public abstract Cognex.Rbbt.Interop.IInteropHandle Handle {get;}
      public abstract int Count {get;}
      public abstract MivaNix.ELCore.ClassItem GetItem(int index);
#region IReadOnlyCollectionBase/IReadOnlyListBase Overrides
      public abstract void CopyTo(MivaNix.ELCore.ClassItem[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ClassItem> GetEnumerator();
      public abstract MivaNix.ELCore.ClassItem this[int index] { get; }
#endregion

      /// <summary>
      /// Forwards to the generic GetEnumerator, so the non-generic interface yields the same items.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
