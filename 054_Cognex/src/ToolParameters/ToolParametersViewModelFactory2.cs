namespace ToolParameters
{
    using ViDi2.Training;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;

    /// <summary>Creates parameters editor for Red Tool</summary>
    /// <seealso cref="ViDi2.Training.UI.IToolParametersViewModelFactory" />
    internal class ToolParametersViewModelFactory2 : IToolParametersViewModelFactory
    {
        /// <summary>Internal class that restricts unsupervised option by modifying AvailableTrainingModes internally</summary>
        internal class RestrictedRedToolParametersViewModel : RedToolParametersViewModel
        {
            /// <summary>Initializes a new instance of the <see cref="RestrictedRedToolParametersViewModel"/> class.</summary>
            /// <param name="tool">The tool.</param>
            public RestrictedRedToolParametersViewModel(IRedTool tool)
                : base(tool)
            {
            }

            /// <summary>
            /// The property is declared with new and not override, so only callers that see this
            /// derived type get the restricted list; code typed as the base view model still reads
            /// the base list.
            /// </summary>
            public new System.Collections.Generic.IDictionary<string, string> AvailableTrainingModes
            {
                get { return GetAvailableTrainingModes(); }
            }

            private System.Collections.Generic.IDictionary<string, string> GetAvailableTrainingModes()
            {
                // When IsSupervisedAllowed is false, the list holds exactly one entry, keyed by
                // the unsupervised resource name, and its value is the unsupervised model identifier.
                if (!IsSupervisedAllowed)
                {
                    return new System.Collections.Generic.Dictionary<string, string> { { ViDi2.Training.UI.Properties.Resources.NetworkModelUnsupervised, NetworkModelUnsupervised } };
                }

                // When IsSupervisedAllowed is true, the base list is passed through unchanged.
                return base.AvailableTrainingModes;
            }
        }

        /// <summary>
        /// Public Constructor
        /// </summary>
        public ToolParametersViewModelFactory2()
        {
        }

        /// <summary>Creates the specified tool.</summary>
        /// <param name="tool">The tool.</param>
        /// <returns>
        /// Tool's viewmodel or <c>null</c> if this factory doesn't support provided tool type.
        /// </returns>
        public ViDi2.Training.UI.ViewModels.IToolParametersViewModel Create(ViDi2.Training.ITool tool)
        {
            var defaultFactory = new ToolParametersViewModelFactory();
            // The as cast gives null for tools that are not IRedTool, and null for a null tool.
            var redTool = tool as IRedTool;

            // Use the restricted view model if the tool is RedTool
            if (redTool != null)
            {
                return new RestrictedRedToolParametersViewModel(redTool);
            }

            // Every tool that is not IRedTool goes to the default factory, which may return null
            // for tool types it does not support.
            return defaultFactory.Create(tool);
        }
    }
}
