/*
 * Declares the private interop handle field through which the tool's members reach native code.
 */
namespace MivaNix.Geometry
{
    #region DistanceLineCircleTool

    public sealed partial class DistanceLineCircleTool
    {
        #region Internal Members

        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        #endregion Internal Members
    }

    #endregion DistanceLineCircleTool
}
