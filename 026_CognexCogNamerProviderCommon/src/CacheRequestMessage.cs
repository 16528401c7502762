/*
 * Identifies content by type and id, like CacheMessage, but without the content itself.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class CacheRequestMessage
    {
        public string ContentType { get; set; }
        public string Id { get; set; }
    }
}
