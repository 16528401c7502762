namespace Cognex.Designer.WebHMI.Controls
{
    using Core.Functions;
    using Core;

    [TypeName("CjsButton")]
    [Category("Controls")]
    [DisplayName("Button")]
    [DefaultComponentName("Button")]
    [Description(typeof(ControlResources), "CjsButtonProxy_Description")]
    public class CjsButtonProxy : CjsControlWithFontProxy
    {
        private DynamicCommand clickCommand;

        private string content;

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Button/ClickCommand
        /// Purpose: Command that is to be executed when the button is clicked.
        ///
        /// Notes: This is mapped to the "clickCommand" attribute of type Function in all units
        /// </summary>
        [Editable]
        [Saved]
        [DisplayName("Click Command")]
        [Expandable]        
        [Category("Frequently Used")]
        public DynamicCommand ClickCommand
        {
            get
            {
                return this.clickCommand;
            }

            set
            {
                // object.Equals treats two nulls as equal and otherwise uses the command's own
                // Equals, so reassigning an equal command raises no change notification.
                if (!object.Equals(value, this.clickCommand))
                {
                    // Store before notifying so listeners that read ClickCommand see the new
                    // value.
                    this.clickCommand = value;
                    this.NotifyChange(ControlResources.ClickCommandProperty);
                }
            }
        }

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Button/Text
        /// Purpose: The text to be displayed in the button.
        ///
        /// Notes: This is mapped to the "content" attribute of type String in all units
        /// </summary>
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Text")]
        [Category("Frequently Used")]
        public string Text
        {
            get
            {
                return this.content;
            }

            set
            {
                // Strings compare by value and ordinally; null and empty count as different, so
                // switching between them still notifies.
                if (value != this.content)
                {
                    this.content = value;
                    this.NotifyChange(ControlResources.TextProperty);
                }
            }
        }
    }
}
