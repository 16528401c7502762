using System;
using System.Linq;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation.FolderActions;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.JobValidation.AssertionActions;
using Cognex.Telvaren.Services.TelvarenDataProvider;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// ITelvarenReferencedAction is the interface for any validation actions that take a value (test, or tag value) and a
    /// path referencing what tag or test is being asserted on.
    /// </summary>
    public interface ITelvarenReferencedAction
    {
        /// <summary>
        /// ActionType denotes when during replay the given action applies. Screen actions apply only when setting up the screen.
        /// Test actions only apply during running the tests. Test Actions can also be described as "always" (or NONE - the test is run whenever the tool is run)
        /// </summary>
        TelvarenValidationActionType ActionType { get; }

        /// <summary>
        /// path is the unique key for each action in this context. It is a string with a known format regardless of what type of action is being performed. 
        /// path is used to reference into the tool for the referenced tag or test.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Comment is the git-style commit comment that describes what this action is for. In the case of a failure, it is 
        /// typically displayed in the UI to give the user context about what failed.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Execute is where the given action happens, including running a test, or asserting on the value of a tag (which requires there to have been test that was run).
        /// </summary>
        /// <param name="valService">the validation service that is running the action - to get information about the tool from</param>
        /// <returns>a TelvarenValidationStatus that indicates what the outcome of the action was</returns>
        TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, 
            Cognex.Telvaren.Services.ITelvarenUserCredentials userInfo);

        /// <summary>
        /// GetActionText gets the complete description of this action in reasonable English, so the UI (or some other)
        /// can display it to the user unambiguously
        /// </summary>
        /// <param name="valService">the running validation service that has a record of all the formatting and naming rules, 
        /// and involved data</param>
        /// <returns></returns>
        string GetActionText(ITelvarenVisionValidationService valService);

        /// <summary>
        /// GetActionNotTextPrefix returns the negation of the Action Text
        /// </summary>
        /// <param name="valService"></param>
        /// <returns></returns>
        string GetActionNotText(ITelvarenVisionValidationService valService);

        /// <summary>
        /// GetTextFor returns the expected outcome string 
        /// </summary>
        /// <param name="expectedOutcome"></param>
        /// <param name="valService"></param>
        /// <returns></returns>
        string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService);
    }
}
