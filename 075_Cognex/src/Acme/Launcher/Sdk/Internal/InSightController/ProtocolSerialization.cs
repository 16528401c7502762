namespace Cognex.Launcher.Sdk.Internal.InSightController
{
    /// <summary>
    /// The serializer of the controller's web-socket protocol: the remoting library's JSON settings, which name the
    /// classes that the services register with its type-name binder.
    /// </summary>
    internal static class ProtocolSerialization
    {
        private static readonly Cognex.Remoting.CogSocket.JsonSerializer Serializer = new Cognex.Remoting.CogSocket.JsonSerializer(false);

        public static Cognex.Remoting.CogSocket.JsonSerializer GetSerializer()
        {
            return Serializer;
        }
    }
}
