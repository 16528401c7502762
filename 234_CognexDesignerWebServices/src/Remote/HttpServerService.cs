/*
 * Serves HTTP requests on localhost. OnStart opens an HttpListener on the first usable port from
 * 30643 to 30663. A thread-pool loop then accepts contexts and gives each one its own work item,
 * which writes the bytes from GetRequestData as the response body. The port is static, so Address
 * reports the port chosen by the most recent start.
 */
using System.Net;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.WebServices.Remote
{
    [Layer(ApplicationLayer.DataAcquisition)]
    internal partial class HttpServerService : ApplicationService
    {
        private static readonly ILogger _log = LogManager.GetLogger(typeof(HttpServerService));
        private static int PortRangeStart = 30643;
        /// <summary>
        /// Shared by all instances, so a later start continues the search from whatever value an
        /// earlier start left.
        /// </summary>
        private static int _port = PortRangeStart;
        private readonly HttpListener _listener = new HttpListener();

        protected override string GetServiceName()
        {
            return "HttpServer";
        }

        public static string Address
        {
            get { return string.Format("http://localhost:{0}/", _port); }
        }

        protected override void OnStart()
        {
            while (_port <= PortRangeStart + 20)
            {
                try
                {
                    if (!_listener.IsListening)
                        _listener.Start();

                    _listener.Prefixes.Add(Address);
                    break;
                }
                catch (HttpListenerException e)
                {
                    // At the last port, 30663, the failure is logged and rethrown instead of
                    // moving on, so OnStart fails and no accept loop starts.
                    if (_port == PortRangeStart + 20)
                    {
                        _log.ErrorException("Unable to open a port in range: " + _port + "-", e);
                        throw;
                    }
                    _port++;
                }
            }

            ThreadPool.QueueUserWorkItem(c =>
            {
                try
                {
                    // GetContext blocks until a request arrives and runs before its work item is
                    // queued, so this thread only accepts while other pool threads handle the
                    // requests.
                    while (_listener.IsListening)
                    {
                        ThreadPool.QueueUserWorkItem((ctx) =>
                        {
                            var context = ctx as HttpListenerContext;
                            try
                            {
                                var requestObject = GetRequestData(context.Request);
                                // A null result sends no body, but the finally block still closes
                                // the output stream, which ends the response.
                                if (requestObject == null)
                                    return;

                                context.Response.ContentLength64 = requestObject.RawData.Length;
                                context.Response.OutputStream.Write(requestObject.RawData, 0, requestObject.RawData.Length);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                context.Response.OutputStream.Close();
                            }
                        }, _listener.GetContext());
                    }
                }
                catch { /* suppress any exceptions */ }
            });
        }

        protected override void OnStop()
        {
            // Stopping makes the blocked GetContext throw, and the outer catch swallows that,
            // ending the accept loop; Close then releases the listener.
            _listener.Stop();
            _listener.Close();
        }
    }
}
