/*
 * Registers AuditTrailView, paired with AuditTrailSettingsViewModel, as the view for
 * AuditTrailSettings objects at initialization, and reports success.
 */
using App.AuditTrail.Ui;
using AuditTrailViews;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Views;

namespace AuditTrailInitialization
{
    internal class AuditTrailInitializer : IInitialization
    {
        public bool Initialize()
        {
            ViewManager.RegisterView(typeof(AuditTrailSettings), typeof(AuditTrailSettingsViewModel), typeof(AuditTrailView));
            return true;
        }
    }
}
