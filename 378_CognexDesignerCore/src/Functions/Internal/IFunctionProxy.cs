using System;

namespace Cognex.Designer.Core.Functions.Internal
{
    public interface IFunctionProxy
    {
    }
}
