using System.Collections.Generic;

namespace Cognex.Designer.Core.Utilities
{
    /// <summary>
    /// Replaces a found object of the searched collection with the given text; returns the object that stands in its place.
    /// </summary>
    public delegate T ReplaceMethod<T>(string replaceTo, IEnumerable<T> collection, T matchingObject, int index);
}
