using System;

namespace Cognex.Designer.Core.Tags
{
    public enum TagCategory
    {
        Undefined,
        ComponentTag,
        DotFieldTag,
        DotField,
        System,
        Computed,
    }
}
