namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>The state bits of the result limit tool that its edits watch (the tool's own change flags).</summary>
    public enum ResultLimitToolStateFlags : long
    {
        ResultLimitToolStateFlagResults = MivaNix.ResultLimit.ResultLimitTool.SfResults
    }
}
