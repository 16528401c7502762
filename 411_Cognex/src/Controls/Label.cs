/*
 * Sets up a WinForms label that takes its font and text color from the theme that is current when
 * it is constructed. It starts with a transparent background, no margin, auto-sizing on and no tab
 * stop. The overridden Font, ForeColor and AutoSize properties only pass through to the base. They
 * exist to carry designer default values.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Size = System.Drawing.Size;

namespace Cognex.Controls
{
    /// <summary>
    /// Summary description for Label.
    /// </summary>
    public class Label : System.Windows.Forms.Label, ICognexControl
    {
        /// <summary>
        /// The theme is read only in the constructor, so a label created before a theme change
        /// keeps the earlier font and color.
        /// </summary>
        readonly BaseTheme mTheme;

        /// <summary>
        /// Constructor
        /// </summary>
        public Label()
        {
            // These defaults are assigned before the theme is read, so the theme's font and color
            // are applied last.
            BackColor = Color.Transparent;            
            Margin = new Padding(0);
            AutoSize = true;
            TabStop = false;

            mTheme = ThemeManager.CurrentTheme;

            Font = mTheme.DefaultFont;  
            ForeColor = mTheme.GetColorFor(ThemeColorId.DefaultForeColor);
        }

        /// <summary>
        /// The font of the Label
        /// </summary> 
        [DefaultValue(typeof(Font), "Segoe UI, 8.25pt")]
        public override Font Font
        {
            // DefaultValue above tells the designer which value to skip when it writes code; the
            // getter and setter add no behavior.
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// The foreground color of the Label
        /// </summary> 
        [DefaultValue(typeof(Color), "0x000000")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// AutoSize
        /// </summary> 
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// The default size of the Label
        /// </summary>
        protected override Size DefaultSize
        {
            // Used as the starting size before AutoSize recalculates it from the text.
            get { return new Size(100, 20); }
        }
    }
}
