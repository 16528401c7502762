/*
 * Produces the image buffer the display draws: the current image's buffer turned to the display
 * orientation. When saturation display is on, the buffer is also converted to 8-bit grayscale and
 * its gray values are remapped through the saturation lookup table. The Value getter calls
 * Validate before returning the buffer that Update cached.
 */
using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Transposes the image buffer according to orientation.
    /// </summary>
    internal sealed class DisplayTransposedImageBuffer : DynamicValueComputed
    {
        #region Member Variables

        private readonly DisplayImage mImage;
        private readonly DisplayImageOrientation mImageOrientation;
        private readonly DisplayShowImageSaturation mShowImageSaturation;
        private ISolmetorImageBuffer mValue;

        #endregion
        #region Operations

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="imageOrientation"></param>
        /// <param name="showImageSaturation"></param>
        public DisplayTransposedImageBuffer(
            DisplayImage image,
            DisplayImageOrientation imageOrientation,
            DisplayShowImageSaturation showImageSaturation)
            : base(new DynamicValue[] { image, imageOrientation, showImageSaturation })
        {
            mImage = image;
            mImageOrientation = imageOrientation;
            mShowImageSaturation = showImageSaturation;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the value.
        /// </summary>
        public ISolmetorImageBuffer Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        #endregion
        #region DynamicValueComputed Overrides

        protected override void Update()
        {
            // When there is no image, the result is a null buffer.
            if (mImage.Value == null)
                mValue = null;
            else
            {
                mValue = mImage.Value.Buffer.Transpose(mImageOrientation.Value);

                if (mShowImageSaturation.Value)
                {
                    // Gray values are replaced on mValue itself, so a result that is still the
                    // image's own buffer is copied first to leave the source unaltered; a result
                    // in another pixel format is converted to 8-bit grayscale by the same copy.
                    if (object.ReferenceEquals(mValue, mImage.Value.Buffer) ||
                        mValue.PixelFormat != SolmetorPixelFormat.Format8bppGrayscale)
                    {
                        mValue = SolmetorImageBuffer.Copy(mValue, SolmetorPixelFormat.Format8bppGrayscale);
                    }
                    Rectangle rect = new Rectangle(Point.Empty, mValue.Size);
                    mValue.ReplaceGrayValues(rect, InSightDisplayOptions.Options.GetSaturationLut());
                }
            }

            // The previous buffer is not compared against, so listeners are told of every
            // recompute, including a change to null.
            OnChanged();
        }

        #endregion
    }
}
