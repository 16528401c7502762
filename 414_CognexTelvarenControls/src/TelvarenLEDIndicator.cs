using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This class displays an indicator that is either lit or not.
    /// </summary>
    public class TelvarenLEDIndicator : TelvarenViewControl
    {
        readonly TelvarenLEDIndicatorView _view;

        /// <summary>
        /// Initialize the indicator.
        /// </summary>
        public TelvarenLEDIndicator()
        {
            // The view is stored both as the base View and in a typed field so the properties
            // below can reach its members without casting.
            View = _view = new TelvarenLEDIndicatorView(null);

            Size = new Size(50, 50);
        }

        /// <summary>
        /// Sets and retrieves the caption under the LED indicator.
        /// </summary>
        [Category("Appearance"), Description("Status Light Caption.")]
        public override string Text
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text decoration effects for the control.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the text decoration effects for the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override TelvarenDecoration TextDecoration
        {
            get { return _view.TextDecoration; }
            set
            {
                // Both the view and the base are set only on a real change, keeping the two copies
                // equal.
                if (_view.TextDecoration != value)
                {
                    _view.TextDecoration = value;
                    base.TextDecoration = value;
                }
            }
        }

        /// <summary>
        /// Sets and retrieves the LED color to light when the LED is on.
        /// </summary>
        [Category("Appearance"), Description("LED Color.")]
        public Color LEDColor
        {
            // Colours travel as packed ARGB integers, so alpha is kept in both directions.
            get { return Color.FromArgb(_view.LEDColor.Argb); }
            set { _view.LEDColor = new TelvarenColor(value.ToArgb()); }
        }

        /// <summary>
        /// Sets and retrieves the size of the bevel for the LED (negative for indented).
        /// </summary>
        [Category("Appearance"), Description("LED bevel size (negative for indented).")]
        public int BevelSize
        {
            get { return _view.BevelSize; }
            // Positive values give a raised bevel, negative an indented one.
            set { _view.BevelSize = value; }
        }

        /// <summary>
        /// Sets and retrieves the state (lit or not) of the LED.
        /// </summary>
        [Category("Behavior"), Description("State of LED (True for On).")]
        public bool State
        {
            get { return _view.State; }
            set { _view.State = value; }
        }

    }
}
