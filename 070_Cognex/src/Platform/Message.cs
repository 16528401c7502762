/*
 * Holds one pipe message: a Url naming the kind of request or reply, and an optional Data payload,
 * sent as JSON.
 */
namespace Cognex.Platform
{
    internal class Message
    {
        public Message(string url)
        {
            Url = url;
        }

        public string Url
        {
            get; set;
        }

        public string Data
        {
            get; set;
        }
    }
}
