namespace Cognex.Designer.Components.IDE.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Templating;

    /// <summary>
    /// Initializes the Cognex.Designer.Components.IDE assembly.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Initializes this instance of the plugin.
        /// </summary>
        /// <returns>
        /// true if the plugin was succesfully initialized; otherwise false.
        /// </returns>
        public bool Initialize()
        {
            // Initialization always reports success. A failure in the registration call surfaces
            // as an exception rather than as a false return.
            TemplateRegister.RegisterTemplateType(typeof(IUserComponent), TemplateType.Component);
            return true;
        }
    }
}
