namespace Cognex.Designer.Core
{
    /// <summary>
    /// Publishes a component's tags and functions, and takes them back.
    /// </summary>
    public interface IPublisher
    {
        void PublishAll(IApplicationComponent component);

        void UnPublishAll(IApplicationComponent component);
    }
}
