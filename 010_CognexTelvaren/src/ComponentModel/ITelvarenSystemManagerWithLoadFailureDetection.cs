/*
 * Adds to the refreshable manager the names of adapters that could not be loaded.
 */
namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystemManagerWithLoadFailureDetection : ITelvarenSystemManagerWithRefresh
    {
        string[] UnloadableAdapters { get; }
    }
}
