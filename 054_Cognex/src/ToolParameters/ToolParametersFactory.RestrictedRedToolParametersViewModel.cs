namespace ToolParameters
{
    using System.Collections.Generic;

    using ViDi2;
    using ViDi2.Stream;
    using ViDi2.Training;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;
    using ViDi2.Training.UI.ViewModels.Red;
    using ViDi2.UI;

    using Wpf = ViDi2.UI.Wpf;

    /// <summary>
    /// Restricted implementation of <see cref="IToolParametersViewModelFactory"/> interface.  This blocks
    /// changing the network model properties in vampp.
    /// </summary>
    internal partial class ToolParametersFactory : IToolParametersViewModelFactory
    {
        /// <summary>
        /// Customized red tool parameters view model.
        /// </summary>
        internal class RestrictedRedToolParametersViewModel : RedToolParametersViewModel
        {
            public RestrictedRedToolParametersViewModel(IRedTool tool) : base(tool) { }

            /// <summary>
            /// Gets the available deep learning options.
            /// </summary>
            public new IDictionary<string, string> AvailableTrainingModes
            {
                // Hides the base property with new, so callers typed as the base class still get
                // the unrestricted list.
                get { return this.GetAvailableTrainingModes(); }
            }

            /// <summary>
            /// Gets the available deep learning options.
            /// </summary>
            private new IDictionary<string, string> GetAvailableTrainingModes()
            {
                // Without supervised permission the list holds only the unsupervised entry, so no
                // supervised mode can be chosen.
                if (!this.IsSupervisedAllowed)
                {
                    // Key is the localized display text from resources; the value is the
                    // unsupervised model identifier.
                    return new Dictionary<string, string>
                    {
                        { ViDi2.Training.UI.Properties.Resources.NetworkModelUnsupervised, NetworkModelUnsupervised }
                    };
                }
                else
                {
                    // Supervised training is allowed, so the base list is returned unchanged.
                    return base.AvailableTrainingModes;
                }
            }
        }
    }
}
