using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// The data types a part of the designer offers (to scripts, to the web pages, ...).
    /// </summary>
    public interface ISupportedTypes
    {
        IEnumerable<Type> AvailableTypes { get; }

        Type DefaultType { get; }

        IEnumerable<string> SupportedTypes { get; }

        bool IsTypeSupported(Type type);

        void RegisterType(Type type);
    }
}
