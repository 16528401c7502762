/*
 * Exposes IsGreaterThanOrEqual under a second class name, which the attributes hide from editors
 * and property browsers; it adds no behavior.
 */
using System.ComponentModel;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class IsGreaterOrEqualThan : IsGreaterThanOrEqual
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IsGreaterOrEqualThan()
        {
        }
    }
}
