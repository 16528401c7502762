/*
 * Lists one state ID for each value SetRotationTranslation takes, in the same order.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogTransform2DRigidStateIDs : int {
        cogTransform2DRigid_Rotation = 16838770,
        cogTransform2DRigid_TranslationX = 16838771,
        cogTransform2DRigid_TranslationY = 16838772,
    }
}
