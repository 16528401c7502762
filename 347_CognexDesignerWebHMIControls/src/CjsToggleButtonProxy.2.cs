/*
 * Declares a toggle button proxy that inherits its behaviour from CjsButtonProxy and only
 * redeclares BackgroundColor and ClickCommand to give them their own attributes.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.WebHMI.Controls.DataProviders;

    [Managed]
    [TypeName("CjsToggleButton")]
    [Category("User Inputs")]
    [Published("2D")]
    [DisplayName("Toggle Button")]
    [Description(typeof(ControlResources), "CjsToggleButtonProxy_Description")]
    [DefaultComponentName("ToggleButton")]
    public class CjsToggleButtonProxy : CjsButtonProxy
    {
        public CjsToggleButtonProxy()
        {
        }

        /// <summary>
        /// Hidden with new, but both accessors forward to base, so the value and any change
        /// notification stay in CjsButtonProxy and reads through either type agree.
        /// </summary>
        [Saved]
        [Bindable]
        public new CjsColor BackgroundColor
        {
            get
            {
                return base.BackgroundColor;
            }
            set
            {
                base.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Also forwards to the base property. This redeclaration adds Expandable and a TypeEditor
        /// and, unlike BackgroundColor, carries no Bindable.
        /// </summary>
        [Saved]
        [TypeEditor("Default", "Command", "Web")]
        [Expandable]
        public new DynamicCommand ClickCommand
        {
            get
            {
                return base.ClickCommand;
            }
            set
            {
                base.ClickCommand = value;
            }
        }
    }
}
