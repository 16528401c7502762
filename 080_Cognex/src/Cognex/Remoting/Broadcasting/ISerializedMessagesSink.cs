/*
 * Defines a sink that receives recorded remoting events as typed message objects: HTTP request
 * start and end, outgoing and incoming JSON, connection info and disconnect. Each Record method
 * takes a ConnectionIdentity, which CreateIdentity supplies, so events from one connection can
 * carry the same identity.
 */
namespace Cognex.Remoting.Broadcasting
{
    public interface ISerializedMessagesSink
    {
        ConnectionIdentity CreateIdentity();

        void RecordHttpStart(
            ConnectionIdentity identity,
            Messages.RecordedHttpRequestStart data);

        void RecordHttpEnd(
            ConnectionIdentity identity,
            Messages.RecordedHttpRequestEnd data);

        /// <summary>
        /// Here start pairs with outgoing JSON and end with incoming JSON.
        /// </summary>
        void RecordJsonStart(
            ConnectionIdentity identity,
            Messages.RecordedOutgoingJson data);

        void RecordJsonEnd(
            ConnectionIdentity identity,
            Messages.RecordedIncomingJson data);

        void RecordConnectionInfo(
            ConnectionIdentity identity,
            Messages.RecordedConnectionInfo connectionInfo);

        void RecordDisconnect(
            ConnectionIdentity identity,
            Messages.RecordedDisconnectedInfo disconnectedInfo);
    }
}
