using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.JobValidation.Tests;
using Cognex.Telvaren.JobValidation.Tests.StatisticsTest;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Result data class for a TelvarenJobValidator run.
    /// </summary>
    public class TelvarenValidationResult
    {
        /// <summary>
        /// The friendly text description of the action result
        /// </summary>
        public string Description;

        /// <summary>
        /// The observed status of the action.
        /// Note that this value may not be set properly in statistics tests since it may be
        /// that no trigger was detected within the available time.
        /// </summary>
        public TelvarenValidationStatus Status;

        /// <summary>
        /// The outcome expected by the test definition.
        /// </summary>
        public TelvarenValidationStatus ExpectedOutcome;

        /// <summary>
        /// The observed outcome of the test.
        /// Note that this value may not be set properly in statistics tests since it may be
        /// that no trigger was detected within the available time.
        /// </summary>
        public TelvarenValidationStatus ObservedOutcome;

        /// <summary>
        /// The test value of the tag when the test was run.
        /// May not be set in some cases (ie.  If the test fails before the tag test value can be
        /// read or if the test is part of a pipeline that has been aborted due to a previous test
        /// failure.)
        /// </summary>
        public object TestValue;

        /// <summary>
        /// Has a value only when the underlying tag is of type CognexMatrixCode.
        /// Provides the decoded data at the time of the test.
        /// </summary>
        public object DisplayableTestValue;

        /// <summary>
        /// The action that was performed on the underlying tag during the run.
        /// Note that not all tests perform an action.
        /// </summary>
        public TelvarenValidationActionBase Action;

        /// <summary>
        /// The action that was attempted on the underlying tag during the run.
        /// Any that are repairable might have been repaired.
        /// Note that not all tests perform an action.
        /// </summary>
        public ITelvarenReferencedAction RefAction;

        /// <summary>
        /// When result is failed, the value of the test value (before repair if possible)
        /// </summary>
        public object DisplayableTestValueBeforeRepair;

        /// <summary>
        /// When result is failed, this holds the state of the action text prior to repair (if possible).
        /// </summary>
        public string ActionTextBeforeRepair;

        /// <summary>
        /// When result is failed, this holds the state of the action text after repair.
        /// </summary>
        public string ActionTextAfterRepair;

        #region Constructors

        /// <summary>
        /// TelvarenValidationResult Constructor
        /// </summary>
        /// <param name="description">The friendly text description of the method result.</param>
        /// <param name="status">The result of the method run.</param>
        /// <param name="expected">The outcome expected by the test definition.</param>
        /// <param name="observed">The observed outcome of the test.</param>
        /// <param name="testValue">The test value of the tag when the test was run.</param>
        /// <param name="displayableTestValue">The displayable version of the test test value.</param>
        /// <param name="action">The action performed on the tag during the test run.</param>
        /// <param name="refAction">The reference action to this action.</param>
        public TelvarenValidationResult(string description, TelvarenValidationStatus status, TelvarenValidationStatus expected, TelvarenValidationStatus observed,
                                    object testValue, object displayableTestValue, TelvarenValidationActionBase action, ITelvarenReferencedAction refAction)
        {
            // Repair fields start null. Per their own docs they are only meaningful once a failed
            // result has gone through repair.
            Description = description;
            Status = status;
            ExpectedOutcome = expected;
            ObservedOutcome = observed;
            TestValue = testValue;
            DisplayableTestValue = displayableTestValue;
            Action = action;
            RefAction = refAction;
            DisplayableTestValueBeforeRepair = null;
            ActionTextBeforeRepair = null;
            ActionTextAfterRepair = null;
        }

        /// <summary>
        /// TelvarenValidationResult Constructor
        /// </summary>
        public TelvarenValidationResult()
        {
        }

        #endregion
    }
}
