using System;

namespace Cognex.Designer.Core.Bindings
{
    public interface IBinding
    {
    }
}
