using System;
using System.Runtime.InteropServices;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents a the settings of the local input and output lines.
    /// </summary>
    [Serializable, Guid("E0835932-EC25-4f40-8877-1EAE2BA4404C")]
    internal sealed class SolmetorLocalIOSettings : SolmetorDiscreteIOLines
    {
        /// <summary>
        /// These limits of ten inputs and ten outputs are passed to the base together with the
        /// standard module.
        /// </summary>
        internal const int MaxLocalInputs = 10;
        internal const int MaxLocalOutputs = 10;

        internal SolmetorLocalIOSettings()
            : base(MaxLocalInputs, MaxLocalOutputs, SolmetorIOModule.CIO_Standard)
        {
        }

        internal SolmetorLocalIOSettings(SolmetorLocalIOSettings original)
            : base(original)
        {
        }

        /// <summary>
        /// Copying through the constructor keeps the clone a SolmetorLocalIOSettings.
        /// </summary>
        public override object Clone()
        {
            return new SolmetorLocalIOSettings(this);
        }
    }
}
