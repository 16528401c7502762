using System;

namespace Cognex.Designer.Core.Internal
{
    public interface IDynamicPropertyProvider
    {
        event EventHandler<EventArgs> PropertyListChanged;

        bool ContainsProperty(string propertyName);

        ICustomProperty GetProperty(string propertyName);

        ICustomProperty[] GetProperties();
    }
}
