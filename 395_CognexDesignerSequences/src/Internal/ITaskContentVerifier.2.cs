using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Verify correctness of sequence contents.
    /// </summary>
    public interface ITaskContentVerifier
    {
        /// <summary>
        /// Checks whether task can contain given content.
        /// </summary>
        /// <param name="task">Task that will be checked.</param>
        /// <param name="childType">Type of component that needs to be added to task.</param>
        /// <param name="childContent">Component that needs to be added to task.</param>
        /// <returns>True if task can contain given content; false otherwise.</returns>
        bool CanContain(Sequence task, Type childType, ProjectContent childContent);
    }
}
