/*
 * Wraps a native shape finder as managed types: two enums name the algorithm and the polarity,
 * ShapeFinderResults holds pointers to a native result set and its parameters, and
 * SolmetorShapeFinder exposes each field of a native parameter structure as a property. Every
 * getter reads mParams directly and every setter writes into it at once, then sets mParamsChanged
 * to true. mParams must point to a valid structure before any property is used.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
   using System;
   using System.Drawing;
   using System.Runtime.InteropServices;

   #region Managed Code

   ///<summary>
   /// Describe the type of Shape trained or to be trained in a Shape Finder Tool
   ///</summary>
   public enum SolmetorShapeAlgorithm: int
   {
      /// <summary> PatQuick algorithm </summary>
      PatQuick = 1,
      /// <summary> PatMax algorithm </summary>
      PatMax = 2,
      /// <summary> PatFlex algorithm </summary>
      PatFlex = 4
   }

   ///<summary>
   /// Describes shape polarity regarding light and dark
   ///</summary>
   public enum SolmetorShapePolarity: int
   {
      /// <summary> Allow polarity to be dark on light and light on dark </summary>
      Either = 0,
      /// <summary> Indicates dark features on a light background </summary>
      Dark = 1,
      /// <summary> Indicates light features on a dark background </summary>
      Light = 2
   }

   public partial class ShapeFinderResults: IDisposable
   {
      /// <summary>
      /// Native result set owned by this object.
      /// </summary>
      unsafe internal cptmx_resultSet * mResults;

      /// <summary>
      /// Native parameters tied to these results.
      /// </summary>
      unsafe internal cptmx_shapeFinderParams* mShapeParams;

      #region IDispose
      public void Dispose()
      {
         Dispose( true );
         // Keeps the finalizer from running again once Dispose has run.
         GC.SuppressFinalize( this );
      }
      #endregion IDispose
   }

   /// <summary>
   /// SolmetorShapeFinder class
   /// </summary>
   public partial class SolmetorShapeFinder: IDisposable
   {
      /// <summary>
      /// Native finder instance.
      /// </summary>
      unsafe private cptmx_shapeFinder* mFinder;
      /// <summary>
      /// Native parameter structure that every property below reads and writes.
      /// </summary>
      unsafe private cptmx_shapeFinderParams* mParams;
      /// <summary>
      /// Set to true by every property setter below.
      /// </summary>
      private bool mParamsChanged = false;

      #region SolmetorShapeFinder Interface

      /// <summary>
      /// Get and set the size of the trained image. The height is kept as the aspect
      /// ratio relative to the width.
      /// </summary>
      public unsafe System.Drawing.SizeF Size
      {
         // The height is rebuilt from the stored ratio: Width 200 and Aspect 0.25 read back as 200
         // x 50.
         get
         {
            System.Drawing.SizeF sizeF =
               new System.Drawing.SizeF( mParams->Width, (float)( (double)mParams->Aspect * mParams->Width ) );

            return sizeF;
         }

         set
         {
            // Zero or negative sizes throw before anything is written, so the parameters are left
            // unchanged.
            if ( ( 0 >= value.Width ) ||
                 ( 0 >= value.Height ) )
            {
               throw new ArgumentException();
            }

            mParams->Width = value.Width;
            // The height is stored only as a ratio, e.g. 200 x 50 gives Aspect 0.25.
            mParams->Aspect = (float)( (double)value.Height / value.Width );

            mParamsChanged = true;
         }
      }

      public unsafe float Width
      {
         get
         {
            return mParams->Width;
         }

         // No range check here, and Aspect is kept, so the height read through Size scales with
         // the width: Aspect 0.25 and a new Width of 400 give a height of 100.
         set
         {
            mParams->Width = value;
            mParamsChanged = true;
         }
      }

      public unsafe float Overlap
      {
         get
         {
            return mParams->Overlap;
         }

         set
         {
            mParams->Overlap = value;
            mParamsChanged = true;
         }
      }

      public unsafe int NumToFind
      {
         get
         {
            return mParams->NumToFind;
         }

         set
         {
            mParams->NumToFind = value;
            mParamsChanged = true;
         }
      }

      public unsafe bool ScoreUsingClutter
      {
         [return: MarshalAs( UnmanagedType.U1 )]
         get
         {
            // The native field is an int, so any nonzero value reads as true.
            return 0 != mParams->ScoreUsingClutter;
         }

         [param: MarshalAs( UnmanagedType.U1 )]
         set
         {
            // Stored as 1 or 0 for the native int field.
            int scoreUsingClutter = value ? 1 : 0;

            mParams->ScoreUsingClutter = scoreUsingClutter;
            mParamsChanged = true;
         }
      }

      public unsafe float Aspect
      {
         get
         {
            return mParams->Aspect;
         }

         // Changes the height that Size reports without changing Width.
         set
         {
            mParams->Aspect = value;

            mParamsChanged = true;
         }
      }

      public unsafe float Angle
      {
         get
         {
            return mParams->Angle;
         }

         set
         {
            mParams->Angle = (float)value;

            mParamsChanged = true;
         }
      }

      public unsafe float Elasticity
      {
         get
         {
            return mParams->Elasticity;
         }

         set
         {
            mParams->Elasticity = value;

            mParamsChanged = true;
         }
      }

      public unsafe float AcceptThreshold
      {
         get
         {
            return mParams->AcceptThreshold;
         }

         set
         {
            mParams->AcceptThreshold = value;

            mParamsChanged = true;
         }
      }

      public unsafe SolmetorShapeKind ShapeKind
      {
         get
         {
            // Cast with no range check, so a stored int outside the enum comes back as an
            // undefined SolmetorShapeKind value.
            return (SolmetorShapeKind)mParams->ShapeKind;
         }

         set
         {
            mParams->ShapeKind = (int)value;

            mParamsChanged = true;
         }
      }

      public unsafe SolmetorShapePolarity Polarity
      {
         get
         {
            // Cast with no range check; a stored value other than 0, 1 or 2 comes back as an
            // undefined polarity.
            return (SolmetorShapePolarity)mParams->Polarity;
         }

         set
         {
            mParams->Polarity = (int)value;

            mParamsChanged = true;
         }
      }

      public unsafe float ScaleLowPercent
      {
         get
         {
            return mParams->ScaleLowPercent;
         }

         set
         {
            mParams->ScaleLowPercent = value;
            mParamsChanged = true;
         }
      }

      public unsafe float ScaleHighPercent
      {
         get
         {
            return mParams->ScaleHighPercent;
         }

         set
         {
            mParams->ScaleHighPercent = value;
            mParamsChanged = true;
         }
      }

      public unsafe float AngleLowDegrees
      {
         get
         {
            return mParams->AngleLowDegrees;
         }

         set
         {
            mParams->AngleLowDegrees = value;
            mParamsChanged = true;
         }
      }

      public unsafe float AngleHighDegrees
      {
         get
         {
            return mParams->AngleHighDegrees;
         }

         set
         {
            mParams->AngleHighDegrees = value;
            mParamsChanged = true;
         }
      }

      #endregion SolmetorShapeFinder Interface

      #region IDispose
      public void Dispose() 
      {
         Dispose( true );
         GC.SuppressFinalize( this );
      }
      #endregion IDispose
   }
   #endregion Managed Code
}
