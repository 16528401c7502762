namespace Cognex.InSight.Controls.Display.Internal
{
   using System;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.Runtime.InteropServices;

   // The halves of the engine wrappers that free the engine's objects, and the line-segment run.

   public partial class ShapeFinderResults
   {
      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing && mResults != null )
         {
            Module1.delete( mResults );
            mResults = null;
         }
      }
   }

   public partial class SolmetorShapeFinder
   {
      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing )
         {
            Module1.delete( mFinder );
            mFinder = null;
            Module1.delete( mParams );
            mParams = null;
         }
      }
   }

   public partial class SolmetorLineSegmentFinder
   {
      /// <summary>
      /// Run Line Segment algorithm on a region of a Bitmap
      /// </summary>
      public unsafe LineSegmentFinderResults Run( Bitmap bitmap, Rectangle region )
      {
         LineSegmentFinderResults results = new LineSegmentFinderResults();
         results.mResults = (cip_lineSegmentFinderResultSet*)Marshal.AllocHGlobal( sizeof( cip_lineSegmentFinderResultSet ) );
         results.mResults->Count = 0;
         results.mShapeParams = mParams;
         BitmapData data = bitmap.LockBits( region, ImageLockMode.ReadOnly, bitmap.PixelFormat );
         try
         {
            int status = Module1.cip_lineSegmentFinder_run( mFinder, mParams, (byte*)data.Scan0, data.Width, data.Height, data.Stride, results.mResults );
            if ( status < 0 )
            {
               results.Dispose();
               throw new Exception( global::Strings.CalibrateGrid.CalibrationFailedErrorCode( status ) );
            }
         }
         finally
         {
            bitmap.UnlockBits( data );
         }
         mParamsChanged = false;
         return results;
      }

      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing )
         {
            Module1.delete( mFinder );
            mFinder = null;
            Module1.delete( mParams );
            mParams = null;
         }
      }
   }

   public partial class SolmetorCalibrateGrid
   {
      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing )
         {
            Module1.delete( mCalibrator );
            mCalibrator = null;
         }
      }
   }
}

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
   using System.Runtime.InteropServices;

   public partial class SolmetorCalibrateGrid
   {
      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing )
         {
            Module1.delete( mCalibrator );
            mCalibrator = null;
         }
      }
   }
}
