/*
 * Progress bar whose template panel named "Animation" takes the bar's Foreground brush as its
 * background. The colour is applied on Loaded and again whenever a caller invokes
 * UpdateAnimationColor after changing Foreground.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// CogColoredProgressBar is WPF analog of CogColoredProgressBar (Windows Forms).
    /// </summary>
    [ToolboxItem(false)]
    internal class CogColoredProgressBar : ProgressBar
    {
        #region Constructors

        public CogColoredProgressBar()
        {
            this.Loaded += this.CogColoredProgressBarLoaded;
        }
        #endregion

        #region Internal Methods

        internal void UpdateAnimationColor()
        {
            try
            {
                // The template must be applied before FindName can locate the part. If the panel
                // is missing or is not a Panel, the exception is swallowed and the colour stays
                // unchanged.
                this.ApplyTemplate();
                var animationControl = (Panel) this.Template.FindName("Animation", this);
                animationControl.Background = this.Foreground;
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Private Methods

        private void CogColoredProgressBarLoaded(object sender, RoutedEventArgs e)
        {
            this.UpdateAnimationColor();
        }

        #endregion
    }
}
