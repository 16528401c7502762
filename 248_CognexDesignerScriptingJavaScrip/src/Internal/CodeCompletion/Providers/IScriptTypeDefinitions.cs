/*
 * Gives access to a lookup from .NET types to their registered type specifications.
 */
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    public interface IScriptTypeDefinitions
    {

        Dictionary<System.Type, TypeSpecification> TypeSpecifications { get; }
    }
}
