using Cognex.Segmenter.Client.Tool.Interfaces;


namespace Cognex.Segmenter.Client.Tool
{
    /// <summary>
    /// The lowercase property names are part of the format the web backend expects.
    /// </summary>
    public class SegmenterResult : ISegmenterResult, IImageResult
    {
        // Web Tooledit backend hardcodes this to camelCase
        public string image { get; set; }

        /// <summary>
        /// This keeps the same lowercase style as the names expected by the backend.
        /// </summary>
        public IMaskBitmap overlayImage { get; set; }

        // Web Tooledit backend hardcodes this to camelCase
        public bool isTrained { get; set; }
    }
}
