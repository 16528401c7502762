/*
 * Keeps an ordered list of integer IDs that point at other operators in the owning operator's
 * parent collection, and resolves those IDs on each read into operator names or result shapes
 * through that parent. Inputs are added by name or by operator instance, and removed by index,
 * name or operator. Each successful add or remove raises one change notification that covers both
 * the names and the shapes properties. Almost every lookup goes through mOperatorBase.Parent, so
 * the owning operator must belong to a collection before inputs are added or named. Disposal drops
 * the held references.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
   using Cognex.VisionPro.Implementation;

   /// <summary>
   /// Cog3DRangeImageCrossSectionOperatorMultipleInputs object.</summary>
   [Serializable()]

   public class Cog3DRangeImageCrossSectionOperatorMultipleInputs : 
    CogSerializableChangedEventBase, 
    IDisposable
   {

      #region Public Constants

      /// <summary>
      /// Change flags are single bits shifted from Sf0: names use bit 0 (value 1), shapes use bit 1
      /// (value 2), and derived classes start at bit 2 (value 4). This lets flags be OR-ed together
      /// without overlap.
      /// </summary>
      private const long Sf0 = 1L;

      /// <summary>
      /// Sets the InputOperatorNames property.</summary>
      public const long SfInputOperatorNames = Sf0 << 0;

      /// <summary>
      /// Sets the InputShapes property.</summary>
      public const long SfInputShapes = Sf0 << 1;

      /// <summary>
      /// For use by derived classes.</summary>
      protected const long SfNextSf = Sf0 << 2;
      #endregion Public Constants

      #region Private Fields       

      /// <exclude/>        
      [NonSerialized()] private bool mIsDisposed;
      
      /// <summary>
      /// The list holds IDs rather than operator references, so inputs are re-resolved against the
      /// parent collection at every read. Order is insertion order, and AddInputByOperator rejects
      /// duplicates.
      /// </summary>
      private CogSerializableCollectionBase<int> mInputOperatorIDs;
      /// <summary>
      /// This is the owning operator; its Parent collection is used for every ID-to-name,
      /// ID-to-index and ID-to-result lookup.
      /// </summary>
      private Cog3DRangeImageCrossSectionOperatorBase mOperatorBase;
      #endregion Private Fields

      #region Serialization
	
      #region Protected/Private Serialization Constructors

      /// <exclude/>
      
      protected Cog3DRangeImageCrossSectionOperatorMultipleInputs(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
      {}

      #endregion Protected/Private Serialization Constructors

      #region Deep-Copy Constructors
	  
      /// <exclude/>
      
      public Cog3DRangeImageCrossSectionOperatorMultipleInputs(Cog3DRangeImageCrossSectionOperatorMultipleInputs other)
      {
         // The owning operator reference is shared with the source. The ID list is rebuilt into a
         // new collection, so later adds or removes on either object do not affect the other.
         this.mOperatorBase = other.mOperatorBase;
         this.mInputOperatorIDs = new CogSerializableCollectionBase<int>();
         for(int ix=0; ix < other.mInputOperatorIDs.Count; ++ix)
         {
            this.mInputOperatorIDs.Add(other.mInputOperatorIDs[ix]);
         }
      }   
      #endregion Deep-Copy Constructors

      #endregion Serialization

      #region Constructors

        
      /// <summary>
      /// Create a Cog3DRangeImageCrossSectionOperatorMultipleInputs object with the default parameters.</summary>
      
      public Cog3DRangeImageCrossSectionOperatorMultipleInputs(Cog3DRangeImageCrossSectionOperatorBase op) 
      {
         this.mIsDisposed = false;
         this.mInputOperatorIDs = null; 
         this.mOperatorBase = op;
         this.mInputOperatorIDs = new CogSerializableCollectionBase<int>();	    
               
      }


      #endregion

      private void ReleaseManagedResources()
      {
         // The guard makes repeated Dispose calls harmless. After this, InputShapes and
         // InputOperatorNames throw ObjectDisposedException.
         if (!this.mIsDisposed)
         {
            this.mOperatorBase = null;
            this.mInputOperatorIDs = null;
            this.mIsDisposed = true;
         }
      }
      

      #region Method
      
      /// <summary>
      /// Check if the input shapes are availiable.</summary>
      /// <remarks>
      /// Check if the input shapes are availiable.</remarks> 
      
      [return:MarshalAs(UnmanagedType.U1)]
      public bool InputAvailable()
      {
         bool retVal = false;
         // An empty input list returns false, so availability requires at least one input and a
         // non-null resolved shape for every input. For example, with IDs [3, 7], if operator 7's
         // result is not an ICogShape, shapes[1] is null and the method returns false.
         if(this.mInputOperatorIDs.Count > 0)
         {
            retVal = true;
            // InputShapes builds a new collection on every call, so it is fetched once before the
            // loop instead of once per index.
            CogSerializableCollectionBase<ICogShape> shapes = this.InputShapes;
            for(int ix = 0; ix < this.mInputOperatorIDs.Count; ++ix)
            {
               if(shapes[ix] == null)
               {      
	               retVal = false;
	               break;
               }
            }
         }
         return retVal;   
      }

      #endregion Method

      #region Properties

      /// <summary>
      /// Get the input shapes.</summary>
      /// <remarks>
      /// Get the input shapes.</remarks> 
      public CogSerializableCollectionBase<ICogShape> InputShapes
      {
         
         get
         { 
            if (this.mIsDisposed) throw new System.ObjectDisposedException("InputShapes");
            CogSerializableCollectionBase<ICogShape> shapes = new CogSerializableCollectionBase<ICogShape>();
             
            for(int ix=0; ix < this.mInputOperatorIDs.Count; ++ix)
            {
               // The `as` cast turns a missing or non-shape result into null rather than throwing.
               // This keeps shapes index-aligned with mInputOperatorIDs.
               ICogShape shp = this.mOperatorBase.Parent.ResultObject(this.mInputOperatorIDs[ix]) as ICogShape;
               shapes.Add(shp);
            }

            return shapes;   
         }
      }


      /// <summary>
      /// Get the list of input operator names.</summary>
      /// <remarks>The operator names need to be added with AddInputByName method for other operators that are next in the Tool Chain.</remarks> 
      [CogFilterThreshold(CogFilterThresholdConstants.Null, CogFilterThresholdConstants.Null, CogFilterThresholdConstants.Null, CogFilterThresholdConstants.xB, CogFilterThresholdConstants.xH)]
      
		public string[] InputOperatorNames
		{
			
         get
         { 
            if (this.mIsDisposed) throw new System.ObjectDisposedException("InputOperatorNames");
            if (this.mOperatorBase.Parent == null)
               throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));

            // Entry ix of this array names the same input as entry ix of InputShapes.
            string[] retVal = new string[this.mInputOperatorIDs.Count];
    
            for(int ix=0; ix < this.mInputOperatorIDs.Count; ++ix)
            {
               retVal[ix] = this.mOperatorBase.Parent.Name(this.mInputOperatorIDs[ix]);
            }
            return retVal;   
         }
      }
      
      #endregion Properties

      #region Methods
      
      /// <summary>
      /// Adds a new operator as an input to the current operator, based on its name.</summary>
      public void AddInputByName(string name)
      {
         if (this.mOperatorBase.Parent == null)
            throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));

         // InternalID returns -1 when no operator in the parent has this name, and that case is
         // rejected below.
         int iID = this.mOperatorBase.Parent.InternalID(name);
         if (iID == -1)
            throw new System.ArgumentException(string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkInputOperatorDoesNotExist), name), "Operator");
         
         // The ID is turned into a position with OperatorIndex and the operator is fetched from
         // there. The duplicate and membership checks then run in AddInputByOperator.
         this.AddInputByOperator(this.mOperatorBase.Parent[this.mOperatorBase.Parent.OperatorIndex(iID)]);
      }      

      /// <summary>
      /// Adds a new operator as an input to the current operator, based on an operator instance.</summary>
      public void AddInputByOperator(Cog3DRangeImageCrossSectionOperatorBase op)
      {
         if (this.mOperatorBase.Parent == null)
            throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));

         if (op==null)
            throw new System.ArgumentNullException("Operator");

         // Duplicates are found by a linear scan on the ID. For example, adding the operator with
         // ID 5 a second time throws ArgumentException, and the list is left unchanged.
         int opID = op.InternalID;
         for (int ix=0; ix < this.mInputOperatorIDs.Count; ++ix)
            if (this.mInputOperatorIDs[ix] == opID)
               throw new System.ArgumentException(string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkInputOperatorAlreadyInTheList), op.Name), "Operator");


         // OperatorIndex returns -1 when the operator's ID is not in this parent collection, so
         // operators from a different collection are rejected.
         if (this.mOperatorBase.Parent.OperatorIndex(opID) == -1)
            throw new System.ArgumentException(string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkInputOperatorDoesNotExist), op.Name), "Operator");
         
         this.mInputOperatorIDs.Add(opID);
         FireOnChange();
      }      
      
      /// <summary>
      /// Removes the input at the specified index.</summary>
      public void RemoveInputAtIndex(int index)
      {
         // Valid indices run from 0 to Count-1. A negative index or one at or beyond Count throws
         // before the list is touched.
         if (index < 0)
            throw new System.ArgumentOutOfRangeException("Index");
         
         if (index >= this.mInputOperatorIDs.Count)
            throw new System.ArgumentOutOfRangeException("Index");

         this.mInputOperatorIDs.RemoveAt(index);
         FireOnChange();
      }


      /// <summary>
      /// Removes the input identified with the specified name.</summary>
      public void RemoveInputByName(string name)
      {
         if (this.mOperatorBase.Parent == null)
            throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));

         int iID = this.mOperatorBase.Parent.InternalID(name);
         if (iID == -1)
            throw new System.ArgumentException(string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkInputOperatorDoesNotExist), name), "Operator");

         // If the name exists in the parent but is not an input, nothing is removed and no change
         // is raised. Stopping at the first match is enough because adds never store the same ID
         // twice.
         for (int ix=0; ix < this.mInputOperatorIDs.Count; ++ix)
            if (this.mInputOperatorIDs[ix] == iID)
            {
               this.RemoveInputAtIndex(ix);
               break;
            }            
      }      
      
      
      /// <summary>
      /// Removes the input identified with the specified operator.</summary>
      public void RemoveInputByOperator(Cog3DRangeImageCrossSectionOperatorBase op)
      {
         if (op==null)
            throw new System.ArgumentNullException("Operator");
         
         // Removal goes through the operator's Name, so it matches whichever operator the parent
         // resolves that name to.
         this.RemoveInputByName(op.Name);
      }         

      #endregion Methods

      #region Serialization Support
      
      private void FireOnChange()
      {
         // Both flags are raised together because names and shapes are both derived from the same
         // ID list.
         OnChanged(SfInputOperatorNames | SfInputShapes);
      }


      /// <exclude/>
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
	    // When disposing is false nothing is released, since the object's state consists only of
	    // managed references.
	    if(disposing)
        {
	      ReleaseManagedResources();
	    }
      }

      /// <exclude/>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      
      #endregion Serialization Support
   }
}
