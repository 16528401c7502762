using System;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    public interface ISupportedTypes
    {
    }
}
