// The interfaces of the MivaNix.Implementation.Internal namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Implementation.Internal
{
    public interface IGraphicVisitor
    {
    }

    public interface IPolarizedShape : Cognex.Rbbt.IObject
    {
    }
}
