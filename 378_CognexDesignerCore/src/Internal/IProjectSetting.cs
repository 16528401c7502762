using System;

namespace Cognex.Designer.Core.Internal
{
    public interface IProjectSetting
    {
    }
}
