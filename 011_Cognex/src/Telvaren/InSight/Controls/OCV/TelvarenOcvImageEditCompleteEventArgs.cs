namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using System;
    using Cognex.InSight.Internal;

    /// <summary> Event arguments used with the ImageEditComplete event </summary>
    public class TelvarenOcvImageEditCompleteEventArgs : EventArgs
    {
        private readonly ISolmetorImageBuffer _image;
        private readonly bool _imageModified;

        /// <summary> The edited image </summary>
        public ISolmetorImageBuffer Image => _image;

        /// <summary> A flag indicating if there is a modified image or if edit preview mode should be exited.</summary>
        public bool ImageModified => _imageModified;

        /// <summary> Constructor for creating the ImageEditCompleteEventArgs object </summary>
        /// <param name="image"> The image that was edited </param>
        /// <param name="imageModified"> A flag indicating if there is a modified image or if edit preview mode should be exited </param>
        public TelvarenOcvImageEditCompleteEventArgs(ISolmetorImageBuffer image, bool imageModified)
        {
            _image = image;
            _imageModified = imageModified;
        }
    }
}
