namespace Cognex.VisionPro.Implementation.Internal.SerializationUtils
{
    /// <summary>The serialization helpers that the acquisition property objects name by an alias (no member of it is called).</summary>
    public static class XmlMangledPassthroughNamesExtensions
    {
    }
}
