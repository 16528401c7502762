// Stands in for Nancy's Response, the module's response formatter and its AsJson extension (JSON written by Newtonsoft).
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Nancy
{
    public class Response
    {
        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.OK;

        public string ContentType { get; set; }

        public Action<Stream> Contents { get; set; } = stream => { };

        public static implicit operator Response(HttpStatusCode statusCode)
        {
            return new Response { StatusCode = statusCode };
        }

        /// <summary>What a route returned, as the response the host sends: a response as it is, a status code as an
        /// empty response of that status, text as HTML and anything else as its JSON.</summary>
        internal static Response From(object result)
        {
            switch (result)
            {
                case Response response:
                    return response;
                case HttpStatusCode statusCode:
                    return statusCode;
                case string text:
                    return Text(text, "text/html");
                default:
                    return Text(JsonConvert.SerializeObject(result), "application/json");
            }
        }

        internal static Response Text(string text, string contentType)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return new Response { ContentType = contentType, Contents = stream => stream.Write(bytes, 0, bytes.Length) };
        }
    }

    public interface IResponseFormatter
    {
    }

    internal class ResponseFormatter : IResponseFormatter
    {
    }

    public static class FormatterExtensions
    {
        public static Response AsJson<TModel>(this IResponseFormatter formatter, TModel model, HttpStatusCode statusCode = HttpStatusCode.OK)
        {
            Response response = Response.Text(JsonConvert.SerializeObject(model), "application/json");
            response.StatusCode = statusCode;
            return response;
        }
    }
}
