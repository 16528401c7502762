/*
 * Registers ScriptablePoint with the type resolver under the name Scripting.ScriptablePoint, adds
 * a factory for script item content, and reports success without any condition.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.Internal;

public class Initialization : IInitialization
{
    public bool Initialize()
    {
        SystemTypeResolver.Add("Scripting.ScriptablePoint", typeof(ScriptablePoint));

        ProjectContentFactories.RegisterFactory(new ScriptItemContentFactory());

        return true;
    }
}
