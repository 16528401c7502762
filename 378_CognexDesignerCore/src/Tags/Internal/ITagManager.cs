namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// Keeps the application's tags and hands out proxies that follow a tag by path or handle.
    /// </summary>
    public interface ITagManager
    {
        event System.EventHandler<TagsChangedEventArgs> TagsChanged;

        ITag[] Tags { get; }

        void AddTag(ITag tag, TagCreationOption tagCreationOption = TagCreationOption.None);

        void RemoveTag(string tagPath);

        void RemoveTag(Handle handle);

        void RemoveTags(IApplicationComponent owner);

        ITagProxy SubscribeToTag(Handle handle);

        ITagProxy SubscribeToTag(string tagPath);
    }
}
