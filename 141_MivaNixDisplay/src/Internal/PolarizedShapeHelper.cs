/*
 * Adds a polarized shape to an interactive graphics container under a named group. It converts
 * both objects to native handles with Conversion.ToHandle and calls the matching native entry
 * point.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display.Internal
{
    public static partial class PolarizedShapeHelper
    {
        /// <summary>
        /// This overload maps to the native entry point that takes no duplicate-check flag.
        /// </summary>
        static public void AddPolarizedShape(MivaNix.Display.InteractiveGraphicsContainer container, MivaNix.Implementation.Internal.IPolarizedShape polarizedShape, string groupName)
        {
            var result = InteropSupport.MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref_(
                Conversion.ToHandle(container),
                Conversion.ToHandle(polarizedShape),
                groupName
            );
            // The returned status goes to ThrowIfError before the method returns.
            result.ThrowIfError();
        }
        
        /// <summary>
        /// checkForDuplicates is passed straight through to native code as a one-byte bool.
        /// </summary>
        static public void AddPolarizedShape(MivaNix.Display.InteractiveGraphicsContainer container, MivaNix.Implementation.Internal.IPolarizedShape polarizedShape, string groupName, bool checkForDuplicates)
        {
            var result = InteropSupport.MivaNix_Display_Internal_PolarizedShapeHelper_AddPolarizedShape_0_MivaNix_Display_InteractiveGraphicsContainer_ref__1_std_shared_ptr_MivaNix_Implementation_Internal_IPolarizedShape__2_const_std_string_ref__3_bool(
                Conversion.ToHandle(container),
                Conversion.ToHandle(polarizedShape),
                groupName,
                checkForDuplicates
            );
            // As in the three-argument overload, the status is checked before returning.
            result.ThrowIfError();
        }
        
        private partial class InteropSupport
        {
        }
    }
}
