/*
 * Serves the raw bytes of resource components over HTTP on localhost. Start finds a free port from
 * 30643 to 30663, then queues a background loop on the thread pool. That loop hands each incoming
 * request to its own work item. Each request path is matched case-insensitively against a
 * component's name followed by its resource type, and the component's data is written back. Stop
 * stops and closes the shared listener, which ends the loop.
 */
using System;
using System.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.WebServices.Remote
{
    /// <summary>
    /// An HTTP resource server which works with the project explorer to pass files to the IDE
    /// since the IDE pointer to those files in the running application.
    /// </summary>
    [Shared]
    [Export(typeof(IIdeResourceHttpServer))]
    internal class IdeResourceHttpServer : IIdeResourceHttpServer
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(IdeResourceHttpServer));
        private readonly HttpListener listener = new HttpListener();
        private readonly ResourceService resourceService;
        /// <summary>
        /// Start increments this when a port fails, so Address names the bound port only after
        /// Start has succeeded.
        /// </summary>
        private int port = 30643;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdeResourceHttpServer"/> class.
        /// </summary>
        /// <param name="resourceService">The resource service.</param>
        [ImportingConstructor]
        public IdeResourceHttpServer(ResourceService resourceService)
        {
            this.resourceService = resourceService;
        }

        /// <summary>
        /// Gets the web address if this server.
        /// </summary>
        public string Address => $"http://localhost:{this.port}/";

        /// <summary>
        /// Gets a value indicating whether <see cref="HttpListener"/> is running.
        /// </summary>
        public bool IsListening => this.listener.IsListening;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // The listener starts on the first pass and is skipped after that; a failing
            // Prefixes.Add moves to the next port. For example, if 30643 is taken, 30644 is tried
            // with the listener already running.
            while (this.port <= 30663)
            {
                try
                {
                    if (!this.listener.IsListening)
                    {
                        this.listener.Start();
                    }

                    this.listener.Prefixes.Add(this.Address);
                    break;
                }
                catch (HttpListenerException ex)
                {
                    // Only a failure on the last port is logged and rethrown, so the queued
                    // listening loop never starts.
                    if (this.port == 30663)
                    {
                        log.ErrorException("IDE Resource HTTP server could not listen on port:" + this.port + " with prefix: ", ex);
                        throw;
                    }

                    this.port++;
                }
            }

            ThreadPool.QueueUserWorkItem(this.ListenToHttpRequests);
        }


        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.listener.Stop();
            this.listener.Close();
        }

        private ResourceComponent FindResourceComponent(string requestUrl)
        {
            // Removes the first ten characters, the length of "/resource/", without checking that
            // the path starts with them.
            string name = requestUrl.Substring("/resource/".Length);
            return this.resourceService.ChildComponents.OfType<ResourceComponent>().FirstOrDefault(r => (r.Name + r.ResourceType).Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private void Process(HttpListenerContext context)
        {
            // Every response is labelled PNG whatever the resource type. If no component matches,
            // component is null and the Write throws; the work item's empty catch swallows that.
            context.Response.ContentType = "image/png";
            ResourceComponent component = this.FindResourceComponent(context.Request.Url.AbsolutePath);
            context.Response.OutputStream.Write(component.DataObject.RawData, 0, component.DataObject.RawData.Length);
        }

        private void ListenToHttpRequests(object context)
        {
            try
            {
                while (this.listener.IsListening)
                {
                    // GetContext blocks until a request arrives and is passed as the work item's
                    // state. Each request runs on its own pool thread while this loop waits for
                    // the next.
                    ThreadPool.QueueUserWorkItem(
                        obj =>
                        {
                            HttpListenerContext cx = obj as HttpListenerContext;
                            try
                            {
                                this.Process(cx);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // Closing the output stream completes the response even when
                                // Process threw.
                                cx?.Response.OutputStream.Close();
                            }
                        },
                        this.listener.GetContext());
                }
            }
            catch 
            {
            }
        }
    }
}
