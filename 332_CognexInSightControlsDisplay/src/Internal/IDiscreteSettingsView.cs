/*
 * Joins the input and output view contracts for lines that can work in either direction. It adds
 * per-line methods to enable, fill, clear and set the direction choice.
 */
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IDiscreteSettingsView : IDiscreteInputView, IDiscreteOutputView
    {
        void SetLineDirectionEnable(int lineIndex, bool enable);

        /// <summary>
        /// isInput and isOutput are separate flags, so a line can be marked as both, as either one,
        /// or as neither.
        /// </summary>
        void SetLineProperties(int lineIndex, bool isInput, bool isOutput);

        void SetValidLineDirectionItems(int lineIndex, IEnumerable<SolmetorDioLineDirectionDisplayItem> items);

        void SetLineDirection(int lineIndex, SolmetorDioLineDirection direction);
        void ClearLineDirectionItems(int lineIndex);
    }
}
