using System;
using System.Drawing;
using System.Drawing.Imaging;

internal partial class SolmetorImageConversion
{
   /// <summary>
   /// Allocates and copies Bitmap image into a SOLMETOR 8 bit image
   /// </summary>
   /// <param name="bitmap">source bitmap must be pixel format 8 bpp</param>
   /// <param name="data">a buffer provided to access the direct image data of the bitmap</param>
   /// <returns>a pointer to SOLMETOR 8 bit image</returns>
   internal unsafe static IntPtr AllocateCimage8( System.Drawing.Bitmap bitmap, out BitmapData data )
   {
      // The rectangle covers the whole bitmap, so the overload below copies every pixel.
      Rectangle rc = new Rectangle( 0,
                                    0,
                                    bitmap.Width,
                                    bitmap.Height );

      // Ownership of the image and of the locked BitmapData passes to the caller, which must
      // release both.
      return AllocateCimage8( bitmap,
                              rc,
                              out data );
   }
}
