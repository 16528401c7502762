using System;
using System.Threading.Tasks;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    internal class AutoWhiteBalancePropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
    {
        /// <summary>
        /// Create an argument based on the passed in image acquisition property metadata.
        /// </summary>
        /// <param name="argIndex">The index of the argument.</param>
        /// <param name="descriptor">The image acquisition property descriptor.</param>
        /// <param name="acqService">The Vision Sensor's acquisition service.</param>
        public AutoWhiteBalancePropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService) 
            : base(argIndex, descriptor, SolmetorFunctionArgTypes.SolmetorFunctionArgButton, acqService, true)
        {
            // A descriptor value that is not an int, or is null, leaves the current value at 0.
            CurrentValue = (descriptor.Value as int?).GetValueOrDefault();
        }

        /// <summary>
        /// Accepts plain integer text only; anything else fails and sets the value to 0.
        /// </summary>
        public override bool TryParseProperty(string expression, out int value)
        {
            return int.TryParse(expression, out value);
        }

        public override async Task<bool> UpdateValue(string argExpression, bool force = false)
        {
            bool updated = false;
            // Only the "isPress" expression starts white balance; any other expression is ignored
            // and reports no update.
            if (argExpression == "isPress")
            {
                RunAutoWhiteBalance();
                // The update is reported only when the argument was built to rerun the sequence on
                // change.
                updated = RunSequenceOnChange;
            }
            // The work runs synchronously; the result is wrapped so the method still fits the
            // async override.
            return await Task.FromResult(updated);
        }

        private void RunAutoWhiteBalance()
        {
            AcqService.Autowhitebalance();
        }
    }
}
