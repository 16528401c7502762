/*
 * Declares the abstract, WebElement-derived proxy and the private backing fields that its property
 * accessors read and write, guarded by change checks.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsControlBase")]
    [Description(typeof(ControlResources), "CjsControlBaseProxy_Description")]
    [Category("...")]
    [DisplayName("...")]
    public abstract partial class CjsControlBaseProxy : WebElement
    {
        /// <summary>
        /// No initializers, so fields start at 0, false or null: Visible and Enabled begin false
        /// and ToolTip null.
        /// </summary>
        private double rotation;
        private double opacity;
        private string toolTip;
        private bool visible;
        private bool enabled;
        private int tabIndex;
        private bool authorization;
        private CjsColor backgroundColor;
        private CjsBorderStyle borderStyle;
        private int borderSize;
        private CjsColor borderColor;
        private int cornerRadius;
        private CjsCornerRadiusUnit cornerRadiusUnit;
        private bool dropShadow;

        protected CjsControlBaseProxy()
        {
        }
    }
}
