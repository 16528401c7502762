/*
 * List of handles with no members of its own beyond List.
 */
namespace Cognex.Designer.Core.Internal
{
    using System.Collections.Generic;

    public class HandleCollection : List<Handle>
    {
    }
}
