using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Lists the types a collection editor offers to create (the editor's first option names a
    /// type implementing this).
    /// </summary>
    public interface ITypeList
    {
        Type[] Types { get; }
    }
}
