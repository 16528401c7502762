using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This interface allows classes implementing EasyBuilder tools to offer a set of configurations
    /// that apply to the tool as a whole, such as the number of polarities for a Vision Tool or the
    /// subfamily for a ColorMatch tool
    /// </summary>
    public interface IEasyBuilderToolSetupOption
    {         
        /// <summary>
        /// Label to display for this SetupOption
        /// </summary>
        string Label { get; }

        /// <summary>
        /// Values for the user to select from. These might be Enums or Strings
        /// to name them appropriately
        /// </summary>
        object[] Values {get; }

        /// <summary>
        /// Current value will return the (Enum) type of the value of this option as an object. On select, this value will apply
        /// a relevant choice to the tool to reflect the user's choice
        /// </summary>
        object SelectedValue{get; set; }
    }
}
