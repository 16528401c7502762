using System.ComponentModel;

namespace Cognex.Telvaren.JobValidation.TestActions
{ 
    /// <summary>
    /// Hide this test from the product.
    /// This class is required for backward compatibility.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public class  IsLessOrEqualThan : IsLessThanOrEqual
    {
        /// <summary>
        /// Kept only so older saved jobs that name this type still load. It is hidden from editors.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public IsLessOrEqualThan()
        {
        }
    }
}
