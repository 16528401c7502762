namespace Cognex.Designer.InSight.Recoder
{
    /// <summary>
    /// File types for a <see cref="Cognex.Designer.InSight.Recoder.RecorderBlock"/>.
    /// </summary>
    public enum BlockRecordType
    {
        /// <summary>
        /// An Bitmap (BMP) file.
        /// </summary>
        BMP, 
        /// <summary>
        /// A Joint Photographic Experts Group (JPEG) file.
        /// </summary>
        JPG
    }
}
