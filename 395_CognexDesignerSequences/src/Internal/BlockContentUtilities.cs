using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Provides helper methods for serializable content of blocks.
    /// </summary>
    public abstract class BlockContentUtilities
    {
        /// <summary>
        /// Fill pin operation data to the project content from the block.
        /// </summary>
        /// <param name="component">Represents project component</param>
        public static void FillPinOperations(IProjectComponent component)
        {
            // Components without IInputOutputOperationSupport are left unchanged and raise no
            // exception.
            var blockSupport = component as IInputOutputOperationSupport;
            if (blockSupport != null)
                blockSupport.FillPinOperations();
        }
    }
}
