// Written for this project: no part held WindowsControlFactory. It is the state control factory of the
// Windows view: for each guided step that has a control in this part it makes that control, a new one a
// call (the context pane keeps the one it gets).
using System;
using Cognex.InSight.EZBuilderView.ContextPane;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Makes the WinForms controls of the guided steps.
    /// </summary>
    public class WindowsControlFactory : IEasyBuilderStateControlFactory
    {
        /// <summary>
        /// Whether a step has a control here: set up image, discrete I/O, display and record, save
        /// and run. Get started, find and inspect part and communication have none.
        /// </summary>
        public bool SupportsStateEditControl(EasyBuilderState state)
        {
            switch (state)
            {
                case EasyBuilderState.SetUpImage:
                case EasyBuilderState.SetUpDiscreteIO:
                case EasyBuilderState.DisplayAndRecord:
                case EasyBuilderState.SaveMyJob:
                case EasyBuilderState.RunMyJob:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A new control of the step; null for a step without one.</summary>
        public IEasyBuilderStateControl GetStateEditControl(EasyBuilderState state)
        {
            switch (state)
            {
                case EasyBuilderState.SetUpImage:
                    return new SetUpImageControl();
                case EasyBuilderState.SetUpDiscreteIO:
                    return new SetUpIOControl();
                case EasyBuilderState.DisplayAndRecord:
                    return new DisplayAndRecord();
                case EasyBuilderState.SaveMyJob:
                    return new SaveMyJobControl();
                case EasyBuilderState.RunMyJob:
                    return new RunMyJobControl();
                default:
                    return null;
            }
        }
    }
}
