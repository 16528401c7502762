using System.Drawing;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Controls.Diagnostics;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Controls.UIA;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// The TelvarenLEDIndicator is a clone of the TelvarenLEDIndicatorView class in the presentation layer. It
	/// is needed as a standalone control for designer support.
    /// 
    /// Displays a bordered colored circle simulating an LED.
    /// </summary>
    public class TelvarenLEDIndicator : TelvarenViewControl
    {
        private readonly TelvarenLEDIndicatorView _view;

        public TelvarenLEDIndicator()
        {
            View = _view = new TelvarenLEDIndicatorView(null);
            Size = new Size(50, 50);
        }

        /// <summary>
        /// Text is associated with the content of the view.
        /// </summary>
        public override string Text
        {
            get
            {
                return _view.Text;
            }
            set
            {
                _view.Text = value;
            }
        }

        public override TelvarenDecoration TextDecoration
        {
            get
            {
                return _view.TextDecoration;
            }
            set
            {
                // The base control is updated only on a real change so both keep the same
                // decoration.
                if (_view.TextDecoration != value)
                {
                    _view.TextDecoration = value;
                    base.TextDecoration = value;
                }
            }
        }

        public Color LEDColor
        {
            get
            {
                // Colours are converted through their ARGB value between the drawing library and
                // System.Drawing.
                return Color.FromArgb(_view.LEDColor.Argb);
            }
            set
            {
                _view.LEDColor = new TelvarenColor(value.ToArgb());
            }
        }

        public int BevelSize
        {
            get
            {
                return _view.BevelSize;
            }
            set
            {
                _view.BevelSize = value;
            }
        }

        public bool State
        {
            get
            {
                return _view.State;
            }
            set
            {
                _view.State = value;
            }
        }
    }
}
