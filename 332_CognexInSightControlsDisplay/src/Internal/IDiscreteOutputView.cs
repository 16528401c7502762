/*
 * Describes a grid of discrete output lines that parallels the input grid. It has per-column
 * enable flags, set and clear methods for the type, programmed and force lists, and value setters,
 * all taking an output line index. It also holds one de-energize-while-offline checkbox that
 * belongs to no line, and a BeginInit and EndInit pair.
 */
using System.Collections.Generic;

using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;

using Cognex.Common;
using Cognex.InSight.Controls.Common;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IDiscreteOutputView
    {
        void SetDetailsButtonEnable(int outputLineIndex, bool enable);
        void SetNameTextboxEnable(int outputLineIndex, bool enable);
        void SetTypeComboBoxEnable(int outputLineIndex, bool enable);
        void SetProgrammedComboBoxEnable(int outputLineIndex, bool enable);
        void SetForcedComboBoxEnable(int outputLineIndex, bool enable);
        void SetLineNumberLabelEnable(int outputLineIndex, bool enable);

        bool DeEnergizeOutputsWhileOffline
        {
            get; set;
        }

        bool DeEnergizeOutputsWhileOfflineEnabled
        {
            set;
        }

        void SetValidOutputTypeItems(int outputLineIndex, IEnumerable<SolmetorOutputTypeDisplayItem> items);
        /// <summary>
        /// The programmed list is filled from FormatElement objects rather than display items. The
        /// current choice is set by name through SetOutputLineSignalItem.
        /// </summary>
        void SetValidProgrammedItems(int outputLineIndex, IEnumerable<FormatElement> elements);
        void SetValidForceItems(int outputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items);

        void ClearComboBoxOutputTypeLists(int outputLineIndex);
        void ClearProgrammedComboBoxLists(int outputLineIndex);
        void ClearForcedComboBoxLists(int outputLineIndex);

        void SetOutputLineName(int outputLineIndex, string name);
        void ClearOutputLineName(int outputLineIndex);

        void SetOutputLineType(int outputLineIndex, SolmetorOutputType type);

        void SetOutputLineForceValue(int outputLineIndex, DiscreteIOForce value);
        void SetOutputLineSignalItem(int outputLineIndex, string signalName);

        /// <summary>
        /// BeginInit and EndInit are declared as a pair with no arguments.
        /// </summary>
        void BeginInit();
        void EndInit();
    }
}
