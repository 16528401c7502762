/*
 * Defines an abstract read-only collection of TrainData; a concrete subclass supplies the handle,
 * Count, GetItem, CopyTo, the generic enumerator and the get-only indexer.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System.Collections;
using System.Collections.Generic;
   
   public abstract class ReadOnlyCollectionOfTrainDataPtr :
      Cognex.Rbbt.IReadOnlyCollection<MivaNix.ELCore.TrainData>
   {


      public abstract Cognex.Rbbt.Interop.IInteropHandle Handle {get;}
      public abstract int Count {get;}
      public abstract MivaNix.ELCore.TrainData GetItem(int index);
#region IReadOnlyCollectionBase/IReadOnlyListBase Overrides
      public abstract void CopyTo(MivaNix.ELCore.TrainData[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.TrainData> GetEnumerator();
      public abstract MivaNix.ELCore.TrainData this[int index] { get; }
#endregion

      /// <summary>
      /// Returns the generic enumerator, so both enumeration interfaces produce the same items.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
