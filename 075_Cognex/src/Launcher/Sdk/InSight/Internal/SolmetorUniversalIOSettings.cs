/*
 * Describes a Universal I/O block as discrete lines capped at 10 inputs and 12 outputs, always
 * bound to CIO_1400 rather than a caller-supplied module.
 */
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents the Universal I/O block connected to an In-Sight Micro.
    /// </summary>
    internal sealed class SolmetorUniversalIOSettings : SolmetorDiscreteIOLines
    {
        private const int MaxUniversalInputs = 10;
        private const int MaxUniversalOutputs = 12;

        internal SolmetorUniversalIOSettings()
            : base(MaxUniversalInputs, MaxUniversalOutputs, SolmetorIOModule.CIO_1400)
        {
        }

        internal SolmetorUniversalIOSettings(SolmetorUniversalIOSettings original)
            : base(original)
        {
        }

        public override object Clone()
        {
            // The copy constructor keeps the clone's type as Universal settings.
            return new SolmetorUniversalIOSettings(this);
        }
    }
}
