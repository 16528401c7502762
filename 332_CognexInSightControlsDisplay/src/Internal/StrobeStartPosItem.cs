using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Helper class for a combo box item.
    /// </summary>
    public class StrobeStartPosItem
    {
        /// <summary>
        /// Text is what the combo box shows for this item; Type is the strobe start position the
        /// item stands for.
        /// </summary>
        public string Text { get; private set; }
        public Cognex.InSight.Sensor.SolmetorStrobeStartPositionType Type { get; private set; }
        public StrobeStartPosItem(string text, Cognex.InSight.Sensor.SolmetorStrobeStartPositionType type)
        {
            Text = text;
            Type = type;
        }
    }
} // end namespace Cognex.InSight.Controls.Display.Internal
