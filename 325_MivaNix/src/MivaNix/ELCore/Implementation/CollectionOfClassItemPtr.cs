/*
 * Defines an abstract, change-notifying collection of ClassItem in which every member except the
 * non-generic enumerator is abstract, so a concrete subclass supplies all storage and behaviour
 * behind its Handle. Callers read items through GetItem, the indexer or the generic enumerator,
 * and change them through Add, Insert, setItem, Move, Remove, RemoveAt and Clear. Each kind of
 * change has a paired -ing and -ed event, and when they are raised is left to the subclass, as are
 * change-event suspension and resumption.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System;
using System.Collections;
using System.Collections.Generic;
   
   public abstract class CollectionOfClassItemPtr :
      MivaNix.ChangedEventShareableBase, 
      Cognex.Rbbt.ICollection<MivaNix.ELCore.ClassItem>
   {


      /// <summary>
      /// Overridden as abstract, so the handle the base class exposes must come from each concrete
      /// subclass.
      /// </summary>
      public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

      public abstract override event System.EventHandler<MivaNix.ChangedEventArgs> Changed;
      
      public abstract event System.EventHandler<System.EventArgs> Clearing;
      public abstract event System.EventHandler<System.EventArgs> Cleared;
      
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ClassItem>> InsertingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ClassItem>> InsertedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ClassItem>> RemovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ClassItem>> RemovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ClassItem>> ReplacingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ClassItem>> ReplacedItem;
      
      public abstract int Count {get;}
      public abstract bool IsReadOnly {get;}
      public abstract long Capacity { get; }
      public abstract override int ChangedEventSuspended {get;}
      public abstract MivaNix.ELCore.ClassItem GetItem(int index);
      public abstract void Add(MivaNix.ELCore.ClassItem value);
      public abstract void Clear();
      public abstract bool Contains(MivaNix.ELCore.ClassItem item);
      public abstract int IndexOf(MivaNix.ELCore.ClassItem item);
      public abstract void Insert(int index, MivaNix.ELCore.ClassItem value);
      /// <summary>
      /// Sits beside the indexer's setter with nothing here linking the two, so a subclass
      /// implements both and must keep them in step.
      /// </summary>
      public abstract void setItem(int index, MivaNix.ELCore.ClassItem value);
      public abstract void Move(int fromIndex, int toIndex);
      public abstract bool Remove(MivaNix.ELCore.ClassItem value);
      public abstract void RemoveAt(int index);
      public abstract void Reserve(long index);
      public abstract override void ResumeAndRaiseChangedEvent();
      public abstract override void SuspendChangedEvent();
      public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
      public abstract override string ToString();
      /// <summary>
      /// SfItem and SfCount are the single bits 1 and 2, so they combine without overlap: SfItem |
      /// SfCount is 3.
      /// </summary>
      public const long SfItem = 1;
      public const long SfCount = (1 << 1);
      
      public abstract void CopyTo(MivaNix.ELCore.ClassItem[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ClassItem> GetEnumerator();
      public abstract MivaNix.ELCore.ClassItem this[int index] { get; set; }

      /// <summary>
      /// Forwards the non-generic enumerator to the abstract generic one, so a subclass writes
      /// enumeration once and both interfaces yield the same items.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
