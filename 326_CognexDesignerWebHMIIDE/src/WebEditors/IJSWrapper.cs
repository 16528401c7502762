/*
 * A read-only view of script values that enumerates as strings and can be indexed by name or by
 * position.
 */
using System.Collections.Generic;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public interface IJSWrapper : IEnumerable<string>
    {
        object this[string  itemName] { get;}
        object this[int index] { get; }
    }
}
