using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// An object that keeps track of an EZ-Builder spreadsheet cell
    /// and its constructor, display item. Used to keep track of items
    /// being used by the Flaw Detection Dialog.
    /// </summary>
    public class SolmetorInputTypeDisplayItem : SolmetorDisplayItem<SolmetorInputType>
    {
        // Declare our class-specific properties
        /// <summary>
        /// A list of supported EasyBuilder control types as defined by the SolmetorEasyBuilderInputType enumeration.
        /// </summary>
        public SolmetorEasyBuilderInputType EasyBuilderInputType { get; set; }

        /// <summary>
        /// Default constructor for the SolmetorInputTypeDisplayItem object.
        /// </summary>
        public SolmetorInputTypeDisplayItem()
        {
            // Starts as NotApplicable, so an item reports no EasyBuilder control type until a
            // caller assigns one. The property does no validation.
            this.EasyBuilderInputType = SolmetorEasyBuilderInputType.NotApplicable;
        }
    }
}
