/*
 * Validates an input image and an optional region before a conversion, writing through a pointer
 * whether the whole image applies. The class also holds a static native interface pointer and a
 * public parameterless constructor.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// 	<para>Class that provides image format conversion functions.</para>
	/// </summary>
	[CogDocSummary("Class that provides image format conversion functions.")]
	public partial class CogImageConvert
	{
		#region Local Functions
		/// <summary>
		/// A null image throws before the allocation check. If all four region values are zero, the
		/// whole image is used. Otherwise x must lie in [0, Width) and y in [0, Height), and
		/// x+width and y+height must not exceed the image size, or CogImageClippedException is
		/// thrown. For example, on a 640x480 image, x=600 with width=50 gives 650 &gt; 640 and
		/// throws.
		/// </summary>
		private static unsafe void cfInputImageValidate(bool* bUseWholeImage, 
			ICogImage pInputImage, 
			int x, 
			int y,
			int width, 
			int height)
		{
			*bUseWholeImage = true;
			if (pInputImage == null)
			{
				throw new CogOperatorNoInputImageException();
			}
			else if (pInputImage.Allocated == false)
			{
				throw new CogImageNoPixelsException();
			}
            if (x == 0 && y == 0 && width == 0 && height == 0)
            {
                *bUseWholeImage = true;
            }
            else
            {
                *bUseWholeImage = false;
                int nImgWidth = pInputImage.Width;
				int nImgHeight = pInputImage.Height;
				if ((x >= 0) && (x < nImgWidth))
				{
					if ((y >= 0) && (y < nImgHeight))
					{
						if ((x + width) > nImgWidth)
						{
							throw new CogImageClippedException();
						}
						else if ((y + height) > nImgHeight)
						{
							throw new CogImageClippedException();
						}
					}
					else
					{
						throw new CogImageClippedException();
					}
				}
				else
				{
					throw new CogImageClippedException();
				}
            }            
		}
        #endregion
        #region COM interface
        private static unsafe ICogImageConvert *pCom;
        #endregion
		#region Constructors and Destructors
		/* CogImageConvert */ public CogImageConvert()
		{
		}
		#endregion
	}
}
