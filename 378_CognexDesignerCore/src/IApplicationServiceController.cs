using System;

namespace Cognex.Designer.Core
{
    public interface IApplicationServiceController
    {
    }
}
