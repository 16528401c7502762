using System;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.InSight.Graphic
{
    // <summary>
    // Represents instantiation of an image.
    // </summary>
    /// <summary>
    /// Represents instantiation of an image.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("20620046-135A-469a-83A0-C0BB36D5E4C5")]
    public sealed class SolmetorGraphicImage : SolmetorGraphic, IDisposable
    {
        #region Construction

        /// <summary>
        /// Private: used only by code inside this class that wraps an existing image with no label.
        /// </summary>
        SolmetorGraphicImage(SolmetorCellLocation cellLocation, SolmetorImage image)
            : base(cellLocation, null)
        {
            // mImage is a reference handle, so Set takes a reference to the image instead of the
            // graphic holding it directly.
            mImage.Set(image);
        }

        internal SolmetorGraphicImage(ImageConfig image, SolmetorSheetContext context)
            : base(image, context)
        {
            // Configured images start with an empty SolmetorImage so Image is never null until Dispose.
            mImage.Set(new SolmetorImage());
        }

        /// <summary>
        /// Constructs a new image instantiation graphic based on the specified graphic.
        /// </summary>
        public SolmetorGraphicImage(SolmetorGraphicImage graphic)
            : base(graphic)
        {
            // The copy shares the same image through a second handle instead of duplicating pixel
            // data.
            mImage.Set(graphic.Image);
        }

        /// <summary>
        /// Constructs a new image instantiation graphic based on the specified image.
        /// </summary>
        public SolmetorGraphicImage(SolmetorImage image)
        {
            mImage.Set(image);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicImage(this); }

        #endregion

        // <summary>
        // Gets the SOLMETOR image.
        // </summary>
        /// <summary>
        /// Gets the image.
        /// </summary>
        public SolmetorImage Image
        { get { return mImage.Get(); } }

        // <summary>
        // Gets a value indicating if the image is a result image.
        // </summary>
        /// <summary>
        /// Gets a value indicating if the image is a result image.
        /// </summary>
        public bool IsResultImage
        { get { return Id < 0; } }

        // <summary>
        // Gets a value indicating if the image is a source image.
        // </summary>
        /// <summary>
        /// Gets a value indicating if the image is a source image.
        /// </summary>
        public bool IsSourceImage
        { get { return Id >= 0; } }

        #region IDisposable Members

        // <summary>
        // Releases resources associated with the image.
        // </summary>
        /// <summary>
        /// Releases resources associated with the image.
        /// </summary>
        public void Dispose()
        { mImage.Set(null); }

        #endregion

        #region Member Variables

        TelvarenReferenceHandle<SolmetorImage> mImage;          // The SOLMETOR image associated with the graphic.

        #endregion

    }
}
