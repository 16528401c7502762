namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// The common type of the event proxies that <see cref="EventManager"/> keeps per native source
    /// and event id; each is an <see cref="InteropEventHandler{T}"/> of its own argument type.
    /// </summary>
    public interface IInteropEventHandler
    {
    }
}
