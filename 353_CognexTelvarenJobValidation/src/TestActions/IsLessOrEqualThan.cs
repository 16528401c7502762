/*
 * Exposes IsLessThanOrEqual under a second class name, which the attributes hide from editors and
 * designers; it adds no behavior.
 */
using System.ComponentModel;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class IsLessOrEqualThan : IsLessThanOrEqual
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IsLessOrEqualThan()
        {
        }
    }
}
