using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using System.Linq;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// Maps to a mocked vision property with an Enum  stored as an underlying (and native) Int32
    /// </summary>
    internal class EnumPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
    {
        /// <summary>
        /// Initializes a new mocked property instance that maps a frontend designer vision
        /// .Net property sheet property descriptor with an appropriate type for a mocked task sequence
        /// argument. This includes Mivanix type descriptions, an argument index, and the mock acq sequence runner
        /// instance responsible for actually updating the values associated with this mocked property.
        /// </summary>
        /// <param name="argIndex">The argument index associated with the native function property this .Net descriptor maps to</param>
        /// <param name="property">The designer property this argument represents</param>
        /// <param name="acqService">The service responsible for actually updated the mocked property's value.</param>
        public EnumPropertyBasedMockArgument(int argIndex,
            UntypedDescribedProperty property,
            IAcqSystemService acqService) : base(
                argIndex: argIndex,
                property: property,
                argType: Cognex.InSight.Internal.SolmetorFunctionArgTypes.Int,
                acqService: acqService)
        {
            // Only a boxed int is taken; a boxed enum value or null falls back to 0, which need
            // not be one of the allowed values.
            this.CurrentValue = property.Value as int? ?? 0;
        }

        /// <summary>
        /// A mockup task equivalent to SetArgsValue for arbitrary enums. Receives a string
        /// and attempts to parse it to the stored backing (mock) type.
        /// </summary>
        /// <param name="expression">The expression to attempt to parse as an integer. Must be a valid int.</param>
        /// <param name="value">The output value after converting the argument expression. Will be -1 if it could not be parsed.</param>
        /// <returns>Whether or not the argument expression was able to be parsed.</returns>
        public override bool TryParseProperty(string expression, out int value)
        {
            // Uses the current culture, unlike the invariant parse in the double variant.
            if (int.TryParse(expression, out value))
            {
                var enumValues = this.ArgumentDescriptor.Enums;
                // A missing value table means any integer is accepted; otherwise only values
                // present in the table pass, so "7" fails when 7 is not listed.
                if (enumValues == null || enumValues.Values.Contains(value))
                {
                    return true;
                }
            }

            // Overwritten to -1 on both a parse failure and a value outside the table; UpdateValue
            // ignores it because false is returned.
            value = -1;
            return false;
        }
    }
}
