namespace Cognex.Designer.Sequences
{
    using System;

    /// <summary>
    /// Inheritors can be applied to an <see cref="Block"/> property to control how the UI treats it in the Attributes pane.
    /// </summary>
    /// <seealso cref="BlockProperties.AllowedInputs"/>
    /// <seealso cref="BlockProperties.AllowedOutputs"/>
    /// <seealso cref="BlockProperties.ReadOnlyInputs"/>
    /// <seealso cref="BlockProperties.ReadOnlyOutputs"/>
    [AttributeUsage(AttributeTargets.Property)]
    public class BlockPropertyAttribute : Attribute
    {
        /// <summary>
        /// Both option sets are fixed at construction and exposed read-only, so every reader of one
        /// attribute instance sees the same values.
        /// </summary>
        private readonly ConfigurationOption allowedOptions;
        private readonly ConfigurationOption defaultOptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockPropertyAttribute" /> class.
        /// </summary>
        /// <param name="allowedOptions">This is the attributeOptions to initialize</param>
        /// <param name="defaultOptions">This is the defaultOptions of this</param>
        public BlockPropertyAttribute(ConfigurationOption allowedOptions, ConfigurationOption defaultOptions)
        {
            this.defaultOptions = defaultOptions;
            this.allowedOptions = allowedOptions;
        }

        /// <summary>
        /// Gets the options the Attributes pane may offer for the property, exactly as passed to
        /// the constructor.
        /// </summary>
        public ConfigurationOption AllowedConfiguration
        {
            get
            {
                return allowedOptions;
            }
        }

        /// <summary>
        /// Gets the options applied by default, exactly as passed to the constructor. Nothing
        /// checks that they fall within the allowed options.
        /// </summary>
        public ConfigurationOption DefaultOptions
        {
            get
            {
                return defaultOptions;
            }
        }
    }
}
