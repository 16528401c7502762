// Stands in for Nancy's self host, its bootstrapper and container: the host listens with the framework's HttpListener
// on its base address, finds the module route that the request's method and path name (the modules are the loaded
// assemblies' NancyModule classes, made by the bootstrapper's container, which gives their constructors the instances
// registered in it) and sends what the route returns; an exception of a route answers 500 and goes to the
// configuration's callback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Nancy.Bootstrapper;
using Nancy.Security;
using Nancy.TinyIoc;

namespace Nancy.TinyIoc
{
    public class TinyIoCContainer
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void Register<RegisterType>(RegisterType instance) where RegisterType : class
        {
            _instances[typeof(RegisterType)] = instance;
        }

        internal object Resolve(Type type)
        {
            if (_instances.TryGetValue(type, out object instance))
            {
                return instance;
            }
            ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}

namespace Nancy.Bootstrapper
{
    public interface INancyBootstrapper
    {
        void Initialise();
    }
}

namespace Nancy
{
    public class DefaultNancyBootstrapper : INancyBootstrapper
    {
        private readonly TinyIoCContainer _container = new TinyIoCContainer();

        public void Initialise()
        {
            ConfigureApplicationContainer(_container);
        }

        protected virtual void ConfigureApplicationContainer(TinyIoCContainer container)
        {
        }

        internal IEnumerable<Type> ModuleTypes => AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
            .Where(t => !t.IsAbstract && typeof(NancyModule).IsAssignableFrom(t));

        internal NancyModule GetModule(Type moduleType)
        {
            return (NancyModule)_container.Resolve(moduleType);
        }
    }
}

namespace Nancy.Hosting.Self
{
    public class HostConfiguration
    {
        public Action<Exception> UnhandledExceptionCallback { get; set; } = e => { };
    }

    public class NancyHost : IDisposable
    {
        private readonly Uri _baseUri;
        private readonly DefaultNancyBootstrapper _bootstrapper;
        private readonly HostConfiguration _configuration;
        private HttpListener _listener;
        private Dictionary<string, Type> _routes;

        public NancyHost(Uri baseUri, INancyBootstrapper bootstrapper, HostConfiguration configuration)
        {
            _baseUri = baseUri;
            _bootstrapper = (DefaultNancyBootstrapper)bootstrapper;
            _configuration = configuration;
        }

        public void Start()
        {
            _bootstrapper.Initialise();
            _routes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (Type moduleType in _bootstrapper.ModuleTypes)
            {
                foreach (string route in _bootstrapper.GetModule(moduleType).Routes.Keys)
                {
                    _routes[route] = moduleType;
                }
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add(_baseUri.ToString().TrimEnd('/') + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        private async Task Listen()
        {
            HttpListener listener = _listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Task.Run(() => Handle(context)).GetAwaiter();
            }
        }

        private async Task Handle(HttpListenerContext listenerContext)
        {
            Response response;
            try
            {
                var body = new MemoryStream();
                await listenerContext.Request.InputStream.CopyToAsync(body);
                body.Position = 0;
                string path = listenerContext.Request.Url.AbsolutePath;
                string method = listenerContext.Request.HttpMethod;
                if (_routes.TryGetValue(method + " " + path, out Type moduleType))
                {
                    NancyModule module = _bootstrapper.GetModule(moduleType);
                    module.Context = new NancyContext { Request = new Request(method, path, body) };
                    try
                    {
                        response = Response.From(await module.Routes[method + " " + path](NancyModule.NoParameters, CancellationToken.None));
                    }
                    catch (RouteExecutionEarlyExitException exit)
                    {
                        response = exit.Response;
                    }
                }
                else
                {
                    response = HttpStatusCode.NotFound;
                }
            }
            catch (Exception ex)
            {
                _configuration.UnhandledExceptionCallback(ex);
                response = HttpStatusCode.InternalServerError;
            }

            try
            {
                listenerContext.Response.StatusCode = (int)response.StatusCode;
                if (response.ContentType != null)
                {
                    listenerContext.Response.ContentType = response.ContentType;
                }
                response.Contents(listenerContext.Response.OutputStream);
                listenerContext.Response.Close();
            }
            catch (Exception ex)
            {
                _configuration.UnhandledExceptionCallback(ex);
            }
        }

        public void Stop()
        {
            _listener?.Stop();
        }

        public void Dispose()
        {
            _listener?.Close();
            _listener = null;
        }
    }
}
