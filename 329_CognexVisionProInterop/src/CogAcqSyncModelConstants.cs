/*
 * Lists seven sync-model values. They have no explicit numbers, so they run from 0 to 6 in
 * declaration order, and reordering them changes the values that follow.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Security;

    public enum CogAcqSyncModelConstants
    {
        cogAcqSyncModelInternalComposite,
        cogAcqSyncModelInternalDrive,
        cogAcqSyncModelExternalPLLComposite,
        cogAcqSyncModelExternalPLLSync,
        cogAcqSyncModelExternalPLLDrive,
        cogAcqSyncModelExternalPixelSync,
        cogAcqSyncModelExternalPixelDrive
    }
}
