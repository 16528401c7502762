using System;

namespace Cognex.Designer.IDE.Internal
{
    public interface IUserView
    {
    }
}
