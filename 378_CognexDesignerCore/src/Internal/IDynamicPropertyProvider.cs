using System;

namespace Cognex.Designer.Core.Internal
{
    public interface IDynamicPropertyProvider
    {
        bool ContainsProperty(string propertyName);

        ICustomProperty GetProperty(string propertyName);

        ICustomProperty[] GetProperties();
    }
}
