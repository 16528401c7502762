using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// An argument that takes one of the function's named choices; its value is the chosen code.
    /// </summary>
    public class PropertySheetEnumArgViewModel : PropertySheetArgViewModel
    {
        public PropertySheetEnumArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
            Enums = (IReadOnlyList<SolmetorFunctionArgEnum>)FunctionArg?.Enums ?? new SolmetorFunctionArgEnum[0];
        }

        /// <summary>The choices of the argument (code and name), in the function's order.</summary>
        public IReadOnlyList<SolmetorFunctionArgEnum> Enums { get; }
    }
}
