/*
 * Wraps an integer bank-enables property as a mock argument of the 8-bit integer argument type,
 * starting from the descriptor's value.
 */
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
  class BankEnablesPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
  {
    public BankEnablesPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService)
        : base(argIndex, descriptor, SolmetorFunctionArgTypes.Integer8, acqService)
    {
      // A descriptor value that is null or not a boxed int starts the argument at 0.
      CurrentValue = (descriptor.Value as int?) ?? 0;
    }

    public override bool TryParseProperty(string expression, out int value)
    {
      // Text such as "1.5" or an out-of-range number fails to parse and yields false with value
      // set to 0.
      return int.TryParse(expression, out value);
    }
  }
}
