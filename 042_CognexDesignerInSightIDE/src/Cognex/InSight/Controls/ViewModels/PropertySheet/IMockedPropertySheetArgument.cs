using System;
using System.Threading.Tasks;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Controls.ViewModels.PropertySheet
{
    /// <summary>
    /// An argument of a property sheet whose function is not run by the sensor's own sheet but stood in for
    /// (mocked): it keeps its value, parses the expressions the sheet gives it and yields the run argument sent
    /// with the sheet's run.
    /// </summary>
    public interface IMockedPropertySheetArgument
    {
        string Name { get; }

        int ArgumentIndex { get; }

        bool ShouldAlwaysUpdate { get; }

        bool RunSequenceOnChange { get; }

        FunctionArgumentDescriptor ArgumentDescriptor { get; }

        /// <summary>Set by whoever links this argument to others; called instead of UpdateValue when set.</summary>
        Func<string, Task<bool>> UpdateLinkedValues { get; set; }

        /// <summary>Takes the expression as the new value; true when the sheet's sequence should run again.</summary>
        Task<bool> UpdateValue(string argExpression, bool force = false);

        SolmetorRunSingleArg GetRunArgValue();
    }
}
