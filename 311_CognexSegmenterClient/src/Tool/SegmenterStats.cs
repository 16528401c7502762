using Cognex.Segmenter.Client.Tool.Interfaces;
namespace Cognex.Segmenter.Client.Tool
{
    /// <summary>
    /// The lowercase names must stay exactly as they are, because the web backend reads these
    /// properties by these names.
    /// </summary>
    public class SegmenterStats : ISegmenterStats
    {
        // Web Tooledit backend hardcodes this to camelCase
        public int numClasses { get; set; }

        // Web Tooledit backend hardcodes this to camelCase
        public int numSamples { get; set; }

        // Web Tooledit backend hardcodes this to camelCase
        public float modelHealth { get; set; }

        // Web Tooledit backend hardcodes this to camelCase
        public int maxNumClasses { get; set; }
    }
}
