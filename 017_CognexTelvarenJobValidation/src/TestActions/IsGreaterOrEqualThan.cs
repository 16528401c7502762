using System.ComponentModel;

namespace Cognex.Telvaren.JobValidation.TestActions
{ 
    /// <summary>
    /// Hide this test from the product.
    /// This class is required for backward compatibility.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public class  IsGreaterOrEqualThan : IsGreaterThanOrEqual
    {
        /// <summary>
        /// Kept only so older saved jobs that name this type can still load. It is hidden from
        /// editors and adds no behaviour.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public IsGreaterOrEqualThan()
        {
        }
    }
}
