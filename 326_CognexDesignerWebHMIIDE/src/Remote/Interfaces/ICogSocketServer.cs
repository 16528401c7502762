using System;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.Interfaces
{
    /// <summary>
    /// The socket server through which the designer posts named messages to the pages in its
    /// browsers (the web page editor, the test host) and gets their answers.
    /// </summary>
    public interface ICogSocketServer
    {
        bool IsListening { get; }

        int Port { get; }

        void Start();

        void Stop();

        /// <summary>Posts the message <paramref name="path"/> with its arguments; the task gives the page's answer.</summary>
        Task<object[]> Post(string path, object[] args, string clientId = null, TimeSpan? timeout = null);
    }
}
