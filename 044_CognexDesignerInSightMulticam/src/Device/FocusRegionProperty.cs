/*
 * Gives an adjustable-region property a different grid editor. Everything comes from
 * AdjustableRegionProperty except EditorType, which this class supplies itself.
 */
using System.ComponentModel;

using Cognex.Designer.InSight.Multicam.Device.Properties;
using Cognex.Designer.Core;
using Cognex.InSight;
// using Cognex.InSight.Tool; (no part declares it, nothing of it is used)
using Cognex.InSight.Toolblock;

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// Listing ICustomProperty again re-implements the interface, so this class's explicit
    /// EditorType replaces the base mapping for calls made through the interface.
    /// </summary>
    public class FocusRegionProperty : AdjustableRegionProperty, ICustomProperty
    {
        public FocusRegionProperty(object owner, string category, string name, string displayName, string description, int order, InSightDevice inSightDevice, ToolboxAdjustableRegion val)
            : base(owner, category, name, displayName, description, order, inSightDevice, val)
        {
        }

        #region ICustomProperty Members

        string ICustomProperty.EditorType
        {
            get { return "Cognex.Designer.InSight.PropertyGridControl.InSightCalibrationEditor"; }
        }

        #endregion
    }
}
