/*
 * Runs a tree of validation folders and actions against one vision validation service and set of
 * user credentials, and can replay the setup steps that lead up to a chosen action. Run creates
 * fresh shared event args and walks the tree depth-first: each folder executes before its
 * children, child statuses are folded together by downgrading, and steps are counted and reported
 * through ValidationStepComplete, filtered by the StepWhen mask. Once the shared args report
 * Abort, the remaining children are skipped. ReplayUpTo gathers the setup reference actions that
 * come before the target, optionally keeps only the last one per tag, runs them in order, and then
 * runs the target's own reference action.
 */
using System.Collections.Generic;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;


namespace Cognex.Telvaren.JobValidation
{
    public class TelvarenValidationEngine : ITelvarenValidationEngine
    {
        private readonly ITelvarenVisionValidationService _visionValidationService;
        private readonly ITelvarenUserCredentials _userCredentials;
        /// <summary>
        /// Each reference action's type is ANDed with this mask; a step raises
        /// ValidationStepComplete only when the result is nonzero or the step has no reference
        /// action.
        /// </summary>
        private TelvarenValidationActionType _stepWhen = TelvarenValidationActionType.All;
        /// <summary>
        /// One instance serves a whole Run across every nested folder, so StepsComplete counts
        /// steps tree-wide and Abort stops all levels.
        /// </summary>
        private TelvarenValidationStepCompleteEventArgs _eventArgs;

        public TelvarenValidationEngine(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userCredentials)
        {
            _visionValidationService = valService;
            _userCredentials = userCredentials;
        }       

        TelvarenValidationActionType ITelvarenValidationEngine.StepWhen
        {
            get { return _stepWhen; }
            set { _stepWhen = value; }
        }

        TelvarenValidationStatus ITelvarenValidationEngine.Run(TelvarenValidationActionFolder folder)
        {
            _eventArgs = new TelvarenValidationStepCompleteEventArgs();
            return InternalRun(folder);
        }

        public event ValidationStepCompleteEventHandler ValidationStepComplete;
        void ITelvarenValidationEngine.ReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction action, bool streamline)
        {
            InternalReplayUpTo(folder, action, streamline);
        }

        private TelvarenValidationStatus InternalRun(TelvarenValidationActionFolder folder)
        {
            // The folder's own execution result is not folded into the returned status.
            folder.Execute(_visionValidationService, _userCredentials);

            // An empty folder, or one aborted before its first child, returns Unknown.
            TelvarenValidationStatus overallStatus = TelvarenValidationStatus.Unknown;
            foreach (TelvarenValidationActionBase child in folder.Actions)
            {
                // Abort is only checked between children, so the step that set it has already run
                // and been counted.
                if (_eventArgs.Abort)
                    break;

                if (child is TelvarenValidationActionFolder)
                {
                    // Subfolders share _eventArgs with this folder, so the step count and Abort
                    // carry across them.
                    overallStatus = TelvarenValidationStatusUtilities.Downgrade(overallStatus, InternalRun(child as TelvarenValidationActionFolder));
                }
                else if (child is TelvarenValidationAction)
                {
                    var valAction = child as TelvarenValidationAction;
                    overallStatus = TelvarenValidationStatusUtilities.Downgrade(overallStatus, valAction.Execute(_visionValidationService, _userCredentials));

                    // The count rises for every action, including those whose event is filtered
                    // out, so StepsComplete can jump by more than one between events.
                    _eventArgs.StepsComplete++;
                    //We only raise this event if the step is a validation step or if its RefAction is of the correct type
                    if (valAction.RefAction == null || (valAction.RefAction.ActionType & _stepWhen) != 0)
                        if (ValidationStepComplete != null)
                            ValidationStepComplete(this, _eventArgs);
                }
            }

            return overallStatus;
        }

        private void InternalReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction targetAction, bool streamline)
        {
            var actions = new List<ITelvarenReferencedAction>();
            // If the target is null or not in the tree, the list holds every setup reference
            // action in the tree.
            CreateReplayList(folder, targetAction, actions);

            if (streamline)
                StreamlineReplayList(actions);

            foreach (var action in actions)
            { 
                // Entries nulled by streamlining are skipped here.
                if (action != null
                    && action.ActionType == TelvarenValidationActionType.Setup)
                { 
                    action.Execute(_visionValidationService, _userCredentials);
                }
            }

            // The target's reference action runs last, whatever its type, once the preceding setup
            // state has been rebuilt.
            if (targetAction != null && targetAction.RefAction != null)
                targetAction.RefAction.Execute(_visionValidationService, _userCredentials);
        }

        /// <summary>
        /// Returns true as soon as the target is found, so each enclosing call stops scanning too;
        /// matching is by reference, not by equality.
        /// </summary>
        private bool CreateReplayList(TelvarenValidationActionFolder folder, TelvarenValidationAction targetAction, List<ITelvarenReferencedAction> actions)
        {
            foreach (var action in folder.Actions)
            {
                // The target is checked before its RefAction could be added, so its own setup is
                // never in the list.
                if (targetAction != null && ReferenceEquals(targetAction, action))
                    return true;

                if (action is TelvarenValidationActionFolder)
                {
                    if (CreateReplayList(action as TelvarenValidationActionFolder, targetAction, actions))
                        return true;
                }
                else if (action is TelvarenValidationAction)
                {
                    var refAction = (action as TelvarenValidationAction).RefAction;
                    if (refAction != null
                        && refAction.ActionType == TelvarenValidationActionType.Setup)
                    {
                        actions.Add(refAction);
                    }
                }
            }
            return false;
        }

        private void StreamlineReplayList(List<ITelvarenReferencedAction> actions)
        {
            int length = actions.Count;
            // Walks backwards, and each tagged entry nulls every earlier entry with the same tag.
            // For tags [A, B, A], x=2 nulls index 0, giving [null, B, A]. Untagged or empty-tag
            // entries are never removed, and a nulled entry yields a null tag, so it removes
            // nothing.
            for (int x = length - 1; x > 0; x--)
            {
                var setupActionWithTagX = actions[x] as SetupActionWithTag;
                string tagX = setupActionWithTagX == null ? null : setupActionWithTagX.Tag;
                if (!string.IsNullOrEmpty(tagX))
                {
                    for (int i = 0; i < x; i++)
                    {
                        var setupActionWithTagI = actions[i] as SetupActionWithTag;
                        string tagI = setupActionWithTagI == null ? null : setupActionWithTagI.Tag;
                        if (tagI == tagX)
                            actions[i] = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds an old and a new name, both fixed at construction.
    /// </summary>
    public class VariantRenamedArgs 
    { 
        private readonly string _oldName;
        private readonly string _newName;

        public VariantRenamedArgs(string oldName, string newName)
        {
            _oldName = oldName;
            _newName = newName;
        }

        public string OldName
        {
            get { return _oldName; }
        }

        public string NewName
        {
            get { return _newName; }
        }
    }
}
