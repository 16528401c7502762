using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ServiceBase.ConnectionLayer
{
    /// <summary>
    /// The REST behavior of the client proxies, with one message inspector added to each client
    /// runtime it is applied to.
    /// </summary>
    public class CustomWebHttpBehavior : WebHttpBehavior
    {
        private readonly IClientMessageInspector _inspector;

        public CustomWebHttpBehavior(IClientMessageInspector inspector)
        {
            _inspector = inspector;
        }

        public override void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            base.ApplyClientBehavior(endpoint, clientRuntime);
            clientRuntime.MessageInspectors.Add(_inspector);
        }
    }
}
