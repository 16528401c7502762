using Cognex.Designer.Core;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// Maps to a mocked vision property with a managed Double value type.
    /// </summary>
    internal class DoublePropertyBasedMockArgument : BasePropertyBasedMockArgument<double>
    {
        /// <summary>
        /// Initializes a new mocked property instance that maps a frontend designer vision
        /// .Net property sheet property descriptor with an appropriate type for a mocked task sequence
        /// argument. This includes Mivanix type descriptions, an argument index, and the mock acq sequence runner
        /// instance responsible for actually updating the values associated with this mocked property.
        /// </summary>
        /// <param name="argIndex">The argument index associated with the native function property this .Net descriptor maps to</param>
        /// <param name="descriptor">The designer property this argument represents</param>
        /// <param name="acqService">The service responsible for actually updated the mocked property's value.</param>
        /// <param name="runSequenceOnChange">
        /// Whether or not the frontend property sheet sequence should run when this mock is updated.
        /// </param>
        public DoublePropertyBasedMockArgument(int argIndex,
            UntypedDescribedProperty descriptor,
            IAcqSystemService acqService,
            bool runSequenceOnChange = true) : base(argIndex: argIndex, property: descriptor, argType: Cognex.InSight.Internal.SolmetorFunctionArgTypes.Float, acqService: acqService, runSequenceOnChange: runSequenceOnChange)
        {
            // Only a boxed double is taken; a null or any other boxed type, including an int,
            // falls back to 0.
            this.CurrentValue = descriptor.Value as double? ?? 0;
        }

        /// <summary>
        /// A mockup task equivalent to SetArgsValue for doubles. Receives a string
        /// and attempts to parse it to the stored backing (mock) type, rounded to three decimals.
        /// </summary>
        /// <param name="expression">The expression to attempt to parse as a double. Must be a valid double.</param>
        /// <param name="doubleValue">The output value after converting the argument expression to a managed .Net type. Will be 0 by default.</param>
        /// <returns>Whether or not the argument expression was able to be parsed.</returns>
        public override bool TryParseProperty(string expression, out double doubleValue)
        {
            // Invariant culture so "1.5" parses the same on every machine; a comma decimal such as
            // "1,5" is rejected rather than read as 1.5.
            if (double.TryParse(expression, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
            {
                // Rounded before UpdateValue compares, so 2.0004 becomes 2.000 and counts as no
                // change when 2.0 is already stored.
                doubleValue = ViewModelHelper.RoundValue(doubleValue, 3);
                return true;
            }
            return false;
        }
    }
}
