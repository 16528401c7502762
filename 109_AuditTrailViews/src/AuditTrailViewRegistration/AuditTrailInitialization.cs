/*
 * Pairs AuditTrailSettings with AuditTrailViewModel and AuditTrailView in the view manager during
 * initialization, and always reports success.
 */
using AuditTrailUi;
using AuditTrailViews;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.AuditTrail;

namespace AuditTrailViewRegistration
{
    internal class AuditTrailInitialization : IInitialization
    {
        public bool Initialize()
        {
            ViewManager.RegisterView(typeof(AuditTrailSettings), typeof(AuditTrailViewModel), typeof(AuditTrailView));
            return true;
        }
    }
}
