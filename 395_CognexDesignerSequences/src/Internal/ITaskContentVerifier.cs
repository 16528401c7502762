using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal {
    /// <summary>
    /// Gets both the child type and its content, so checks can use either.
    /// </summary>
    public interface ITaskContentVerifier {
        // Check whether the parent project content can contain a child content
        bool CanContain(Sequence task, Type childType, ProjectContent childContent);
    }
}
