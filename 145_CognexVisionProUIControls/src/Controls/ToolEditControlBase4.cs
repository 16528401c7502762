using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    public partial class ToolEditControlBase
    {
        /// <summary>
        /// Statusbar panel to display durations in ms.
        /// </summary>
        protected class DurationInMsStatusBarPanel : ToolStripStatusLabel
        {
            private readonly string SMs;
            private double? _mDuration;

            /// <summary>
            /// Initializes a new instance of the <see cref="T:DurationInMsStatusBarPanel"/> class.
            /// </summary>
            public DurationInMsStatusBarPanel()
            {
                // The panel has a fixed size of 58 by 17 with auto-sizing off, so changing
                // durations do not make the status bar jump.
                Height = 17;
                Width = 58;
                AutoSize = false;
                // Starts with a duration of 0, so the panel reads "0" plus the unit until it is
                // cleared.
                Duration = 0.0;
                Text = "~0ms";
                SMs = Properties.Resources.RkMillisecondsToolEditControlBase;
            }

            /// <summary>
            /// Indicates the duration to set in the status bar, in milliseconds. Setting this property will 
            /// override any previous results, and make this panel active.
            /// </summary>
            /// <value>The new duration to display in the status bar, in milliseconds.</value>
            /// <seealso cref="M:ClearDuration()"/>
            /// <kkeywords>Status bar, durations, properties</kkeywords>
            public double Duration
            {
                // A cleared panel reads as 0. Use HasDuration to tell a cleared panel from a real
                // 0.
                get { return _mDuration ?? 0; }
                set
                {
                    _mDuration = value;
                    UpdateText();
                }
            }

            /// <summary>
            /// Indicates whether there is currently a duration being displayed on this status bar.
            /// </summary>
            /// <value>True if a duration was set on the status bar; false if no duration is set.</value>
            /// <seealso cref="M:ClearDuration()"/>
            public bool HasDuration
            {
                get { return _mDuration.HasValue; }
            }

            /// <summary>
            /// Clears any previously-set duration (or result), and make this panel return to a blank state.
            /// </summary>
            /// <seealso cref="P:Duration">Duration property</seealso>
            /// <seealso cref="P:HasDuration">HasDuration property</seealso>
            public void ClearDuration()
            {
                _mDuration = null;
                UpdateText();
            }

            private void UpdateText()
            {
                if (_mDuration.HasValue)
                {
                    // "g5" keeps five significant digits. For example, 12.345678 shows as "12.346"
                    // followed by the unit text.
                    Text = _mDuration.Value.ToString("g5") + SMs;
                }
                else
                {
                    // A cleared panel shows nothing at all, not even the unit.
                    Text = "";
                }
            }

        }
    }
}
