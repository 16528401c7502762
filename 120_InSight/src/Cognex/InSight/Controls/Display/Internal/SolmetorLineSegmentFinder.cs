namespace Cognex.InSight.Controls.Display.Internal
{
   using System;
   using System.Drawing;
   using System.Runtime.InteropServices;

   public class LineSegmentFinderResults : IDisposable
   {
      unsafe internal cip_lineSegmentFinderResultSet * mResults;

      unsafe internal cip_lineSegmentFinderParams* mShapeParams;

      private unsafe void DestroyResults()
      {
         // The result set is destructed before its memory is freed, and the two calls must stay in
         // that order.
         Module1.cip_lineSegmentFinderResultSet_destruct( mResults );

         Module1.delete( mResults );
      }

      protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
      {
         if ( disposing && mResults != null )
         {
            // Native results are freed only when disposing is true, so a finalizer call releases
            // nothing.
            Module1.cip_lineSegmentFinderResultSet_destruct( mResults );

            Module1.delete( mResults );
            mResults = null;
         }
      }

      public void Dispose()
      {
         Dispose( true );

         // Calling Dispose twice does not destruct and free mResults a second time, because the
         // pointer is cleared.
         GC.SuppressFinalize( this );
      }
   }

   public partial class SolmetorLineSegmentFinder : IDisposable
   {
      unsafe private cip_lineSegmentFinder* mFinder;
      unsafe private cip_lineSegmentFinderParams* mParams;
      /// <summary>
      /// Setting this flag marks that mParams has been edited since it was last applied.
      /// </summary>
      private bool mParamsChanged = false;

      #region SolmetorShapeFinder Interface
      /// <summary>
      /// Run Line Segment algorithm on a Bitmap
      /// </summary>
      /// <param name="bitmap">8 bit grayscale bitmap</param>
      /// <returns>Line Segment Finder Results </returns>
      public LineSegmentFinderResults Run( Bitmap bitmap )
      {
         // Searching the full bitmap as one rectangle; the bitmap is expected to be 8-bit
         // grayscale.
         Rectangle rc = new Rectangle( 0, 0, bitmap.Width, bitmap.Height );
         return Run( bitmap, rc );
      }

      #endregion SolmetorShapeFinder Interface

      #region IDispose
      public void Dispose() 
      {
         Dispose( true );
         // Suppressing finalization relies on Dispose(true) having released the native finder.
         GC.SuppressFinalize( this );
      }
      #endregion
   }
}
