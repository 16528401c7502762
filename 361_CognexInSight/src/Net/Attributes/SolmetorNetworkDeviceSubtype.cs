/*
 * Lists network device subtypes, grouped into families whose Any member sits at a multiple of
 * 0x100.
 */
#region Using Directives

using System.Xml.Schema;
using System.Xml.Serialization;

#endregion

namespace Cognex.InSight.Net.Attributes
{
    internal enum SolmetorNetworkDeviceSubtype
    {
        Any = 0,
        InSightAny = 0x100,
        /// <summary>
        /// Unnumbered members count up from their family's base, so InSight5000Series is 0x101 and
        /// InSight3400 is 0x102.
        /// </summary>
        InSight5000Series,
        InSight3400,
        InSight1700SeriesWaferReader,
        InSightMicroSeries,
        InSightEZSeries,
        InSightAdvantageEngineSeries,
        InSightEmulatorAny = 0x200,
        InSightEmulatorPcHost,
        VisionViewAny = 0x300,
        VisionView700,
        IOModuleAny = 0x400,
        IOModuleCioMicro,
    }
}
