using System;

namespace Cognex.Designer.Core.Functions.Internal
{
    public interface IFunctionProxy
    {
        bool IsConnected { get; }

        void Disconnect();

        object ExecuteAlt(object[] args);
    }
}
