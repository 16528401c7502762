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

        // part 279's remote project source's names: a new project is written the first time (Created), a project is
        // written again (Saving), a project is opened (Opened); values not in the sources: the next free ones
        Created,
        Saving,
        Opened,
    }
}
