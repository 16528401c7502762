using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Displays a status level as text with a matching status icon and color.
	/// </summary>
	public class TelvarenStatusLevelView : TelvarenTextView
	{
        /// <summary>
        /// Sets up basic view settings, such as HorizontalIconAlignment to Left.
        /// </summary>
        public TelvarenStatusLevelView()
        {
            HorizontalIconAlignment = TelvarenHorizontalAlignment.Left;
            Border.Margin = 4;
        }

        /// <summary>
        /// Updates the icon and color whenever the content changes.
        /// </summary>
        protected override void OnContentChanged()
        {
            UpdateIconAndColor();
        }

        /// <summary>
        /// Updates the icon and color according to the current status level.
        /// </summary>
        private void UpdateIconAndColor()
        {
            TelvarenStatusLevel level = GetStatusLevel();

            // The status image is always fetched at size 40 whatever the drawing scale.
            Icon = TelvarenDrawing.GetStatusImage(TelvarenDrawing.StatusLevelStyle, level, 40);

            // Local drawing formats must exist before Foreground is assigned, so the colour
            // applies to this view only.
            EnsureLocalDrawingFormats();

            switch (level)
            {
                case TelvarenStatusLevel.Pass:
                    Foreground = new TelvarenColor(83, 210, 71) ;
                    break;
                case TelvarenStatusLevel.Warning:
                    Foreground = TelvarenColors.Amber;
                    break;
                case TelvarenStatusLevel.Fail:
                    Foreground = new TelvarenColor(178,30,30);
                    break;
                default:
                    // Any level other than Pass, Warning or Fail, including None, clears the
                    // colour and falls back to the inherited foreground.
                    Foreground = TelvarenColors.Empty;
                    break;
            }
        }

        /// <summary>
        /// Get the status level.
        /// </summary>
        /// <returns></returns>
        private TelvarenStatusLevel GetStatusLevel()
        {
            // Content is read once so the type tests and the cast see the same object.
            object content = Content;

            if (content is TelvarenStatusLevel)
            {
                return (TelvarenStatusLevel)content;
            }
            if (content is ITelvarenToolResult)
            {
                return ((ITelvarenToolResult)content).StatusLevel;
            }

            // Null or any other content type yields None.
            return TelvarenStatusLevel.None;
        }
     }
}
