/*
 * Exposes only a read-only name.
 */
namespace MivaNix.Acquisition
{
    public interface IFrameGrabberModule : Cognex.Rbbt.IObject
    {
        string Name { get; }
    }
}
