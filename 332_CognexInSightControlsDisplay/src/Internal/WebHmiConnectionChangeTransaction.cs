/*
 * Pairs an optional HTTPS connection action with the network server interface it applies to; both
 * are set once in the constructor and are read-only after that.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal class WebHmiConnectionChangeTransaction
    {
        public WebHmiConnectionChangeTransaction(HttpsConnectionAction? action, ICognexNetworkServerInterface service)
        {
            Action = action;
            Service = service;
        }

        /// <summary>
        /// Null when the caller passed no action.
        /// </summary>
        public HttpsConnectionAction? Action { get; }
        public ICognexNetworkServerInterface Service { get; }
    }
}
