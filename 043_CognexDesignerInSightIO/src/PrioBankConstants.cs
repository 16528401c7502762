/*
 * Identifies one of two banks: input bank 0 or output bank 0.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO
{
    [DataContract(Name = "PrioBankConstants")]
    public enum PrioBankConstants
    {
        InputBank0,
        OutputBank0
    }
}
