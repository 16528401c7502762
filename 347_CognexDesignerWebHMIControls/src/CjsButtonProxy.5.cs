/*
 * Defines a designer button control with a click command and a text label, on top of its base
 * class's font and icon support. Each setter stores a new value only when it differs by Equals,
 * then calls NotifyChange with the property name, so repeating a value raises no notification.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Database;

    [DefaultComponentName("Button")]
    [Category("User Inputs")]
    [DisplayName("Button")]
    [Description(typeof(Controls.ControlResources), "CjsButtonProxy_Description")]
    [TypeName("CjsButton")]
    public class CjsButtonProxy : CjsControlWithFontAndIconProxy
    {
        /// <summary>
        /// Backing field for ClickCommand; it stays null until a command is assigned.
        /// </summary>
        private DynamicCommand clickCommand;
        private string text;

        #region Constructors
        public CjsButtonProxy()
        {
        }
        #endregion
        /// <summary>
        /// Gets or sets the type of action performed when button is clicked.
        /// </summary>
        [Category(typeof(Controls.ControlResources), "CjsButtonProxy_Props_ClickCommand_Category", null)]
        [Editable(EditState.Inherit)]
        [Expandable]
        [DisplayName("Click Command")]
        [TypeEditor("Default", "Command", "Web")]
        [Saved]
        public DynamicCommand ClickCommand
        {
            get
            {
                return this.clickCommand;
            }

            set
            {
                // The two-argument Equals here is the static object.Equals, so null compared with
                // null counts as equal and nothing is raised.
                if (!Equals(value, this.clickCommand))
                {
                    this.clickCommand = value;
                    this.NotifyChange(nameof(ClickCommand));
                }
            }
        }

        /// <summary>
        /// Gets or sets text of the control
        /// </summary>
        [Editable(EditState.Inherit)]
        [Category(typeof(Controls.ControlResources), "CjsButtonProxy_Props_Text_Category", null)]
        [Bindable]
        [DisplayName("Text")]
        [Saved]
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                // Strings compare by value, so assigning identical text is a no-op.
                if (!Equals(value, this.text))
                {
                    this.text = value;
                    this.NotifyChange(nameof(Text));
                }
            }
        }
    }
}
