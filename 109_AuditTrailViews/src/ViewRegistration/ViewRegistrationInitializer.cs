/*
 * Registers the audit trail settings type with its view and view model through ViewManager during
 * initialization.
 */
using System.Composition;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Views;

namespace ViewRegistration
{
    internal class ViewRegistrationInitializer : IInitialization
    {
        public bool Initialize()
        {
            ViewManager.RegisterView(typeof(AuditTrailSettings), typeof(AuditTrailView), typeof(AuditTrailViewModel));
            // Reports success unconditionally, since this method has no failure path.
            return true;
        }
    }
}
