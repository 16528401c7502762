using System;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// How a block property may be shown: as an input pin, an output pin, a tag, or an editable
    /// value. Properties combine the flags for what they allow and what they start with.
    /// </summary>
    [Flags]
    public enum ConfigurationOption
    {
        None = 0,
        Input = 1,
        Output = 2,
        Tag = 4,
        Editable = 8,
        /// <summary>A setting edited in the property panel only: no pin and no tag.</summary>
        Default = Editable,
        All = Input | Output | Tag | Editable,
        /// <summary>Set while the project is designed (the example blocks' properties); no pin by itself.</summary>
        DesignTime = 16,
        /// <summary>The block's pins stay as they are when the property changes.</summary>
        FixedPin = 32
    }
}
