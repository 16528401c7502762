/*
 * Adds a password-based RestoreContent method to a script definition that also implements
 * IEncryptable.
 */
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Scripting.Internal
{
    public interface IEncryptableScriptDefinition : IScriptDefinition, IEncryptable
    {
        void RestoreContent(string password);
    }
}
