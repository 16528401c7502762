using System;

namespace Cognex.Designer.Core.Tags
{
    public enum TagCreationOption
    {
        None,
        NotSet,
        Default,
        NONE,
        CREATE_WITHOUT_HANDLE,
        Normal,
        AlwaysAddAsNewTag,
        Persist,
        NoDotFields,
        SkipExistingTags,
        Disabled,
    }
}
