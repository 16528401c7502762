using System;

namespace Cognex.Designer.Core
{
    public enum ConflictResolution
    {
        None,
        Replace,
        Reject,
        ReplaceExisting,
        Skip,
        OverwriteNewOnly,
        UpdateExisting,
        ThisOverridesOthers,
        HighPriority,
        OverrideOrAllowAddition,
        ReplaceExistingOrIgnore,
        WarnAndSkip,
        Coerce,
        Stop,
    }
}
