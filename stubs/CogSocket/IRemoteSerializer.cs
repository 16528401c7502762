// Stand-in for the serializer interface of the maker's web-socket remoting library (Cognex.Remoting.CogSocket):
// the members part 234's RemoteSerializer implements, through which remote values are written and read as JSON text.
namespace Cognex.Remoting.CogSocket
{
    public interface IRemoteSerializer
    {
        string Serialize(object value);

        T Deserialize<T>(string jsonText);
    }
}
