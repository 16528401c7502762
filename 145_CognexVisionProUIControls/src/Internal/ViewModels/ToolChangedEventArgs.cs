namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// The change triggers a tool edit's view model reads from its tool's Changed state flags (no part held
    /// them; the values are chosen above the tools' own state flags).
    /// </summary>
    public static class ToolChangedEventArgs
    {
        public static class ChangeTrigger
        {
            /// <summary> The tool's name changed. </summary>
            public const long NameChanged = 1L << 60;

            /// <summary> The tool's results changed. </summary>
            public const long ResultsChanged = 1L << 61;

            /// <summary> The tool's run parameters changed. </summary>
            public const long RunParamsChanged = 1L << 62;
        }
    }
}
