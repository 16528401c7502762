/*
 * Defines an abstract read-only collection of ISegmentResult offering only reads; a concrete
 * subclass supplies the handle, Count, GetItem, CopyTo, the generic enumerator and a get-only
 * indexer.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System.Collections;
using System.Collections.Generic;
   
   public abstract class ReadOnlyCollectionOfISegmentResultPtr :
      Cognex.Rbbt.IReadOnlyCollection<MivaNix.ELCore.ISegmentResult>
   {


      public abstract Cognex.Rbbt.Interop.IInteropHandle Handle {get;}
      public abstract int Count {get;}
      public abstract MivaNix.ELCore.ISegmentResult GetItem(int index);
#region IReadOnlyCollectionBase/IReadOnlyListBase Overrides
      public abstract void CopyTo(MivaNix.ELCore.ISegmentResult[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ISegmentResult> GetEnumerator();
      public abstract MivaNix.ELCore.ISegmentResult this[int index] { get; }
#endregion

      /// <summary>
      /// Delegates non-generic enumeration to the generic GetEnumerator, keeping both views
      /// identical.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
