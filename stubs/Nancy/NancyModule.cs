// Stands in for Nancy's NancyModule, RouteBuilder, Request, NancyContext and the status codes: a module holds the routes
// its constructor sets for GET, POST and PUT under its path; the host runs the one that matches a request.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Nancy
{
    public enum HttpStatusCode
    {
        OK = 200,
        Unauthorized = 401,
        Forbidden = 403,
        NotFound = 404,
        InternalServerError = 500,
    }

    public abstract class NancyModule
    {
        internal readonly Dictionary<string, Func<object, CancellationToken, Task<object>>> Routes =
            new Dictionary<string, Func<object, CancellationToken, Task<object>>>(StringComparer.OrdinalIgnoreCase);

        protected NancyModule(string modulePath)
        {
            ModulePath = modulePath;
            Get = new RouteBuilder("GET", this);
            Post = new RouteBuilder("POST", this);
            Put = new RouteBuilder("PUT", this);
        }

        public string ModulePath { get; }

        public RouteBuilder Get { get; }

        public RouteBuilder Post { get; }

        public RouteBuilder Put { get; }

        public NancyContext Context { get; set; }

        public Request Request => Context?.Request;

        public IResponseFormatter Response { get; } = new ResponseFormatter();

        public class RouteBuilder
        {
            private readonly string _method;
            private readonly NancyModule _module;

            internal RouteBuilder(string method, NancyModule module)
            {
                _method = method;
                _module = module;
            }

            public Func<dynamic, dynamic> this[string path]
            {
                set { _module.Routes[_method + " " + _module.ModulePath + path] = (parameters, cancel) => Task.FromResult((object)value(parameters)); }
            }

            public Func<dynamic, CancellationToken, Task<dynamic>> this[string path, bool runAsync]
            {
                set { _module.Routes[_method + " " + _module.ModulePath + path] = async (parameters, cancel) => (object)await value(parameters, cancel); }
            }
        }

        internal static object NoParameters => new ExpandoObject();
    }

    public class Request
    {
        internal Request(string method, string path, Stream body)
        {
            Method = method;
            Path = path;
            Body = body;
        }

        public string Method { get; }

        public string Path { get; }

        /// <summary>The request's body, read whole (so its length is known).</summary>
        public Stream Body { get; }
    }

    public class NancyContext
    {
        public Request Request { get; set; }

        /// <summary>The signed-in user; nothing in the stand-in signs one in.</summary>
        public Security.IUserIdentity CurrentUser { get; set; }
    }
}
