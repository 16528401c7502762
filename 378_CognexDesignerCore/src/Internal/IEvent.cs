namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// An event of a component that the designer can bind actions to.
    /// </summary>
    public interface IEvent
    {
        string EventName { get; }
    }
}
