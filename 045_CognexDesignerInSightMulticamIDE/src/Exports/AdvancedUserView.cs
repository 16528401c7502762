/*
 * Supplies an IDE user view that is exported as one shared instance under both its own type and
 * IUserView. Its default layout is read from an XML resource embedded in the assembly of its
 * runtime type. It reports menu actions of type AdvancedViewMenuAction as unsupported, and one
 * named UI feature as hidden.
 */
using System;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    [Shared]
    [Export(typeof(AdvancedUserView))]
    [Export(typeof(IUserView))]
    public class AdvancedUserView : DefaultUserViewBase
    {
        private readonly IMultiCameraStartupInfo _startupInfo;
        /// <summary>
        /// Feature names are matched with the default string comparison, so a name is hidden only
        /// on an exact, case-sensitive match.
        /// </summary>
        private readonly string[] _hiddenFeatures;

        [ImportingConstructor]
        public AdvancedUserView(IMultiCameraStartupInfo startupInfo)
        {
            _hiddenFeatures = new[] {"SensorFirmwareUpgrade"};
            _startupInfo = startupInfo;
        }

        public override string LayoutID
        {
            get { return "AdvancedLayout"; }
        }

        public override SavedLayout GetDefaultLayout()
        {
            var defaultLayout = "Cognex.Designer.InSight.Multicam.IDE.Exports.SoftwareControllerLayout.xml";
            return new SavedLayout(Assembly.GetAssembly(GetType()).GetManifestResourceStream(defaultLayout));
        }

        public override bool IsMenuItemSupported(IMenuAction t)
        {
            // Since `is` is used, subclasses of AdvancedViewMenuAction are hidden too.
            return !(t is AdvancedViewMenuAction);
        }

        public override bool IsUIFeatureSupported(string feature)
        {
            return !_hiddenFeatures.Contains(feature);
        }
    }
}
