using System;
using System.Drawing;
using System.Drawing.Imaging;
using Cognex.InSight.Internal.Imports;

internal partial class SolmetorImageConversion
{
   /// <summary>
   /// Wraps a region of an 8 bpp bitmap as a SOLMETOR 8 bit image. The bits stay locked: the
   /// native image reads them in place (data.Scan0, row stride data.Stride), so the caller must
   /// release the image and then unlock the bits with data.
   /// </summary>
   internal unsafe static IntPtr AllocateCimage8( System.Drawing.Bitmap bitmap, Rectangle rc, out BitmapData data )
   {
      if ( bitmap.PixelFormat != PixelFormat.Format8bppIndexed )
         throw new ArgumentException( "The bitmap must be 8 bits per pixel.", "bitmap" );

      data = bitmap.LockBits( rc, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed );
      IntPtr image = IntPtr.Zero;
      try
      {
         NativeImage.CreateFromUnownedBuffer( 1, data.Scan0, rc.Width, rc.Height, 1, data.Stride, ref image ).ThrowIfFailed();
      }
      catch
      {
         bitmap.UnlockBits( data );
         data = null;
         throw;
      }
      return image;
   }
}
