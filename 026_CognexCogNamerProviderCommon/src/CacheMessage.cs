/*
 * Holds string content tagged with a content type and an id.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class CacheMessage
    {
        public string ContentType { get; set; }
        public string Id { get; set; }
        public string Content { get; set; }
    }
}
