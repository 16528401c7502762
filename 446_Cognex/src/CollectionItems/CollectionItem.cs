namespace CollectionItems
{
    /// <summary>
    /// An entry of an ItemList (ItemCollections). The list's callers read no member of it, so it carries none here.
    /// </summary>
    internal class CollectionItem
    {
    }
}
