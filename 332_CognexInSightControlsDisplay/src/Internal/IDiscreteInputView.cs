/*
 * Describes a grid of discrete input lines in which every member takes an input line index. Each
 * editable column has a method to enable it, methods to fill or clear its choice list, and a
 * setter for its value. Choice lists are supplied as display-item wrappers around the sensor
 * enums, not as the raw enum values.
 */
using System.Collections.Generic;
using Cognex.InSight.Controls.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IDiscreteInputView
    {
        void SetSignalComboBoxEnable(int inputLineIndex, bool enable);
        void SetForcedComboBoxEnable(int inputLineIndex, bool enable);
        void SetNameTextboxEnable(int inputLineIndex, bool enable);
        void SetTypeComboBoxEnable(int inputLineIndex, bool enable);
        void SetLineNumberLabelEnable(int inputLineIndex, bool enable);

        void SetValidInputTypeItems(int inputLineIndex, IEnumerable<DiscreteInputTypeDisplayItem> items);
        /// <summary>
        /// Each Set...Items method has a Clear... partner for the same line and column, so a list
        /// can be emptied separately from being filled.
        /// </summary>
        void ClearComboBoxInputTypeLists(int inputLineIndex);

        void SetValidInputSignalItems(int inputLineIndex, IEnumerable<SolmetorInputSignalDisplayItem> items);
        void ClearComboBoxSignalTypeLists(int inputLineIndex);

        void SetValidForceItems(int inputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items);
        void ClearForcedComboBoxLists(int inputLineIndex);

        void SetInputLineName(int inputLineIndex, string name);
        void ClearInputLineName(int inputLineIndex);

        /// <summary>
        /// This is the only value setter that takes an ignoreChangeAtInit flag. How the flag is
        /// honoured is left to the view that implements it.
        /// </summary>
        void SetInputLineType(int inputLineIndex, DiscreteInputType type, bool ignoreChangeAtInit);

        void SetInputSignalType(int inputLineIndex, SolmetorInputSignal signal);

        void SetInputLineForceValue(int inputLineIndex, DiscreteIOForce value);

    }
}
