using System;

namespace Cognex.Designer.Core.Internal.Process
{
    public interface ITimer
    {
    }
}
