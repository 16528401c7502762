/*
 * Lists one integer state ID for each parameter of SetPerspectiveRadialLinearParams, in the same
 * order as that method's arguments. Code that stores or compares these IDs depends on the exact
 * numbers, so they should not be renumbered.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogTransform2DPerspectiveAndRadialStateIDs : int {
        /// <summary>
        /// The first fourteen values run consecutively from PerspectiveXX through
        /// LinearTranslationY.
        /// </summary>
        cogTransform2DPerspectiveAndRadial_PerspectiveXX = 17031184,
        cogTransform2DPerspectiveAndRadial_PerspectiveXY = 17031185,
        cogTransform2DPerspectiveAndRadial_PerspectiveXC = 17031186,
        cogTransform2DPerspectiveAndRadial_PerspectiveYX = 17031187,
        cogTransform2DPerspectiveAndRadial_PerspectiveYY = 17031188,
        cogTransform2DPerspectiveAndRadial_PerspectiveYC = 17031189,
        cogTransform2DPerspectiveAndRadial_PerspectiveDX = 17031190,
        cogTransform2DPerspectiveAndRadial_PerspectiveDY = 17031191,
        cogTransform2DPerspectiveAndRadial_RadialK = 17031192,
        cogTransform2DPerspectiveAndRadial_LinearScaling = 17031193,
        cogTransform2DPerspectiveAndRadial_LinearAspect = 17031194,
        cogTransform2DPerspectiveAndRadial_LinearSkew = 17031195,
        cogTransform2DPerspectiveAndRadial_LinearTranslationX = 17031196,
        cogTransform2DPerspectiveAndRadial_LinearTranslationY = 17031197,
        /// <summary>
        /// Inverted breaks that run: its value falls between the DispIds of
        /// GetPerspectiveRadialLinearParams and Singular.
        /// </summary>
        cogTransform2DPerspectiveAndRadial_Inverted = 17031207,
    }
}
