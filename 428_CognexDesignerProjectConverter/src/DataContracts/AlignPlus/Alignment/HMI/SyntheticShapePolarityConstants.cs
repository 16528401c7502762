/*
 * Three polarity choices; with no explicit values, IgnorePolarity is 0, the default.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment.HMI
{
    public enum SyntheticShapePolarityConstants
    {
        IgnorePolarity,
        DarkOnLight,
        LightOnDark
    }
}
