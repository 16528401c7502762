// Stands in for Nancy's model binding (the request body's JSON read into the model), its module security (a route that
// requires claims ends at once as 401 without a signed-in user, 403 without the claims) and its file response.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Nancy.ModelBinding
{
    public static class ModuleExtensions
    {
        public static TModel Bind<TModel>(this NancyModule module)
        {
            module.Request.Body.Position = 0;
            using (var reader = new StreamReader(module.Request.Body, System.Text.Encoding.UTF8, true, 1024, true))
            {
                return JsonConvert.DeserializeObject<TModel>(reader.ReadToEnd());
            }
        }
    }
}

namespace Nancy.Security
{
    public interface IUserIdentity
    {
        IEnumerable<string> Claims { get; }
    }

    public static class ModuleSecurity
    {
        public static void RequiresClaims(this NancyModule module, IEnumerable<string> requiredClaims)
        {
            IUserIdentity user = module.Context.CurrentUser;
            if (user == null)
            {
                throw new RouteExecutionEarlyExitException(HttpStatusCode.Unauthorized);
            }
            if (requiredClaims.Any(claim => !(user.Claims ?? Enumerable.Empty<string>()).Contains(claim)))
            {
                throw new RouteExecutionEarlyExitException(HttpStatusCode.Forbidden);
            }
        }
    }

    /// <summary>Ends a route at once with the given response.</summary>
    public class RouteExecutionEarlyExitException : Exception
    {
        public RouteExecutionEarlyExitException(Response response)
        {
            Response = response;
        }

        public Response Response { get; }
    }
}

namespace Nancy.Responses
{
    public class GenericFileResponse : Response
    {
        public GenericFileResponse(string filePath, string contentType, NancyContext context)
        {
            if (filePath == null || !File.Exists(filePath))
            {
                StatusCode = HttpStatusCode.NotFound;
                return;
            }
            ContentType = contentType;
            Contents = stream =>
            {
                using (var file = File.OpenRead(filePath))
                {
                    file.CopyTo(stream);
                }
            };
        }
    }
}
