using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public enum AllowedAccess
    {
        Full,
    }
}
