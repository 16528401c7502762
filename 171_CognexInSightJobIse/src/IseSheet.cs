/*
 * Specialises the shared sheet to IseCell, passing null to the base constructor.
 */
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise
{
    public class IseSheet : Sheet<IseCell>
    {
        public IseSheet() : base(null)
        {
        }
    }
}
