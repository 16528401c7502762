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
    }
}
