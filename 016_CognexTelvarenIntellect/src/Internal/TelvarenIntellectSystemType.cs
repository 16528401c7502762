/*
 * Device system types as ushort codes: older series and Legend models use values below 0x20,
 * Simatic models 0x400 to 0x40d, Veritec 0x800, and Unknown 0xffff.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectSystemType : ushort
    {
        Legend515 = 15,
        Legend51X = 10,
        Legend535 = 0x10,
        Legend535C = 20,
        Legend53X = 3,
        Legend545 = 0x11,
        Legend54X = 4,
        Legend55X = 9,
        LegendIS = 6,
        LegendSC = 7,
        LegendXS = 11,
        Series600 = 2,
        Series700 = 1,
        Series800 = 0,
        /// <summary>
        /// SimaticBase and SimaticVS721 share 0x400, so Enum.ToString on that value may return
        /// either name.
        /// </summary>
        SimaticBase = 0x400,
        SimaticVS721 = 0x400,
        SimaticVS721_A = 0x40b,
        SimaticVS722 = 0x401,
        SimaticVS722_A = 0x40c,
        SimaticVS723 = 0x402,
        SimaticVS723_2 = 0x406,
        SimaticVS723_3 = 0x407,
        SimaticVS723_A = 0x40d,
        SimaticVS724 = 0x403,
        SimaticVS724_2 = 0x408,
        SimaticVS725 = 0x404,
        SimaticVS725_2 = 0x409,
        SimaticVS727 = 0x40a,
        SimaticVSLink = 0x405,
        /// <summary>
        /// SmartLink is 8 here but 0x1a in TelvarenIntellectModelType, so a plain cast between the
        /// two enums names a different model.
        /// </summary>
        SmartLink = 8,
        SmartReader600 = 5,
        Unknown = 0xffff,
        /// <summary>
        /// VeritecBase and VeritecIS share 0x800, so the two names can't be told apart once they
        /// are stored as a number.
        /// </summary>
        VeritecBase = 0x800,
        VeritecIS = 0x800
    }

}
