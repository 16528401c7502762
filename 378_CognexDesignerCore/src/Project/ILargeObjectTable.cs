using System;

namespace Cognex.Designer.Core.Project
{
    public interface ILargeObjectTable
    {
        object GetStoreObject(IProjectComponent component, string propertyName, Type type);

        bool ContainsPath(string path);

        bool SupportsType(Type dataType);

        object GetValue(LargeObject largeObject);
    }
}
