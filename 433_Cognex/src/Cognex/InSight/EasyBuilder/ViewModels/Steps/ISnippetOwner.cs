namespace Cognex.InSight.EasyBuilder.ViewModels.Steps
{
    using System;
    using System.Threading.Tasks;
    using Cognex.InSight.Cell;

    /// <summary>
    /// A job-builder step that owns snippets of some kinds (known by their Guids) and can bring a pasted one of
    /// them up to date on the camera.
    /// </summary>
    public interface ISnippetOwner
    {
        /// <summary>
        /// True when snippets with this Guid are this owner's.
        /// </summary>
        bool Supports(Guid guid);

        /// <summary>
        /// True when the snippet with this Guid in <paramref name="range"/> of <paramref name="cells"/> is older than
        /// the owner's tool.
        /// </summary>
        bool SnippetNeedsUpdate(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range);

        /// <summary>
        /// Replaces the snippet with this Guid in <paramref name="range"/> of <paramref name="cells"/> by its current
        /// form.
        /// </summary>
        Task UpdateSnippet(Guid guid, SolmetorCellCollection cells, SolmetorCellRange range);
    }
}
