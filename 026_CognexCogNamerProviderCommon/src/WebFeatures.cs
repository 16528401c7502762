/*
 * Flags for a web icon and web capabilities, plus a cache key string.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class WebFeatures
    {
        public bool HasWebIcon { get; set; }
        public string CacheKey { get; set; }
        public bool HasWebCapabilities { get; set; }
    }

}
