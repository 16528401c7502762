using System;

namespace Cognex.Designer.Core.Project
{
    public enum ProjectChange
    {
        Moved,
        Renamed,
        FilePath,
        Closing,
        Loading,
        MetadataUpdate,

        // the project is saved under its path (part 055's workspace synchronizer purges then); value not in the
        // sources: the next free one
        Save,
    }
}
