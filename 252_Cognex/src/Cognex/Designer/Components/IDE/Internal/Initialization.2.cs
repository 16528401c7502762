using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;


namespace Cognex.Designer.Components.IDE.Internal
{
    /// <summary>
    /// Class that provides initialization for component templates.
    /// </summary>
    public class Initialization: IInitialization
    {
        /// <summary>
        /// Performs initialization for component templates.
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // Maps IUserComponent to the Component template type so that implementations of that
            // interface are handled as component templates; returning true reports success.
            Cognex.Designer.IDE.Internal.TemplateRegister.RegisterTemplateType(typeof(IUserComponent), TemplateType.Component);

            return true;
        }
    }
}
