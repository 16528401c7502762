/*
 * Lets an object expose a name that can be both read and changed.
 */
namespace Cognex.Telvaren.JobValidation
{
    public interface ITelvarenValidationName
    {
        string Name { get; set; }
    }
}
