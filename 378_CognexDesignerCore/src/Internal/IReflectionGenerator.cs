using System;
using System.Reflection;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Makes the designer's functions and tags from the reflected methods and properties of objects.
    /// </summary>
    public interface IReflectionGenerator
    {
        IFunction CreateFunction(object obj, MethodInfo info);

        IFunction CreateFunction(object obj, string name);

        ITag CreateTag(object obj, PropertyInfo info);

        ITag CreateTag(object obj, string name);
    }
}
