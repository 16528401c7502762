/*
 * Describes a trend chart control that adds settings to CjsLinearBaseChartProxy for lines,
 * region-divider captions, region enable flags and Y-region bounds. Each property returns its
 * private field directly. Each setter stores a new value only when object.Equals reports a
 * difference, then calls NotifyChange with an upper-case key. No setter reads another property's
 * field, so the flags, captions and bounds can be assigned in any order. The class declares no
 * constructor, so both captions start null, LinesEnabled and both region flags start false, and
 * both bounds start at 0.0.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("Trend")]
    [Cognex.Designer.Core.TypeName("CjsTrendChart")]
    [DisplayName("Trend")]
    [Category("Charts")]
    [Description(typeof(ControlResources), "CjsTrendChartProxy_Description")]
    public class CjsTrendChartProxy : CjsLinearBaseChartProxy
    {
        private bool m_linesEnabled;
        private string m_upperRegionHighDevider;
        private string m_lowRegionLowDevider;
        private bool m_isLowerRegionEnabled;
        private bool m_isUpperRegionEnabled;
        private double m_yRegionLowerBound;
        private double m_yRegionUpperBound;

        [Editable]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LinesEnabled_Category")]
        [Bindable]
        [DisplayName("Lines Enabled")]
        [Saved]
        public bool LinesEnabled
        {
            get
            {
                return this.m_linesEnabled;
            }
            set
            {
                // Boxed bools compare by value, so assigning the current LinesEnabled value again
                // sends no LINESENABLED notice.
                if (!object.Equals((object) value, (object) this.m_linesEnabled))
                {
                    this.m_linesEnabled = value;
                    this.NotifyChange("LINESENABLED");
                }
            }
        }

        [Saved]
        [Editable]
        [Bindable]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category")]
        [DisplayName("High Region Divider Caption")]
        public string HighRegionDeviderCaption
        {
            get
            {
                return this.m_upperRegionHighDevider;
            }
            set
            {
                // String comparison is by content, so reassigning the same caption text raises
                // nothing, while changing null to an empty string notifies.
                if (!object.Equals((object) value, (object) this.m_upperRegionHighDevider))
                {
                    this.m_upperRegionHighDevider = value;
                    // The key sent here is MINHIGHREGIONDEVIDERCAPTION rather than the property
                    // name in capitals, so anything matching notification keys must use this exact
                    // string.
                    this.NotifyChange("MINHIGHREGIONDEVIDERCAPTION");
                }
            }
        }

        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category")]
        [Editable]
        [Bindable]
        [DisplayName("Low Region Divider Caption")]
        [Saved]
        public string LowRegionDeviderCaption
        {
            get
            {
                return this.m_lowRegionLowDevider;
            }
            set
            {
                if (!object.Equals((object) value, (object) this.m_lowRegionLowDevider))
                {
                    this.m_lowRegionLowDevider = value;
                    // This setter likewise sends MINLOWREGIONDEVIDERCAPTION, not the property name
                    // in capitals.
                    this.NotifyChange("MINLOWREGIONDEVIDERCAPTION");
                }
            }
        }

        [Bindable]
        [Saved]
        [Editable]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category")]
        [DisplayName("Enable Lower Region")]
        public bool IsLowerRegionEnabled
        {
            get
            {
                return this.m_isLowerRegionEnabled;
            }
            set
            {
                // Re-enabling a lower region that is already enabled produces no
                // ISLOWERREGIONENABLED notice, because the boxed bools compare equal.
                if (!object.Equals((object) value, (object) this.m_isLowerRegionEnabled))
                {
                    this.m_isLowerRegionEnabled = value;
                    this.NotifyChange("ISLOWERREGIONENABLED");
                }
            }
        }

        [Editable]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category")]
        [DisplayName("Enable Upper Region")]
        [Saved]
        [Bindable]
        public bool IsUpperRegionEnabled
        {
            get
            {
                return this.m_isUpperRegionEnabled;
            }
            set
            {
                if (!object.Equals((object) value, (object) this.m_isUpperRegionEnabled))
                {
                    // This flag is stored without touching the bounds or captions, which keep
                    // whatever values they already hold.
                    this.m_isUpperRegionEnabled = value;
                    this.NotifyChange("ISUPPERREGIONENABLED");
                }
            }
        }

        [Saved]
        [Editable]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionLowerBound_Category")]
        [Bindable]
        [DisplayName("Lower Bound")]
        public double YRegionLowerBound
        {
            get
            {
                return this.m_yRegionLowerBound;
            }
            set
            {
                // Boxed doubles compare through Double.Equals, which treats NaN as equal to NaN
                // and 0.0 as equal to -0.0. Assigning NaN twice, or -0.0 over 0.0, therefore
                // raises no YREGIONLOWERBOUND notice.
                if (!object.Equals((object) value, (object) this.m_yRegionLowerBound))
                {
                    this.m_yRegionLowerBound = value;
                    this.NotifyChange("YREGIONLOWERBOUND");
                }
            }
        }

        [Saved]
        [Editable]
        [DisplayName("Upper Bound")]
        [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionUpperBound_Category")]
        [Bindable]
        public double YRegionUpperBound
        {
            get
            {
                return this.m_yRegionUpperBound;
            }
            set
            {
                // Neither bound setter checks the other bound, so a lower bound of 10 paired with
                // an upper bound of 5 is stored exactly as given.
                if (!object.Equals((object) value, (object) this.m_yRegionUpperBound))
                {
                    this.m_yRegionUpperBound = value;
                    this.NotifyChange("YREGIONUPPERBOUND");
                }
            }
        }
    }
}
