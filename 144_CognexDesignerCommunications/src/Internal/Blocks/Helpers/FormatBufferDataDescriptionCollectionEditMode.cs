/*
 * Two-valued mode telling an editor whether it edits input or output buffers.
 */
namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    public enum FormatBufferDataDescriptionCollectionEditMode {
        
        InputBuffer = 0,
        
        OutputBuffer = 1,
    }
}
