/*
 * Produces the image buffer the display draws, which is the source image transposed to the current
 * orientation and, when saturation display is on, passed through the saturation lookup table.
 * Value calls Validate before returning the field that Update sets. Update raises OnChanged at its
 * end, whether or not there is an image.
 */
using System;
using System.Drawing;

using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A SolmetorImageBuffer drawn by SolmetorDisplay.
    /// </summary>
    /// <exclude />
    internal sealed class DisplayTransposedImageBuffer : DynamicValueComputed
    {
        private readonly DisplayImage mImage;
        private readonly DisplayImageOrientation mImageOrientation;
        private readonly DisplayShowImageSaturation mShowImageSaturation;
        /// <summary>
        /// Null whenever the source image is null.
        /// </summary>
        private ISolmetorImageBuffer mValue;

        public DisplayTransposedImageBuffer(
            DisplayImage image,
            DisplayImageOrientation imageOrientation,
            DisplayShowImageSaturation showImageSaturation)
            : base(image, imageOrientation, showImageSaturation)
        {
            mImage = image;
            mImageOrientation = imageOrientation;
            mShowImageSaturation = showImageSaturation;
        }

        public ISolmetorImageBuffer Value
        {
            get
            {
                this.Validate();
                return mValue;
            }
        }

		/// <summary>
		/// Update image with respect to image orientation.
		/// </summary>
        protected override void Update()
        {
            if (mImage.Value == null)
            {
                mValue = null;
            }
            else
            {
                // The result may be the image's own buffer object, which the check below tests by
                // reference.
                mValue = mImage.Value.Buffer.Transpose(mImageOrientation.Value);

                // test saturation
                if (mShowImageSaturation.Value)
                {
                    // Copies to Gray8 when the result is the image's own buffer or is in another
                    // pixel format, so the lookup table is only applied to a Gray8 buffer owned
                    // here.
                    if (mValue == mImage.Value.Buffer || mValue.PixelFormat != SolmetorPixelFormat.Gray8)
                    {
                        // must duplicate the image, don't want to apply the LUT
                        // to the sensor's buffer
                        mValue = SolmetorImageBuffer.Copy(mValue, SolmetorPixelFormat.Gray8);
                    }
                    
                    // Applies the lookup table over the whole buffer, from the origin to its full
                    // size.
                    mValue.ReplaceGrayValues(new Rectangle(Point.Empty.X, Point.Empty.Y, mValue.Size.Width, mValue.Size.Height), 
									InSightDisplayOptions.Options.GetSaturationLut());
                }
            }

            this.OnChanged();
        }
    }
}
