/*
 * Registers accessibility rules for the web monitor, each pairing the register's default zone with
 * a name, and always reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    internal class WebInitialization : IInitialization
    {
        private readonly IRegister m_register;

        public WebInitialization(IRegister register)
        {
            m_register = register;
        }

        public bool Initialize()
        {
            //Web monitor
            m_register.RegisterAccesibilityRule(m_register.DefaultZone, "WebMonitor");
            // The same name is registered in both argument orders: the default zone comes second
            // here and first on the next line.
            m_register.RegisterAccesibilityRule("UNREADABLE_STRING", m_register.DefaultZone);
            m_register.RegisterAccesibilityRule(m_register.DefaultZone, "UNREADABLE_STRING");

            return true;
        }
    }

}
