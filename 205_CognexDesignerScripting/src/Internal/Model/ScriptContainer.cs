namespace Cognex.Designer.Scripting.Internal.Model
{
    using Cognex.Designer.Core.ObjectModel.Internal;

    /// <summary>
    /// A folder of scripts in the project (the user scripts, the application scripts, the key-press scripts):
    /// a project component container whose children are script items.
    /// </summary>
    public abstract class ScriptContainer : ProjectComponentContainer
    {
        protected ScriptContainer()
            : base(typeof(ScriptItem))
        {
        }
    }
}
