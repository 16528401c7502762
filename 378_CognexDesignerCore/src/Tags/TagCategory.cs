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
        // names the callers give besides those above
        Configuration,
        Constant,
        Constants,
        Counter,
        Custom,
        EdgeSensors,
        Explicit,
        FcsReserved,
        FunctionArgument,
        HMI,
        Hidden,
        Internal,
        Literal,
        Local,
        LocalTag,
        Member,
        Memory,
        Motion,
        Normal,
        Parameter,
        Private,
        Service,
        Source,
        Ui,
        Unassigned,
        User,
    }
}
