/*
 * Declares a one-way WCF contract for sending strings, and a disposable server that raises an
 * event for each received string.
 */
using System;
using System.ServiceModel;

namespace Cognex.Platform
{
    [ServiceContract]
    public interface IIpcClient
    {
        [OperationContract(IsOneWay = true)]
        void Send(string data);
    }

    public interface IIpcServer : IDisposable
    {
        void Start();
        void Stop();
        event EventHandler<string> Received;
    }
}
