/*
 * Defines an abstract collection of ISegmentResult over ChangedEventShareableBase in which a
 * concrete subclass supplies every member except the non-generic enumerator, including the handle.
 * Items are read through GetItem, the indexer or GetEnumerator and changed through Add, Insert,
 * setItem, Move, Remove, RemoveAt and Clear. For each of clear, insert, move, remove and replace
 * there is an -ing and an -ed event, and whether and when they fire is up to the subclass, as is
 * suspending and resuming the Changed event.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System;
using System.Collections;
using System.Collections.Generic;
   
   public abstract class CollectionOfISegmentResultPtr :
      MivaNix.ChangedEventShareableBase, 
      Cognex.Rbbt.ICollection<MivaNix.ELCore.ISegmentResult>
   {


      /// <summary>
      /// Abstract override, so the base class's Handle is whatever each concrete subclass returns.
      /// </summary>
      public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

      public abstract override event System.EventHandler<MivaNix.ChangedEventArgs> Changed;
      
      public abstract event System.EventHandler<System.EventArgs> Clearing;
      public abstract event System.EventHandler<System.EventArgs> Cleared;
      
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ISegmentResult>> InsertingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ISegmentResult>> InsertedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ISegmentResult>> RemovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ISegmentResult>> RemovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ISegmentResult>> ReplacingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ISegmentResult>> ReplacedItem;
      
      public abstract int Count {get;}
      public abstract bool IsReadOnly {get;}
      public abstract long Capacity { get; }
      public abstract override int ChangedEventSuspended {get;}
      public abstract MivaNix.ELCore.ISegmentResult GetItem(int index);
      public abstract void Add(MivaNix.ELCore.ISegmentResult value);
      public abstract void Clear();
      public abstract bool Contains(MivaNix.ELCore.ISegmentResult item);
      public abstract int IndexOf(MivaNix.ELCore.ISegmentResult item);
      public abstract void Insert(int index, MivaNix.ELCore.ISegmentResult value);
      /// <summary>
      /// Declared apart from the indexer's setter with no shared body here, so a subclass
      /// implements both consistently.
      /// </summary>
      public abstract void setItem(int index, MivaNix.ELCore.ISegmentResult value);
      public abstract void Move(int fromIndex, int toIndex);
      public abstract bool Remove(MivaNix.ELCore.ISegmentResult value);
      public abstract void RemoveAt(int index);
      public abstract void Reserve(long index);
      public abstract override void ResumeAndRaiseChangedEvent();
      public abstract override void SuspendChangedEvent();
      public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
      public abstract override string ToString();
      /// <summary>
      /// Single-bit values 1 and 2 that can be combined or tested independently; together they form
      /// 3.
      /// </summary>
      public const long SfItem = 1;
      public const long SfCount = (1 << 1);
      
      public abstract void CopyTo(MivaNix.ELCore.ISegmentResult[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ISegmentResult> GetEnumerator();
      public abstract MivaNix.ELCore.ISegmentResult this[int index] { get; set; }

      /// <summary>
      /// Hands the non-generic enumeration to the abstract generic GetEnumerator, so both
      /// interfaces see one sequence.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
