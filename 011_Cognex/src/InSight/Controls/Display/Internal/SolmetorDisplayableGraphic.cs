using System.Drawing;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Base for display graphics: visible by default, drawn in opaque navy unless a color is given.
    /// </summary>
    public abstract class SolmetorDisplayableGraphic : ISolmetorDisplayableGraphic
    {
        private bool mVisible = true;
        private Color mColor;
        /// <summary>
        /// Empty means no separate selection color has been set.
        /// </summary>
        private Color mSelectedColor = Color.Empty;

        protected SolmetorDisplayableGraphic()
        {
            this.mColor = Color.FromArgb(255, 0, 0, 128);
        }

        protected SolmetorDisplayableGraphic(Color color)
        {
            this.mColor = color;
        }

        #region ISolmetorDisplayableGraphic Members

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public Color SelectedColor
        {
            get { return mSelectedColor; }
            set { mSelectedColor = value; }
        }

        /// <summary>
        /// How text of the graphic scales with the display; Default follows the cell format.
        /// </summary>
        public SolmetorCellFormat.TextScaleModeType TextScalingMode { get; set; }

        /// <summary>
        /// Paints with no transparent color.
        /// </summary>
        public virtual void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Paint(buffer, context, Color.Empty);
        }

        #endregion

        /// <summary>
        /// Paints the graphic; image graphics leave pixels of transparentColor out. Graphics that
        /// paint themselves override this or the two-argument Paint.
        /// </summary>
        public virtual void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
        }
    }
}
