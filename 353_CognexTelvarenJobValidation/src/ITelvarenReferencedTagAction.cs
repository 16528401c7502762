using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// ITelvarenReferencedTagAction is the interface for all validation actions that have a tag that they are asserting on
    /// </summary>
    public interface ITelvarenReferencedTagAction : ITelvarenReferencedAction
    {
        /// <summary>
        /// SymbolicTag gets the tag the action is asserting on (as a symbolic tag - so it is resolvable regardless of variant)
        /// </summary>
        string SymbolicTag { get; }

        /// <summary>
        /// TestValue returns the value that representst the expected value of the tag - for a range this is the value with a lot of range in it 
        /// (very wide if the bounds are really small)
        /// </summary>
        object TestValue { get; }

        /// <summary>
        /// GetDisplayableTestValue translates the test value back into a human-readable (prettier) format for display in the UI
        /// </summary>
        /// <param name="valService"></param>
        /// <returns></returns>
        object GetDisplayableTestValue(ITelvarenVisionValidationService valService);
    }
}
