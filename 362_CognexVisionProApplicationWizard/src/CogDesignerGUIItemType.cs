namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Type of input controls allowed
    /// </summary>
    public enum CogDesignerGUIItemType
    {
        /// <summary>
        /// Match the type to the data type of the information being set.
        /// </summary>
        Default,

        /// <summary>
        /// Edit the value with a generic text box.  Allow any value.
        /// </summary>
        TextBox,
        
        /// <summary>
        /// Edit the value with a check box.
        /// </summary>
        CheckBox,
        
        /// <summary>
        /// Edit the value with a combo box.
        /// </summary>
        ComboBox,
 
        /// <summary>
        /// Edit the value with a list of radio buttons.
        /// </summary>
        RadioButton,

        /// <summary>
        /// Edit the value with a number box.  Only floating point values allowed.
        /// </summary>
        NumberBox
    }

    /// <summary>
    /// Flags describing a job item
    /// </summary>
    [System.Flags]
    public enum CogJobItemFlags
    {
        /// <summary>
        /// The job item has no special designation.
        /// </summary>
        None = 0,

        /// <summary>
        /// Any processing of the item in the job must convert to degrees.
        /// </summary>
        ConvertToDegrees = 0x1,
    };
}
