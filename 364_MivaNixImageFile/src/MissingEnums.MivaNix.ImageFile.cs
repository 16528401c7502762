// The constants of the MivaNix.ImageFile namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.ImageFile
{
    [Flags]
    public enum ImageFileCurrentRecordConstants : uint
    {
    }

    [Flags]
    public enum ImageFileLastRunRecordConstants : uint
    {
    }

    [Flags]
    public enum ImageFileLastRunRecordDiagConstants : uint
    {
    }

    public enum ImageFileModeConstants
    {
        Read = 0,
    }
}
