/*
 * Lets OPC UA clients call a function through a method node. Bind marks the node executable and
 * routes calls to a handler that passes the inputs to the proxy. Unbind disables the node and
 * removes the handler.
 */
using System.Collections.Generic;
using System.Linq;
using Caching;
using Cognex.Designer.Core.Functions.Internal;
using Opc.Ua;
using Opc.Ua.Server;

namespace FunctionNodes
{
    partial class FunctionNodeBinding : NodeBinding<IFunction, MethodState>
    {
        private readonly IFunctionProxy m_proxy;

        internal override void Unbind()
        {
            State.Executable = false;
            State.UserExecutable = false;
            State.OnCallMethod = null;
        }

        internal override void Bind()
        {
            State.Executable = true;
            State.UserExecutable = true;
            State.OnCallMethod = OnMethodInvoked;
        }

        ServiceResult OnMethodInvoked(ISystemContext context, MethodState method,
            IList<object> inputs, IList<object> outputs)
        {
            // The proxy result goes into the first output slot, so the method needs at least one
            // output argument; the call always reports Good.
            var ret = m_proxy.ExecuteAlt(inputs.ToArray());
            outputs[0] = ret;
            return ServiceResult.Good;
        }
    }
}
