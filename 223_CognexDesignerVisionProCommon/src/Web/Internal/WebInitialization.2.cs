/*
 * Registers accessibility rules between the register's default zone and two other zones, one rule
 * toward the common IO factory zone and a pair with swapped arguments for the IO view models zone.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    internal class WebInitialization : IInitialization
    {
        private readonly IRegister _register;

        public WebInitialization(IRegister register)
        {
            _register = register;
        }

        public bool Initialize()
        {
            _register.RegisterAccesibilityRule(_register.DefaultZone, RegisterZone.CommonIoFactory);
            _register.RegisterAccesibilityRule(RegisterZone.IOViewModels, _register.DefaultZone);
            _register.RegisterAccesibilityRule(_register.DefaultZone, RegisterZone.IOViewModels);
            // Always reports success, since no registration result is checked.
            return true;
        }
    }
}
