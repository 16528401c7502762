namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// One page of the project settings.
    /// </summary>
    public interface IProjectSetting
    {
        /// <summary>The page's name in the project settings window.</summary>
        string Name { get; }

        /// <summary>The feature the page needs (null or empty: none).</summary>
        string RequiredFeature { get; }
    }
}
