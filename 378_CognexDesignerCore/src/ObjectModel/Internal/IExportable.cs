using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public interface IExportable
    {
    }
}
