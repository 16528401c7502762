/*
 * Describes a trend chart to the Designer through attributed properties layered on
 * CjsLinearBaseChartProxy. These are a lines toggle, captions for the high and low region
 * dividers, flags enabling the upper and lower regions, and the Y bounds of those regions. Every
 * setter follows the same change-only pattern: compare with object.Equals, assign the backing
 * field, then call NotifyChange with the property's name. Nothing here ties the bounds to each
 * other or to the enable flags, so each property can be set in any order without affecting the
 * others.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// A code only type to be consumed by the Designer.
    /// </summary>
    [DisplayNameAttribute("Trend")]
    [TypeNameAttribute("CjsTrendChart")]
    [CategoryAttribute("Charts")]
    [DefaultComponentNameAttribute("Trend")]
    [DescriptionAttribute(typeof(ControlResources), "CjsTrendChartProxy_Description")]
    public partial class CjsTrendChartProxy : CjsLinearBaseChartProxy
    {
        /// <summary>
        /// These properties are saved and bindable but, unlike the text box's Text, none is
        /// published as a tag.
        /// </summary>
        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute(false)]
        [DisplayNameAttribute("Lines Enabled")]
        [CategoryAttribute("Chart")]
        public bool LinesEnabled
        {
            get { return _LinesEnabled; }
            set
            {
                if (!object.Equals(value, _LinesEnabled))
                {
                    _LinesEnabled = value;
                    NotifyChange("LinesEnabled");
                }
            }
        }

        [DisplayNameAttribute("High Region Divider Caption")]
        [BindableAttribute]
        [SavedAttribute]
        [CategoryAttribute("Chart")]
        [EditableAttribute(false)]
        public string HighRegionDeviderCaption
        {
            get { return _HighRegionDeviderCaption; }
            set
            {
                // Strings compare ordinally and case-sensitively; null over null is ignored, while
                // null to "" counts as a change and notifies.
                if (!object.Equals(value, _HighRegionDeviderCaption))
                {
                    _HighRegionDeviderCaption = value;
                    // The notification name keeps the property's exact spelling,
                    // HighRegionDeviderCaption, and must stay in step with the property name if
                    // either changes.
                    NotifyChange("HighRegionDeviderCaption");
                }
            }
        }

        [BindableAttribute]
        [SavedAttribute]
        [DisplayNameAttribute("Low Region Divider Caption")]
        [CategoryAttribute("Chart")]
        [EditableAttribute(false)]
        public string LowRegionDeviderCaption
        {
            get { return _LowRegionDeviderCaption; }
            set
            {
                if (!object.Equals(value, _LowRegionDeviderCaption))
                {
                    _LowRegionDeviderCaption = value;
                    NotifyChange("LowRegionDeviderCaption");
                }
            }
        }

        [DisplayNameAttribute("Enable Lower Region")]
        [CategoryAttribute("Chart")]
        [BindableAttribute]
        [EditableAttribute(false)]
        [SavedAttribute]
        public bool IsLowerRegionEnabled
        {
            get { return _IsLowerRegionEnabled; }
            set
            {
                // Only a true/false flip notifies; the bounds and captions stay as set while a
                // region is disabled.
                if (!object.Equals(value, _IsLowerRegionEnabled))
                {
                    _IsLowerRegionEnabled = value;
                    NotifyChange("IsLowerRegionEnabled");
                }
            }
        }

        [CategoryAttribute("Chart")]
        [SavedAttribute]
        [DisplayNameAttribute("Enable Upper Region")]
        [EditableAttribute(false)]
        [BindableAttribute]
        public bool IsUpperRegionEnabled
        {
            get { return _IsUpperRegionEnabled; }
            set
            {
                if (!object.Equals((value), _IsUpperRegionEnabled))
                {
                    _IsUpperRegionEnabled = value;
                    NotifyChange("IsUpperRegionEnabled");
                }
            }
        }

        [EditableAttribute(false)]
        [SavedAttribute]
        [BindableAttribute]
        [DisplayNameAttribute("Lower Bound")]
        [CategoryAttribute("Chart")]
        public double YRegionLowerBound
        {
            get { return _YRegionLowerBound; }
            set
            {
                // Boxed doubles compare with Double.Equals, so NaN over NaN and -0.0 over 0.0 both
                // count as equal: nothing is assigned or notified, and a stored 0.0 keeps its
                // sign.
                if (!object.Equals(value, _YRegionLowerBound))
                {
                    _YRegionLowerBound = value;
                    NotifyChange("YRegionLowerBound");
                }
            }
        }

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute(false)]
        [CategoryAttribute("Chart")]
        [DisplayNameAttribute("Upper Bound")]
        public double YRegionUpperBound
        {
            get { return _YRegionUpperBound; }
            set
            {
                // The setter does not check this value against YRegionLowerBound: with the lower
                // bound at 20, setting the upper bound to 10 stores 10 and notifies as usual.
                if (!object.Equals(value, _YRegionUpperBound))
                {
                    _YRegionUpperBound = value;
                    NotifyChange("YRegionUpperBound");
                }
            }
        }

        /// <summary>
        /// The constructor adds no setup beyond the base constructor; every property starts from
        /// its backing field's initial value.
        /// </summary>
        public CjsTrendChartProxy()
        {
        }
    }
}
