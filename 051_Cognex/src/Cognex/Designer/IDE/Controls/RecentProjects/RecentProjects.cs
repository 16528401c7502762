// The recent-project list of the open/save dialog: its entries, the provider that keeps them, and the check that a
// listed file is still there (asked of the location that accepts its path).
using System.Collections.Generic;
using Cognex.Designer.IDE.Controls.LocationSelector;

namespace Cognex.Designer.IDE.Controls.RecentProjects
{
    /// <summary>An entry of the recent-project list.</summary>
    public interface IRecentItem
    {
        string Path { get; }
    }

    /// <summary>Keeps the recent-project list.</summary>
    public interface IRecentProjectProvider
    {
        /// <summary>The entries that fit the current context (e.g. the connected device), newest first.</summary>
        IRecentItem[] ContextAwareList { get; }

        IFileExistenceVerifier FileExistenceVerifier { get; }

        void RemoveProjectFromRecentList(string path);
    }

    /// <summary>Tells whether a listed file still exists.</summary>
    public interface IFileExistenceVerifier
    {
        bool DoesFileExist(string path, IEnumerable<IVerifyableLocationItem> locationItems);
    }
}
