using System;

namespace Cognex.Designer.Core.Internal
{
    public interface IAutoTagBindSource
    {
        Type SourceType { get; }

        bool IsEditable { get; }
    }
}
