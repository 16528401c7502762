using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json.Linq;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The sensor's web-socket connection: requests go as get/post/put of resource paths over
    /// <see cref="CogSocket"/>, images and other large data are read over HTTP from the sensor's
    /// web server. Failures reach the callers as <see cref="SolmetorNetworkException"/> (an error
    /// answer of the sensor as <see cref="SolmetorErrorResponseNetworkException"/>).
    /// </summary>
    public partial class SolmetorCogSocket : IDisposable
    {
        private static readonly object sRegisterLock = new object();
        private static bool sRegistered;

        private readonly CogSocket mSocket;
        private readonly Uri mHttpUri;
        private readonly global::Cognex.Remoting.CogSocket.JsonSerializer mSerializer = new global::Cognex.Remoting.CogSocket.JsonSerializer(false);

        public SolmetorCogSocket(Uri socketUri, Uri httpUri)
        {
            RegisterSerializableTypes();
            mSocket = new CogSocket(socketUri.ToString(), mSerializer.Settings, null);
            mHttpUri = httpUri;
            Sheet = new SolmetorCogSocketSheet(this, SolmetorCogSocketSheet.DefaultPath);
        }

        /// <summary>The job's spreadsheet on the sensor.</summary>
        public SolmetorCogSocketSheet Sheet { get; private set; }

        public bool Connected
        {
            get { return mSocket.Connected; }
        }

        internal void Connect()
        {
            Wait(Call(async () => { await mSocket.Connect().ConfigureAwait(false); return (object)null; }));
        }

        /// <summary>The HTTP address of a resource url of the sensor.</summary>
        public string MakeHttpUrl(string url)
        {
            return new Uri(mHttpUri, url).ToString();
        }

        internal Task<T> GetAsync<T>(string path)
        {
            return Call(async () => ConvertTo<T>(await mSocket.Get(path).ConfigureAwait(false)));
        }

        internal Task<T> PostAsync<T>(string path, object value)
        {
            return Call(async () => ConvertTo<T>(await mSocket.Post(path, value).ConfigureAwait(false)));
        }

        internal Task PutAsync(string path, object value)
        {
            return Call(async () => { await mSocket.Put(path, value).ConfigureAwait(false); return (object)null; });
        }

        /// <summary>Reads a resource over HTTP into memory; the request ends after the given time.</summary>
        internal async Task<Stream> GetHttpAsync(string url, TimeSpan timeout)
        {
            try
            {
                using (var client = new HttpClient { Timeout = timeout })
                using (var response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new SolmetorErrorResponseNetworkException(url + ": " + response.ReasonPhrase, (int)response.StatusCode, null);
                    var data = new MemoryStream();
                    await response.Content.CopyToAsync(data).ConfigureAwait(false);
                    data.Position = 0;
                    return data;
                }
            }
            catch (HttpRequestException e)
            {
                throw new SolmetorNetworkException(e.Message, e);
            }
            catch (TaskCanceledException e)
            {
                throw new SolmetorNetworkException(e.Message, e);
            }
        }

        /// <summary>Waits for a request; its failure is thrown as it is (not wrapped).</summary>
        internal static T Wait<T>(Task<T> task)
        {
            return task.GetAwaiter().GetResult();
        }

        internal static void Wait(Task task)
        {
            task.GetAwaiter().GetResult();
        }

        private static async Task<T> Call<T>(Func<Task<T>> request)
        {
            try
            {
                return await request().ConfigureAwait(false);
            }
            catch (CogSocketErrorResponseReceivedException e)
            {
                throw new SolmetorErrorResponseNetworkException(e.Message, e.ErrorCode, e);
            }
            catch (CogSocketException e)
            {
                throw new SolmetorNetworkException(e.Message, e);
            }
        }

        /// <summary>
        /// The answer as the type the caller asks for: registered classes come back as they are,
        /// plain values and arrays are converted.
        /// </summary>
        private T ConvertTo<T>(object value)
        {
            if (value == null)
                return default(T);
            if (value is T)
                return (T)value;
            var serializer = Newtonsoft.Json.JsonSerializer.Create(mSerializer.Settings);
            return JToken.FromObject(value, serializer).ToObject<T>(serializer);
        }

        /// <summary>
        /// Registers every class marked <see cref="SolmetorSerializableAttribute"/> under its JSON
        /// name, so that the sensor's "$type" names read back as these classes.
        /// </summary>
        private static void RegisterSerializableTypes()
        {
            lock (sRegisterLock)
            {
                if (sRegistered)
                    return;
                Type[] types;
                try
                {
                    types = typeof(SolmetorCogSocket).Assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    var attribute = type == null ? null : type.GetCustomAttribute<SolmetorSerializableAttribute>(false);
                    if (attribute != null && !string.IsNullOrEmpty(attribute.JsonName))
                        global::Cognex.Remoting.CogSocket.JsonSerializer.TypeNameBinder.Register(attribute.JsonName, type);
                }
                sRegistered = true;
            }
        }

        public void Dispose()
        {
            mSocket.Dispose();
        }
    }
}
