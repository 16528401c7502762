using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;

using System.ComponentModel;
using System.Drawing;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Provides standard progress bar functionality wrapped into a TelvarenControl.
    /// </summary>
    public class TelvarenProgressBar : TelvarenViewControl
    {
        /// <summary>
        /// Every property forwards to this view. The bar keeps no value, range or color state of
        /// its own, so any clamping of Value against Minimum and Maximum is the view's behavior.
        /// </summary>
        private readonly TelvarenProgressBarView _view;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenProgressBar()
        {
            // The view is created without a named item. Assigning it to both View and _view lets
            // the typed properties below reach the same instance that draws.
            View = _view = new TelvarenProgressBarView((ITelvarenNamedItem)null);
            // Default size of 200 by 16 pixels.
            Size = new Size(200, 16);
        }

        /// <summary>
        /// Number representing the current position of the progress bar.
        /// </summary>
        [Category("Behavior")]
        [Description("The current position of the progress bar.")]
        public int Value
        {
            get
            {
                return _view.Value;
            }
            set
            {
                _view.Value = value;
            }
        }

        /// <summary>
        /// Specifies the minimum value for the progress bar.
        /// </summary>
        [Category("Behavior")]
        [Description("Minimum allowed value for the number being edited.")]
        public int Minimum
        {
            get
            {
                return _view.Minimum;
            }
            set
            {
                _view.Minimum = value;
            }
        }
        
        /// <summary>
        /// Specifies the maximum value for the progress bar when 
        /// the status bar position is highest.
        /// </summary>
        [Category("Behavior")]
        [Description("Maximum allowed value for the number being edited.")]
        public int Maximum
        {
            get
            {
                return _view.Maximum;
            }
            set
            {
                _view.Maximum = value;
            }
        }

        /// <summary>
        /// Get or set the Gradient Color.
        /// </summary>
        [Category("Appearance")]
        [Description("The second color to be used for a gradient fill, if gradient mode is not None.")]
        public Color GradientColor
        {
            get
            {
                return _view.GradientColor;
            }
            set
            {
                _view.GradientColor = value;
            }
        }

        /// <summary>
        /// Get or set the Gradient Mode.
        /// </summary>
        [Category("Appearance")]
        [Description("Direction from which the gradient should fill.")]
        public TelvarenAlignment GradientMode
        {
            get
            {
                return _view.GradientMode;
            }
            set
            {
                _view.GradientMode = value;
            }
        }
    }
}
