using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Scrollable label control.
    /// </summary>
    public class TelvarenScrollableLabel : TelvarenViewControl
    {
        private readonly TelvarenScrollableTextView _view;

        /// <summary>
        /// Basic Constructor.
        /// </summary>
        public TelvarenScrollableLabel()
        {
            // Both the base View and the typed field refer to the same scrolling text view.
            View = _view = new TelvarenScrollableTextView();
            // Default design-time size, 64 by 20 pixels.
            Size = new Size(64, 20);
            Border = new TelvarenBorder();
        }

        /// <summary>
        /// Text being displayed for the label.
        /// </summary>
        [Category("Appearance")]
        [Description("Check box caption.")]
        public override string Text
        {
            get
            {
                // The text lives in the view; the control keeps no copy of its own.
                return ((TelvarenTextView)_view).Text;
            }
            set
            {
                ((TelvarenTextView)_view).Text = value;
            }
        }

        /// <summary>
        /// Gets the auto scroll interval.
        /// </summary>
        /// <value>The auto scroll interval.</value>
        [Category("Behavior")]
        [Description("Autoscroll Interval (msec).")]
        public int AutoscrollInterval
        {
            get
            {
                // Milliseconds between scroll steps.
                return _view.AutoScrollInterval;
            }
            set
            {
                _view.AutoScrollInterval = value;
            }
        }

        /// <summary>
        /// Gets the auto scroll dwell.
        /// </summary>
        /// <value>The auto scroll dwell.</value>
        [Category("Behavior")]
        [Description("Autoscroll Edge Dwell (intervals)")]
        public int AutoscrollDwell
        {
            get
            {
                // Counted in scroll intervals, not milliseconds; it is the pause held at each end
                // of the text.
                return _view.AutoScrollDwell;
            }
            set
            {
                _view.AutoScrollDwell = value;
            }
        }

        /// <summary>
        /// Gets or sets the text decoration effects for the control.
        /// </summary>
        /// <returns>The text decoration effects for the control.</returns>
        [Category("Appearance")]
        [Description("Gets or sets the text decoration effects for the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override TelvarenDecoration TextDecoration
        {
            get
            {
                return ((TelvarenTextView)_view).TextDecoration;
            }
            set
            {
                // Only a changed value is pushed, so repeated assignment of the same decoration
                // does nothing.
                if (((TelvarenTextView)_view).TextDecoration != value)
                {
                    ((TelvarenTextView)_view).TextDecoration = value;
                    // Must also set base. This hides any base TelvarenControl implementation
                    // from being hooked up to the designer.
                    base.TextDecoration = value;
                }
            }
        }

    }
}
