/*
 * Declares a source of type specifications keyed by CLR Type, holding one specification per type.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
    public interface IScriptTypeDefinitions
    {
        Dictionary<Type, ITypeSpecification> TypeSpecifications { get; }
    }
}
