/*
 * Carries an EasyBuilderState pair, the value before and the value after a change, as event data;
 * the constructor sets both once and nothing else in this class changes them.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.InSight.Controls.Display.EZBuilder;
    using System;

    public class EasyBuilderStateChangeEventArgs : EventArgs
    {
        public EasyBuilderStateChangeEventArgs(EasyBuilderState oldState, EasyBuilderState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public EasyBuilderState OldState { get; private set; }

        public EasyBuilderState NewState { get; private set; }
    }
}
