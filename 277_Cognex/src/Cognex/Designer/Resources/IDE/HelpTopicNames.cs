namespace Cognex.Designer.Resources.IDE
{
    /// <summary>
    /// Help topic ids of the resources entries (the other copies of the node read theirs from the
    /// hidden string table, so the id here is the topic's own name).
    /// </summary>
    internal static class HelpTopicNames
    {
        public const string AddRemoveImagesVideo = "AddRemoveImagesVideo";
    }
}
