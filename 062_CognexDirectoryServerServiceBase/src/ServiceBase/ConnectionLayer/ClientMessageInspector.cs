/*
 * Runs on every request and reply of the client proxies. Before each send it reads the shared
 * Session state and attaches Basic authorization, a FROM header and the UseFENVAVELException flag.
 * After each reply it looks for the server's flagged error. When found, it throws, so the proxy
 * caller gets a FENVAVELException instead of a result.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Text;
using Cognex.DirectoryServer.ServiceBase.Internal;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace ServiceBase.ConnectionLayer
{
    /// <summary>
    /// Adds basic-auth and sender headers to every outgoing request. When Session.UseFENVAVELException
    /// is set, a reply flagged by the server is turned into a FENVAVELException.
    /// </summary>
    public class ClientMessageInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Throwing here surfaces to whoever invoked the proxy method. With the flag off, a
            // reply passes through untouched.
            if (Session.UseFENVAVELException) UnpackAndThrow(reply);
        }

        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            // Writes the fallback name into the shared Session, so it persists for all later
            // requests, not just this one.
            if (string.IsNullOrEmpty(Session.UserName))
                Session.UserName = "adminserver";

            // A message may arrive without an HTTP request property; one is created and attached
            // below so the headers have somewhere to go.
            var httpReq = request.Properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            // Basic credentials are "user:password" encoded as UTF-8 and then Base64. A null
            // Password concatenates as an empty string.
            var authorizationStringBytes = Encoding.UTF8.GetBytes(Session.UserName + ":" + Session.Password);
            var authorizationBase64 = Convert.ToBase64String(authorizationStringBytes);
            var authorization = "Basic " + authorizationBase64;

            var fromBytes = Encoding.UTF8.GetBytes(Session.UserName);
            var fromBase64 = Convert.ToBase64String(fromBytes);
            if (httpReq == null)
            {
                httpReq = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, httpReq);
            }
            httpReq.Headers["Authorization"] = authorization;
            // Carries only the user name, Base64-encoded, with no password.
            httpReq.Headers["FROM"] = fromBase64;
            // Sends the same Session flag that AfterReceiveReply checks, so both directions agree
            // on the error form.
            httpReq.Headers["UseFENVAVELException"] = (Session.UseFENVAVELException ? "true" : "false");
            return null;
        }

        private void UnpackAndThrow(Message reply)
        {
            foreach (var prop in reply.Properties.Values)
            {
                var httpRespProp = prop as HttpResponseMessageProperty;
                // Only a reply carrying the FENVAVELException header throws. Its status description
                // holds "id;param;..." as built by FENVAVELException.ToHTTPStatusMessage.
                if (httpRespProp != null && httpRespProp.Headers["FENVAVELException"] != null)
                {
                    var msg = FENVAVELExceptionFormatter.FormatMessage(httpRespProp.StatusDescription);
                    // The new exception is text-only (id -1), with the already formatted text as
                    // its Message.
                    throw new FENVAVELException(msg);
                }
            }
        }
    }
}
