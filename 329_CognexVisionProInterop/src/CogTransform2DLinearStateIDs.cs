/*
 * Lists twelve state identifiers with consecutive values 16838690 through 16838701, ending just
 * below 16838702, the first DispId used by the linear transform wrapper.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    public enum CogTransform2DLinearStateIDs {
        
        cogTransform2DLinear_Rotation = 16838690,
        
        cogTransform2DLinear_Skew = 16838691,
        
        cogTransform2DLinear_Scaling = 16838692,
        
        cogTransform2DLinear_Aspect = 16838693,
        
        cogTransform2DLinear_MatrixElement = 16838694,
        
        cogTransform2DLinear_MatrixDeterminant = 16838695,
        
        /// <summary>
        /// FHidden on the four X and Y rotation and scaling members hides them from type library
        /// browsers without changing their values, which callers can still compare against.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogTransform2DLinear_RotationX = 16838696,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogTransform2DLinear_RotationY = 16838697,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogTransform2DLinear_ScalingX = 16838698,
        
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogTransform2DLinear_ScalingY = 16838699,
        
        cogTransform2DLinear_TranslationX = 16838700,
        
        cogTransform2DLinear_TranslationY = 16838701,
    }
}
