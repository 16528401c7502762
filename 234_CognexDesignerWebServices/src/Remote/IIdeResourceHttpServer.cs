// The IDE's resource web server as its users see it (IdeResourceHttpServer exports it; the resource descriptors and
// the web page editor of part 326 take it); no part holds the interface.
namespace Cognex.Designer.WebServices.Remote
{
    public interface IIdeResourceHttpServer
    {
        /// <summary>The address the server answers on ("http://localhost:PORT/").</summary>
        string Address { get; }

        bool IsListening { get; }

        void Start();

        void Stop();
    }
}
