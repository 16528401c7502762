namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Names under which the IDE registers its own services and tool windows, for the callers that
    /// look them up by name.
    /// </summary>
    public static class Names
    {
        public const string WatchListServiceName = Services.WatchListService.DisplayName;

        public static class ToolWindows
        {
            public const string WatchListPane = Cognex.Designer.IDE.ToolWindows.Internal.TagWatchList.ToolName;
        }
    }
}
