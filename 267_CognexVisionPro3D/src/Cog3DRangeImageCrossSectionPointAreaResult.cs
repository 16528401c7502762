using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
   using Cognex.VisionPro.Implementation;
	
   /// <summary>
   /// Cog3DRangeImageCrossSectionPointAreaResult object.</summary>
   [Serializable(),
       Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionPointAreaResultEditV2, Cognex.VisionPro3D.Controls "
						+ ", Version=91.0.0.0 "
						+ ", Culture=neutral, PublicKeyToken=ef0f902af9dee505",
			   "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]


   public class Cog3DRangeImageCrossSectionPointAreaResult : 
    Cog3DRangeImageCrossSectionOperatorBase 
   {
	   
      #region Public Constants       
		   
		   /// <summary>
		   /// The bits start at 2048 (bit 11) to stay clear of flags used by the base operator.
		   /// Example: SfArea = 2048 &lt;&lt; 4 = 32768, and SfNextSf = 65536.
		   /// </summary>
		   private const long Sf0 = 2048L;

		   /// <summary>
		   /// Sets the PointType property.</summary>
		   public const long SfPointType = Sf0 << 0;
      
		   /// <summary>
		   /// Sets the Point property.</summary>
		   public const long SfPoint = Sf0 << 1;
      
		   /// <summary>
		   /// Sets the PointInImage property.</summary>
		   public const long SfPointInImage = Sf0 << 2;
      
		   /// <summary>
		   /// Sets the PointInImage3D property.</summary>
		   public const long SfPointInImage3D = Sf0 << 3;
      
		   /// <summary>
		   /// Sets the Area property.</summary>
		   public const long SfArea = Sf0 << 4;
      
		   /// <summary>
		   /// For use by derived classes.</summary>
		   protected const long SfNextSf = Sf0 << 5;
      #endregion Public Constants

      #region Private Fields       

      /// <exclude/>        
      [NonSerialized()] private bool mIsDisposed;
      
      /// <summary>
      /// Holds the parent's internal ID of the area operator, not its index. -1 means no area
      /// chosen, so Parent.Name and OperatorIndex get -1 until Area is set.
      /// </summary>
      private int mAreaResult;            

      private Cog3DRangeImageCrossSectionAreaPointTypeConstants mPointType;      	
      /// <summary>
      /// Holds the last styled marker built in CreateResultGraphics. ClearResults resets it so the
      /// next run rebuilds it from fresh results.
      /// </summary>
      private CogPointMarker mCachedPoint;
      private static string strName = "PointAreaResult";
      #endregion Private Fields

      #region Serialization
	
      #region Protected/Private Serialization Constructors

      /// <exclude/>
      
      protected Cog3DRangeImageCrossSectionPointAreaResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
      {}

      #endregion Protected/Private Serialization Constructors

      #region Deep-Copy Constructors
	  
      /// <exclude/>
      
      public Cog3DRangeImageCrossSectionPointAreaResult(Cog3DRangeImageCrossSectionPointAreaResult other) : base(other)
      {
         // If anything fails after the base copy is built, the finally block disposes the base, so
         // a half-built object does not keep base resources.
         bool blockInitComplete = false;
         try
         {
            if (other==null)
               throw new System.ArgumentNullException("other");

            this.mAreaResult = other.mAreaResult;                         
            this.mPointType = other.mPointType;
            CogPointMarker tempPoint = other.mCachedPoint;
            if( tempPoint != null)
            {
               // The marker is cloned so later changes to colour or tip text on either object do
               // not show through in the other.
               this.mCachedPoint = new CogPointMarker(tempPoint);
            }
            blockInitComplete = true;
         }
         finally
         {
            if (!blockInitComplete) 
               base.Dispose(true);
         }         
      }      
      #endregion Deep-Copy Constructors

      #endregion Serialization

      #region Constructors

        
      /// <summary>
      /// Creates a new instance of the Cog3DRangeImageCrossSectionPointAreaResult object.</summary>
      /// <remarks>Creates a new instance of the Cog3DRangeImageCrossSectionPointAreaResult object.</remarks>
      
      public Cog3DRangeImageCrossSectionPointAreaResult() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
      {
         // -1 marks that no area operator has been selected yet.
         this.mAreaResult = -1;
         this.mPointType = Cog3DRangeImageCrossSectionAreaPointTypeConstants.FarthestPointAboveReferenceProfile;
         this.mCachedPoint = null;
		   bool blockInitComplete = false;
		   try
         {
            InitializeName(strName);

            // The tolerances are named "X" and "Y". XTolerance and YTolerance look them up by
            // exactly these keys.
            CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> toleranceCollection = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
            toleranceCollection.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
            toleranceCollection.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
            InitializeToleranceCollection(toleranceCollection);

            blockInitComplete = true;
         }
         finally
         {
            if (!blockInitComplete) base.Dispose(true);
         }         
      }
      
      #endregion

	  private void ReleaseManagedResources()
      {
         if (!this.mIsDisposed)
         {
            this.mCachedPoint = null;
            this.mIsDisposed = true;
         }
      }
      
      #region Properties 
      
      /// <summary>
      /// Get or set the area from which to get the results.</summary>
      /// <remarks>If this property is set, but the area name that is supplied is not valid in the current execution context, the operator will fail.</remarks> 
      public string Area
      {
         get
         { 
            if (this.mIsDisposed) throw new System.ObjectDisposedException("Area");
            if (Parent == null)
               throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));
            return Parent.Name(this.mAreaResult);
         }
         set
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("Area");

            if (Parent == null)
               throw new System.ArgumentNullException("OperatorsCollection", Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorParentCollectionNull));

            // Only the ID is stored. If the area operator is later renamed, the Area getter
            // returns the new name.
            int newID = Parent.InternalID(value);
            if (newID == -1)
               throw new System.ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkAreaOperatorNotFound));

            this.mAreaResult = newID;
            OnChanged(SfArea);
         }
      }


      /// <summary>
      /// Set the Name of the area operator and the parent operator parameters from which it comes.</summary>
      /// <remarks>If this property is set using one of the below overloads, but the area name that is supplied is not valid in the current execution context, the operator will fail.</remarks> 
      public void SetAreaResultUsingOperator(Cog3DRangeImageCrossSectionOperatorsParams parentCollection, Cog3DRangeImageCrossSectionAreaOperatorBase op)
      {
         if (parentCollection == null)
            throw new System.ArgumentNullException("parentCollection");

         bool found = false;
         // The operator is matched by reference, not by name. A null op is never found, so the
         // ArgumentException below is thrown rather than a null dereference.
         for (int ix=0; ix < parentCollection.Count; ++ix)
            if (parentCollection[ix] == op)
            {
               this.mAreaResult = op.InternalID;
               found = true;
               break;
            }
            
         if (!found)
            throw new System.ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkOperatorsNotFound));

         // Unlike the Area setter, this path does not need Parent to be set. It is checked against
         // the collection passed in.
         OnChanged(SfArea);
      }   
      

      /// <summary>
      /// Get or set the point type to calculate. The points returned are relative to the reference profile.</summary>
      /// <remarks>Get or set the point type to calculate.</remarks> 
      public Cog3DRangeImageCrossSectionAreaPointTypeConstants PointType
      {
         get
         { 
            if (this.mIsDisposed) throw new System.ObjectDisposedException("PointType");
            return this.mPointType;
         }
         set
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("PointType");

            // Setting the current value again is a no-op. It skips validation and raises no change
            // event.
            if (value != this.mPointType)
            {
               // Accepts only the contiguous enum range LeftPoint through
               // ClosestPointBelowReferenceProfile. Any value cast from an integer outside it is
               // rejected.
               if (value >= Cog3DRangeImageCrossSectionAreaPointTypeConstants.LeftPoint && value <= Cog3DRangeImageCrossSectionAreaPointTypeConstants.ClosestPointBelowReferenceProfile)
               {
                  this.mPointType = value;
                  OnChanged(SfPointType);
               }
               else
                  throw new System.ArgumentException(string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "PointType"), "PointType");
            }
         }
      }


      /// <summary>
      /// Get the point corresponding to the selected point type.</summary>
      public CogPointMarker Point
      {
         get
         { 
            if (this.mIsDisposed) throw new System.ObjectDisposedException("Feature");
			   if (this.ResultObject==null)
               return null;
            else
               return ResultObject as CogPointMarker;
         }
      }      

      /// <summary>
      /// Get the point corresponding to the selected point type in 2d space of the image.</summary>
      public CogPointMarker PointInImage
      {
         get
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("PointInImage");
            if (this.FeatureInImage == null)
               return null;
            else
               return FeatureInImage as CogPointMarker;
         }
      }


      /// <summary>
      /// Get the point corresponding to the selected point type in 3d space of the image.</summary>
      public Cog3DVect3 PointInImage3D
      {
         get
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("PointInImage3D");
            // Unlike Point and PointInImage, a missing 3D result throws instead of returning null,
            // because Cog3DVect3 is cast and returned as a value.
            if (this.FeatureInImage3D == null)
               throw new System.ArgumentException("Not Computed");
            else
               return (Cog3DVect3)FeatureInImage3D;
         }
      }

      /// <summary>
      /// Get or set the X value tolerance. The X is the abscissa that also identifies the Area. It can be used to match different operator results based on the same X value.</summary>
      public Cog3DRangeImageCrossSectionTolerance XTolerance
      {
         get
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("XTolerance");
            return this["X"];
         }
      }

      /// <summary>
      /// Get or set the Y value tolerance. The Y is applied to the result.</summary>
      public Cog3DRangeImageCrossSectionTolerance YTolerance
      {
         get
         {
            if (this.mIsDisposed) throw new System.ObjectDisposedException("YTolerance");
            return this["Y"];
         }
      }

      #endregion Properties  

      #region Methods 
      
      /// <summary>
      /// Add Graphics to the Cog3DRangeImageCrossSectionPointAreaResult object specific to 2d profiles.</summary>
      public override void CreateResultGraphics(CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
      {
         // Area regions are drawn only while configuring, when lastRun is false. The chosen area's
         // rectangles are added as input graphics.
         if (this.InputGraphicsEnabled && !lastRun)
         {
            int ix = Parent.OperatorIndex(this.mAreaResult);
            if (ix != -1)
            {
               if (Parent[ix].Regions != null)
               {
	               for(int iy=0; iy < Parent[ix].Regions.Count; ++iy)
	               {
		               graphicCollection.Add(Parent[ix].Regions[iy] as CogRectangleAffine);
	               }
               }
            }
         }
         if (OutputGraphicsEnabled)
         {
            // If a styled marker is cached from an earlier call, it is reused as is. Colour and
            // tip text are not refreshed until ClearResults drops the cache.
            CogPointMarker featureCopy = this.mCachedPoint;
            if (featureCopy != null)
               graphicCollection.Add(featureCopy);
            else if (ResultObject != null && Parent != null && Parent.InternalProfile != null && Parent.InternalProfile.ProfileSpaceTree != null)
            {
               string nameIdentifier = "";
	            switch (this.mPointType)
               {
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.LeftPoint:
                  nameIdentifier = "LeftPoint";
	               break;
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.RightPoint:
                  nameIdentifier = "RightPoint";
	               break;
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.FarthestPointAboveReferenceProfile:
                  nameIdentifier = "FarthestPointAboveReferenceProfile";
	               break;
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.ClosestPointAboveReferenceProfile:
                  nameIdentifier = "ClosestPointAboveReferenceProfile";
	               break;
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.FarthestPointBelowReferenceProfile:
                  nameIdentifier = "FarthestPointBelowReferenceProfile";
	               break;
	            case Cog3DRangeImageCrossSectionAreaPointTypeConstants.ClosestPointBelowReferenceProfile:
                  nameIdentifier = "ClosestPointBelowReferenceProfile";
	               break;
	            default: break;
	            }
               
               CogPointMarker feature = new CogPointMarker(ResultObject as CogPointMarker);
               if (feature != null)
               {
                  string profileDefaultSpaceName;
                  CogTransform2DLinear tmap;
                  string tempSpace = feature.SelectedSpaceName;
                  profileDefaultSpaceName = Parent.InternalProfile.GetProfileDefaultSpace();
                  // The transform maps from the profile's default space to the result's own space.
                  // The marker is then relabelled as being in the default space.
                  tmap = (CogTransform2DLinear)(Parent.InternalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpaceName, tempSpace));

						featureCopy = new CogPointMarker(ResultObject as CogPointMarker); 
						featureCopy = featureCopy.MapLinear(tmap, 0);
						featureCopy.SelectedSpaceName = "@\\" + profileDefaultSpaceName; 
						featureCopy.Interactive = true;
						featureCopy.GraphicDOFEnable = 0;
                  // The tip text shows the raw result coordinates, not the mapped ones, rounded to
                  // the shared display precision.
                  featureCopy.TipText = nameIdentifier + " XY = (" + System.Convert.ToString(System.Math.Round(feature.X, Cog3DCsqResources.decimalPlaceToDisplay)) + "," + System.Convert.ToString(System.Math.Round(feature.Y, Cog3DCsqResources.decimalPlaceToDisplay)) + ")";

						featureCopy.LineWidthInScreenPixels = 3;
						// Only FailedTolerance is drawn red. Every other status, including other
						// failures, is drawn green.
						if (this.Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
						{
							featureCopy.Color = CogColorConstants.Red;
						}
						else
						{
							featureCopy.Color = CogColorConstants.Green;
						}

                  //cache the feature since it is most likely to be reused
                  this.mCachedPoint = featureCopy;
						graphicCollection.Add(featureCopy);
               }
            }
         }
         
      }
      
      /// <summary>
      /// Clear the memoized variables that are and/or could be used in other peer operators' methods.</summary>
      public override void ClearResults()
      {
         // Flags are gathered before base.ClearResults wipes the results. Afterwards every getter
         // would read null and no flag would be set.
         long sfFlags = 0;
         sfFlags |= (this.ResultObject == null ? 0 : SfPoint);
         sfFlags |= (this.FeatureInImage == null ? 0 : SfPointInImage);
         sfFlags |= (this.FeatureInImage3D == null ? 0 : SfPointInImage3D);
         base.ClearResults();
         this.mCachedPoint = null;
         // Listeners are told only about results that actually existed, so clearing an already
         // empty operator raises no event.
         if (sfFlags != 0)
            OnChanged(sfFlags);
      }      
      
      #endregion Methods

      #region Serialization Support

      /// <exclude/>
      [HandleProcessCorruptedStateExceptionsAttribute]
	  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
	    // The finally block makes sure the base is disposed even if local cleanup throws.
	    if(disposing)
        {
	      try
	      {
		      ReleaseManagedResources();
	      }
	      finally
	      {
		      base.Dispose(true);
	      }
	    }else 
        {
	      base.Dispose(false);
	    }
      }
      #endregion Serialization Support
      }
   }
