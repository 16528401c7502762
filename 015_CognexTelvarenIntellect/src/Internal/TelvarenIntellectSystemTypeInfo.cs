/*
 * Describes one device's hardware as eight public fields: CPU type and clock, FPU presence,
 * installed RAM and flash, diagnostics version, system type and imager type. Two read-only
 * properties are derived from them: ModelType maps the system type, and for a few system types the
 * CPU or imager type as well, to a model, falling back to Unknown; IsColor depends on the imager
 * type alone. Neither property reads the clock, memory, FPU or diagnostics fields, and being a
 * struct, each assignment copies every field.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// An internal structure used to represent what we know to be true about the Intellect
    /// type and capabilities.
    /// </summary>
    internal struct TelvarenIntellectSystemTypeInfo
    {
        /// <summary>
        /// The fields are set by whoever builds the value; nothing in this struct validates them.
        /// </summary>
        public TelvarenIntellectCpuType CPUType;
        public ushort CPUClock;
        public bool FPUPresent;
        public uint InstalledRAM;
        public uint InstalledFlash;
        public int DiagnosticsVersion;
        public TelvarenIntellectSystemType SystemType;
        public TelvarenIntellectImagerType ImagingType;

        /// <summary>
        /// Resolved by a switch on SystemType; branches that return give the model directly, while
        /// a branch that breaks on an unrecognised CPU or imager falls through to Unknown at the
        /// end. No case consults more than one secondary field.
        /// </summary>
        public TelvarenIntellectModelType ModelType
        {
            [CoverageExclude]
            get
            {
                switch (SystemType)
                {
                    case TelvarenIntellectSystemType.Unknown:
                        // With an unknown system type the CPU decides: both 68030 variants give
                        // Series800, MC68360 gives Series700, MPC860 gives Model630, and any other
                        // CPU breaks out to Unknown.
                        switch (CPUType)
                        {
                            case TelvarenIntellectCpuType.MC68EC030:
                            case TelvarenIntellectCpuType.MC68030:
                                return TelvarenIntellectModelType.Series800;
                            case TelvarenIntellectCpuType.MC68360:
                                return TelvarenIntellectModelType.Series700;
                            case TelvarenIntellectCpuType.MPC860:
                                return TelvarenIntellectModelType.Model630;
                        }
                        break;
                    case TelvarenIntellectSystemType.LegendSC:
                        return TelvarenIntellectModelType.LegendSC;
                    case TelvarenIntellectSystemType.LegendXS:
                        return TelvarenIntellectModelType.LegendXS;
                    case TelvarenIntellectSystemType.LegendIS:
                        return TelvarenIntellectModelType.LegendIS;
                    case TelvarenIntellectSystemType.Legend51X:
                        return TelvarenIntellectModelType.Legend510;
                    case TelvarenIntellectSystemType.Legend515:
                        return TelvarenIntellectModelType.Legend515;
                    case TelvarenIntellectSystemType.Legend53X:
                        // Only the Legend5X0 imager is recognised here, so a Legend53X with, say,
                        // a Legend5X2 imager returns Unknown rather than a 53X model.
                        switch (ImagingType)
                        {
                            case TelvarenIntellectImagerType.Legend5X0:
                                return TelvarenIntellectModelType.Legend530;
                        }
                        break;
                    case TelvarenIntellectSystemType.Legend535:
                        // The default label sits first but still applies only when no other case
                        // matches: Legend5X16C gives Legend535C and every other imager gives
                        // Legend535, so this branch never reaches Unknown.
                        switch (ImagingType)
                        {
                            default:
                                return TelvarenIntellectModelType.Legend535;
                            case TelvarenIntellectImagerType.Legend5X16C:
                                return TelvarenIntellectModelType.Legend535C;
                        }
                    case TelvarenIntellectSystemType.Legend54X:
                        // Five imagers map to the 540, 542, 542C, 544 and 544C models; any other,
                        // such as Legend5X16, breaks to Unknown.
                        switch (ImagingType)
                        {
                            case TelvarenIntellectImagerType.Legend5X0:
                                return TelvarenIntellectModelType.Legend540;
                            case TelvarenIntellectImagerType.Legend5X2:
                                return TelvarenIntellectModelType.Legend542;
                            case TelvarenIntellectImagerType.Legend5X2C:
                                return TelvarenIntellectModelType.Legend542C;
                            case TelvarenIntellectImagerType.Legend5X4:
                                return TelvarenIntellectModelType.Legend544;
                            case TelvarenIntellectImagerType.Legend5X4C:
                                return TelvarenIntellectModelType.Legend544C;
                        }
                        break;
                    case TelvarenIntellectSystemType.Legend545:
                        // Only Legend5X16 is accepted; Legend5X16C, although IsColor treats it as
                        // a colour imager, yields Unknown for this system type.
                        switch (ImagingType)
                        {
                            case TelvarenIntellectImagerType.Legend5X16:
                                return TelvarenIntellectModelType.Legend545;
                        }
                        break;
                    case TelvarenIntellectSystemType.Legend55X:
                        // Six imagers are recognised, including Legend5X5, which maps to LegendLS
                        // rather than to a numbered 55X model; the order of the cases has no
                        // effect since each one returns.
                        switch (ImagingType)
                        {
                            case TelvarenIntellectImagerType.Legend5X0:
                                return TelvarenIntellectModelType.Legend550;
                            case TelvarenIntellectImagerType.Legend5X2:
                                return TelvarenIntellectModelType.Legend552;
                            case TelvarenIntellectImagerType.Legend5X4:
                                return TelvarenIntellectModelType.Legend554;
                            case TelvarenIntellectImagerType.Legend5X4C:
                                return TelvarenIntellectModelType.Legend554C;
                            case TelvarenIntellectImagerType.Legend5X2C:
                                return TelvarenIntellectModelType.Legend552C;
                            case TelvarenIntellectImagerType.Legend5X5:
                                return TelvarenIntellectModelType.LegendLS;
                        }
                        break;
                    // From here on the system type alone fixes the model and the imager and CPU
                    // are ignored; SimaticBase, for instance, gives SimaticVS721.
                    case TelvarenIntellectSystemType.VeritecBase:
                        return TelvarenIntellectModelType.VeritecIS;
                    case TelvarenIntellectSystemType.SmartLink:
                        return TelvarenIntellectModelType.SmartLink;
                    case TelvarenIntellectSystemType.SimaticBase:
                        return TelvarenIntellectModelType.SimaticVS721;
                    case TelvarenIntellectSystemType.SimaticVS722:
                        return TelvarenIntellectModelType.SimaticVS722;
                    case TelvarenIntellectSystemType.SimaticVS723:
                        return TelvarenIntellectModelType.SimaticVS723;
                    case TelvarenIntellectSystemType.SimaticVS724:
                        return TelvarenIntellectModelType.SimaticVS724;
                    case TelvarenIntellectSystemType.SimaticVS725:
                        return TelvarenIntellectModelType.SimaticVS725;
                    case TelvarenIntellectSystemType.SimaticVS723_2:
                        return TelvarenIntellectModelType.SimaticVS723_2;
                    case TelvarenIntellectSystemType.SimaticVS723_3:
                        return TelvarenIntellectModelType.SimaticVS723_3;
                    case TelvarenIntellectSystemType.SimaticVS724_2:
                        return TelvarenIntellectModelType.SimaticVS724_2;
                    case TelvarenIntellectSystemType.SimaticVS725_2:
                        return TelvarenIntellectModelType.SimaticVS725_2;
                    case TelvarenIntellectSystemType.SimaticVS727:
                        return TelvarenIntellectModelType.SimaticVS727;
                    case TelvarenIntellectSystemType.SimaticVS721_A:
                        return TelvarenIntellectModelType.SimaticVS721_A;
                    case TelvarenIntellectSystemType.SimaticVS722_A:
                        return TelvarenIntellectModelType.SimaticVS722_A;
                    case TelvarenIntellectSystemType.SimaticVS723_A:
                        return TelvarenIntellectModelType.SimaticVS723_A;
                    case TelvarenIntellectSystemType.SimaticVSLink:
                        return TelvarenIntellectModelType.SimaticVSLink;
                }
                // Reached by any system type without a case and by the nested breaks above.
                return TelvarenIntellectModelType.Unknown;
            }
        }

        /// <summary>
        /// True only for the five imager types with a C suffix listed below; it is computed
        /// independently of ModelType, so for example a Legend545 system with a Legend5X16C imager
        /// reports IsColor true while ModelType is Unknown.
        /// </summary>
        public bool IsColor
        {
            get
            {
                switch (ImagingType)
                {
                    case TelvarenIntellectImagerType.Legend5X1C:
                    case TelvarenIntellectImagerType.Legend5X2C:
                    case TelvarenIntellectImagerType.Legend5X3C:
                    case TelvarenIntellectImagerType.Legend5X4C:
                    case TelvarenIntellectImagerType.Legend5X16C:
                        return true;
                    default:
                        return false;
                }
            }
        }

    }
}
