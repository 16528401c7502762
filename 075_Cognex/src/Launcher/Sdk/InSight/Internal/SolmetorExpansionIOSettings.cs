/*
 * Describes an expansion I/O block as discrete lines capped at 12 inputs and 14 outputs, passing
 * these limits and the caller's module to the base class. Clone and UpdateModule both work through
 * the inherited line collections.
 */
using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents the expansion I/O block connected to an In-Sight Micro vision
    /// system.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorExpansionIOSettings : SolmetorDiscreteIOLines
    {
        private const int MaxExpansionInputs = 12;
        private const int MaxExpansionOutputs = 14;

        internal SolmetorExpansionIOSettings(SolmetorIOModule ioModule)
            : base(MaxExpansionInputs, MaxExpansionOutputs, ioModule)
        {
        }

        internal SolmetorExpansionIOSettings(SolmetorExpansionIOSettings original)
            : base(original)
        {
        }

        public override object Clone()
        {
            // Going through the copy constructor keeps the clone typed as expansion settings.
            return new SolmetorExpansionIOSettings(this);
        }

        /// <summary>
        /// Only output lines receive the new module and settings; inputs keep theirs.
        /// </summary>
        internal void UpdateModule(SolmetorIOModule module, SolmetorSettings settings)
        {
            foreach (SolmetorDiscreteOutputLine output in Outputs)
                output.SetModule(module, settings);
        }
    }
}
