using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// The project's script container, registered as "ScriptService": it holds the user scripts
    /// (the functions that devices call as host notifications).
    /// </summary>
    [TypeName("ScriptService")]
    public class ScriptService : ProjectComponentContainerService
    {
        /// <summary>The user scripts' container, created on first use when the project holds none.</summary>
        public UserScripts UserScripts
        {
            get
            {
                var scripts = ChildComponents.OfType<UserScripts>().FirstOrDefault();
                if (scripts == null)
                {
                    scripts = new UserScripts { Name = nameof(UserScripts) };
                    AddChild(scripts);
                }
                return scripts;
            }
        }

        protected override string GetServiceName() => "ScriptService";
    }
}
