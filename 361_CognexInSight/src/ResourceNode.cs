using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// A resource on the sensor (a tool of a cell, the property sheet): child resources are read
    /// with get, commands are posted with their arguments, large data is read over HTTP.
    /// </summary>
    public class ResourceNode
    {
        private readonly SolmetorCogSocket mSocket;

        internal ResourceNode(SolmetorCogSocket socket, string path)
        {
            mSocket = socket;
            Path = path;
        }

        /// <summary>The resource path on the sensor.</summary>
        public string Path { get; private set; }

        private string Child(string name)
        {
            return string.IsNullOrEmpty(name) ? Path : Path.TrimEnd('/') + "/" + name;
        }

        public Task<T> GetAsync<T>(string child = null)
        {
            return mSocket.GetAsync<T>(Child(child));
        }

        /// <summary>Posts a command of the resource; the arguments go as one array.</summary>
        public Task<T> PostAsync<T>(string command, params object[] args)
        {
            return mSocket.PostAsync<T>(Child(command), args ?? new object[0]);
        }

        /// <summary>Writes a value to a child resource (T: the answer's type, which a write has none of).</summary>
        public Task PutAsync<T>(string child, object value)
        {
            return mSocket.PutAsync(Child(child), value);
        }

        public Task<Stream> GetHttpAsync(string child, TimeSpan timeout)
        {
            return mSocket.GetHttpAsync(mSocket.MakeHttpUrl(Child(child)), timeout);
        }
    }
}
