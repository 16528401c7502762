using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// Keeps the data types used most recently (newest first), for the type pickers.
    /// </summary>
    public interface ITypeHistorySupport
    {
        void HistoryEnque(Type item);

        IEnumerable<Type> History { get; }
    }
}
