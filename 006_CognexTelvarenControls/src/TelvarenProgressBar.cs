using System.Drawing;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// Progress bar whose properties all forward to an TelvarenProgressBarView, so range and
	/// clamping rules are those of the view.
	/// </summary>
	public class TelvarenProgressBar : TelvarenViewControl
	{
		private readonly TelvarenProgressBarView _view;
        #region Constructor

		public TelvarenProgressBar()
		{
		    // The cast picks the constructor overload taking an ITelvarenNamedItem; the bar is not
		    // bound to any named item.
		    _view = new TelvarenProgressBarView((ITelvarenNamedItem)null);
		    View = _view;
		    // Default size of 200 by 16 applies until a layout or designer sets another.
		    Size = new System.Drawing.Size(200, 16);
		}
        #endregion

        #region Public Properties

        public int Value
	    {
	        get { return _view.Value; }
	        set { _view.Value = value; }
	    }

	    public int Minimum
	    {
	        get { return _view.Minimum; }
	        set { _view.Minimum = value; }
	    }

	    public int Maximum
	    {
	        get { return _view.Maximum; }
	        set { _view.Maximum = value; }
	    }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The second color to be used for a gradient fill, if gradient mode is not None.")]
        public Color GradientColor
        {
            // The view stores an TelvarenColor; the conversion runs on every get and set.
            get { return (Color)_view.GradientColor; }
            set { _view.GradientColor = (TelvarenColor)value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Direction from which the gradient should fill.")]
        public TelvarenAlignment GradientMode
        {
            get { return _view.GradientMode; }
            set { _view.GradientMode = value; }
        }

        #endregion
	}
}
