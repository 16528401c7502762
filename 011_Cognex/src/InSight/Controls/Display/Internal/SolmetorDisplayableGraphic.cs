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

        public bool Visible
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

        public abstract void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context);

        #endregion
    }
}
