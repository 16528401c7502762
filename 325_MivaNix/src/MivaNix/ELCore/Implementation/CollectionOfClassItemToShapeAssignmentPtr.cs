/*
 * Defines an abstract collection of ClassItemToShapeAssignment built on ChangedEventShareableBase,
 * where every member apart from the non-generic enumerator is abstract and a concrete subclass
 * must provide the handle, the item access and every mutation. Reads go through GetItem, the
 * indexer or GetEnumerator; changes go through Add, Insert, setItem, Move, Remove, RemoveAt, Clear
 * and Reserve. Clear, insert, move, remove and replace each come with a pair of events named for
 * before and after, but nothing here raises them, so their timing and arguments are decided
 * entirely by the subclass.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore.Implementation
{
using System;
using System.Collections;
using System.Collections.Generic;
   
   public abstract class CollectionOfClassItemToShapeAssignmentPtr :
      MivaNix.ChangedEventShareableBase, 
      Cognex.Rbbt.ICollection<MivaNix.ELCore.ClassItemToShapeAssignment>
   {


      /// <summary>
      /// Re-declared abstract over the base class's Handle, leaving each concrete subclass to
      /// supply it.
      /// </summary>
      public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

      public abstract override event System.EventHandler<MivaNix.ChangedEventArgs> Changed;
      
      public abstract event System.EventHandler<System.EventArgs> Clearing;
      public abstract event System.EventHandler<System.EventArgs> Cleared;
      
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> InsertingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> InsertedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> RemovingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> RemovedItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> ReplacingItem;
      public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.ELCore.ClassItemToShapeAssignment>> ReplacedItem;
      
      public abstract int Count {get;}
      public abstract bool IsReadOnly {get;}
      public abstract long Capacity { get; }
      public abstract override int ChangedEventSuspended {get;}
      public abstract MivaNix.ELCore.ClassItemToShapeAssignment GetItem(int index);
      public abstract void Add(MivaNix.ELCore.ClassItemToShapeAssignment value);
      public abstract void Clear();
      public abstract bool Contains(MivaNix.ELCore.ClassItemToShapeAssignment item);
      public abstract int IndexOf(MivaNix.ELCore.ClassItemToShapeAssignment item);
      public abstract void Insert(int index, MivaNix.ELCore.ClassItemToShapeAssignment value);
      /// <summary>
      /// Separate from the indexer's set accessor; both are abstract, so an implementation has to
      /// define each and make them agree.
      /// </summary>
      public abstract void setItem(int index, MivaNix.ELCore.ClassItemToShapeAssignment value);
      public abstract void Move(int fromIndex, int toIndex);
      public abstract bool Remove(MivaNix.ELCore.ClassItemToShapeAssignment value);
      public abstract void RemoveAt(int index);
      /// <summary>
      /// Takes a long, matching Capacity's type rather than Count's int.
      /// </summary>
      public abstract void Reserve(long index);
      public abstract override void ResumeAndRaiseChangedEvent();
      public abstract override void SuspendChangedEvent();
      public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
      public abstract override string ToString();
      /// <summary>
      /// The two constants occupy distinct bits, 1 and 2, so either can be tested or ORed with the
      /// other, giving 3, without clashing.
      /// </summary>
      public const long SfItem = 1;
      public const long SfCount = (1 << 1);
      
      public abstract void CopyTo(MivaNix.ELCore.ClassItemToShapeAssignment[] array, int arrayIndex);
      public abstract System.Collections.Generic.IEnumerator<MivaNix.ELCore.ClassItemToShapeAssignment> GetEnumerator();
      public abstract MivaNix.ELCore.ClassItemToShapeAssignment this[int index] { get; set; }

      /// <summary>
      /// Explicit IEnumerable implementation that simply returns the generic enumerator, so only
      /// the generic one needs writing.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
