using System;

namespace Cognex.Designer.Core.Project
{
    public interface IWriteableProject
    {
    }
}
