/*
 * Tells the spreadsheet block properties view whether to show its input and output pin sections,
 * based on what the current IDE view supports. The constructor gets the view manager from the
 * service locator and subscribes to its view-mode change event. Each change raises
 * property-changed for both flags, so bound UI reads them again from the new current view.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public class SpreadsheetBlockPropertiesExtension : NotifyObject
    {
        public SpreadsheetBlockPropertiesExtension()
        {
            _devEnvViewManager = Locator.Current.GetInstance<IDevEnvViewManager>();
            // The weak subscription lets this object be collected without unsubscribing, because
            // the view manager holds no strong reference to the handler.
            WeakEventManager<IDevEnvViewManager, UserViewModeChanged>.AddHandler(_devEnvViewManager, nameof(IDevEnvViewManager.ViewModeChanged),
                OnUserViewModeChanged);
        }

        private void OnUserViewModeChanged(object sender, UserViewModeChanged e)
        {
            // These strings must match the property names exactly, or bindings will not refresh.
            OnPropertyChanged("IsInputPinsVisible");
            OnPropertyChanged("IsOutputPinsVisible");
        }

        public bool IsInputPinsVisible
        {
            get { return _devEnvViewManager.CurrentView.IsUIFeatureSupported(SpreadsheetFeatures.SpreadsheetBlockPropertiesView_InputPins); }
        }

        public bool IsOutputPinsVisible
        {
            get { return _devEnvViewManager.CurrentView.IsUIFeatureSupported(SpreadsheetFeatures.SpreadsheetBlockPropertiesView_OutputPins); }
        }

        private readonly IDevEnvViewManager _devEnvViewManager;
    }
}
