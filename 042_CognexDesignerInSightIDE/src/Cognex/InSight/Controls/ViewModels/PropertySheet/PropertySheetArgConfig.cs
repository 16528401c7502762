using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// What one argument row of a property sheet is built from: the argument's name, its index in the function's
    /// argument list and its value when the sheet opens.
    /// </summary>
    public class PropertySheetArgConfig
    {
        public PropertySheetArgConfig(string name, int index, object value)
        {
            Name = name;
            Index = index;
            Value = value;
        }

        public string Name { get; }

        public int Index { get; }

        public object Value { get; }

        /// <summary>The function's argument the row edits (its limits and choices); null when not known.</summary>
        public SolmetorFunctionArg Argument { get; set; }

        /// <summary>The standard property sheet the row belongs to.</summary>
        public StandardPropertySheetViewModel Owner { get; set; }
    }
}
