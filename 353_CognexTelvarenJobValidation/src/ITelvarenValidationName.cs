using System.Linq;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Core;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// ITelvarenValidationName is the interface that all validation actions implement because they all have names. You get or set the name
    /// with the Name property. It doesn't include the human-readable labels that we also require from all validation actions - because
    /// those are summaries dependent on who is asking.
    /// </summary>
    public interface ITelvarenValidationName
    {
        /// <summary>
        /// Name is the string that uniquely identifies a validation action
        /// </summary>
        string Name { get; set; }        
    }
}
