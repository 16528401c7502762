using System;

namespace Cognex.Designer.Core.Internal.Serialization
{
    public interface ISerializer
    {
    }
}
