/*
 * Public model codes: every int from 0 to 41 names exactly one member, with no gaps or duplicates,
 * so a value is defined exactly when it lies in that range.
 */
namespace Cognex.Telvaren.Intellect
{
    using System;

    /// <summary>
    /// Numbers are this client's own codes and differ from TelvarenIntellectSystemType, so map
    /// explicitly between them rather than casting.
    /// </summary>
    [CLSCompliant(false), Serializable]
    public enum TelvarenIntellectModelType
    {
        /// <summary>
        /// A cast keeps the number, not the meaning: TelvarenIntellectSystemType.Legend515 is 15,
        /// which here is Legend545.
        /// </summary>
        Legend510 = 4,
        Legend515 = 5,
        Legend520 = 6,
        Legend530 = 7,
        Legend535 = 8,
        Legend535C = 9,
        Legend540 = 10,
        Legend542 = 11,
        Legend542C = 12,
        Legend544 = 13,
        Legend544C = 14,
        Legend545 = 15,
        Legend545C = 0x10,
        Legend550 = 0x11,
        Legend552 = 0x12,
        Legend552C = 0x13,
        Legend554 = 20,
        Legend554C = 0x15,
        LegendIS = 0x16,
        LegendLS = 0x19,
        LegendSC = 0x18,
        LegendXS = 0x17,
        Model630 = 3,
        Series700 = 2,
        Series800 = 1,
        SimaticVS721 = 0x1b,
        SimaticVS721_A = 0x25,
        SimaticVS722 = 0x1c,
        SimaticVS722_A = 0x26,
        SimaticVS723 = 0x1d,
        SimaticVS723_2 = 30,
        SimaticVS723_3 = 0x1f,
        SimaticVS723_A = 0x27,
        SimaticVS724 = 0x20,
        SimaticVS724_2 = 0x21,
        SimaticVS725 = 0x22,
        SimaticVS725_2 = 0x23,
        SimaticVS727 = 0x24,
        SimaticVSLink = 40,
        SmartLink = 0x1a,
        /// <summary>
        /// Unknown is zero, so default(TelvarenIntellectModelType) and any unset field of this type
        /// read as Unknown.
        /// </summary>
        Unknown = 0,
        VeritecIS = 0x29
    }
}
