/*
 * Declares one predicate deciding whether a given shape gets filtered.
 */
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace ShapeFiltering
{
    interface IShapeFilter
    {
        bool ShouldBeFiltered(SolmetorCogShape p);
    }
}
