namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Links
{
    /// <summary>
    /// The source end of a link of the inspect step (the result that feeds another tool's input), as an
    /// <c>App.Snippets.ISourceLinkProvider</c> exposes it; no part calls a member of it, so it holds none.
    /// </summary>
    public class SourceLink
    {
    }
}
