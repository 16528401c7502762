/*
 * Holds the axis and y-range settings of an abstract linear chart proxy as bindable, saved
 * properties, each backed by a field and guarded by the same equality check. A setter writes its
 * field and calls NotifyChange with the property's name only when the new value differs from the
 * stored one, so assigning the current value again does nothing. The getters just return their
 * field. The properties do not read or adjust each other, so the enabled flags, range bounds,
 * labels and visibility switches can be set in any order.
 */
using System;
using System.ComponentModel.Design;
using Cognex.Designer.Core;
using Cognex.Designer.Implementation;
using Cognex.Designer.WebServices;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System.Linq;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsLinearBaseChart")]
    [Description(typeof(ControlResources), "CjsLinearBaseChartProxy_Description")]
    [DisplayName("$$D$$ CjsLinearBaseChart")]
    [Category("$$Hide$$")]
    public abstract partial class CjsLinearBaseChartProxy : CjsChartProxy
    {
        #region Properties
        /// <summary>
        /// the name of the column from the series table to display.
        /// </summary>
        [Category("Chart")]
        [DisplayName("X Axis Column")]
        [Editable(false), Bindable, Saved()]
        public string XAxis
        {
            get
            {
                return this.mXAxis;
            }

            set
            {
                // Object.Equals boxes both values and compares them by value; for a string, null
                // against null counts as equal, so setting null over null raises no change.
                if (!Object.Equals(value, this.mXAxis))
                {
                    this.mXAxis = value;
                    // The literal passed is the property's own name; renaming the property without
                    // changing this string would make the notification name a property that no
                    // longer exists.
                    NotifyChange("XAxis");
                }
            }
        }

        /// <summary>
        /// the enabled state of the y max range.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Range Max Enabled")]
        [Editable(false), Bindable, Saved()]
        public bool YRangeMaxEnabled
        {
            get
            {
                return this.mYRangeMaxEnabled;
            }

            set
            {
                // For a bool, Object.Equals compares the boxed values, so writing true over true
                // is ignored and only a real flip notifies.
                if (!Object.Equals(value, this.mYRangeMaxEnabled))
                {
                    this.mYRangeMaxEnabled = value;
                    NotifyChange("YRangeMaxEnabled");
                }
            }
        }

        /// <summary>
        /// the enabled state of the y min range.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Range Min Enabled")]
        [Editable(false), Bindable, Saved()]
        public bool YRangeMinEnabled
        {
            get
            {
                return this.mYRangeMinEnabled;
            }

            set
            {
                // This flag is stored apart from YRangeMin; turning it off leaves the stored
                // minimum untouched, and setting the minimum does not switch the flag on.
                if (!Object.Equals(value, this.mYRangeMinEnabled))
                {
                    this.mYRangeMinEnabled = value;
                    NotifyChange("YRangeMinEnabled");
                }
            }
        }

        /// <summary>
        /// the starting y minimum range.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Range Min")]
        [Editable(false), Bindable, Saved()]
        public int YRangeMin
        {
            get
            {
                return this.mYRangeMin;
            }

            set
            {
                // Any int is accepted, negatives included, and no check ties it to YRangeMax: a
                // min of 50 with a max of 10 is stored as given, and both writes notify.
                if (!Object.Equals(value, this.mYRangeMin))
                {
                    this.mYRangeMin = value;
                    NotifyChange("YRangeMin");
                }
            }
        }

        /// <summary>
        /// the maximum y range max.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Range Max")]
        [Editable(false), Bindable, Saved()]
        public int YRangeMax
        {
            get
            {
                return this.mYRangeMax;
            }

            set
            {
                // This uses the same value comparison as the minimum; for example, setting 100
                // twice in a row notifies once, on the first write only.
                if (!Object.Equals(value, this.mYRangeMax))
                {
                    this.mYRangeMax = value;
                    NotifyChange("YRangeMax");
                }
            }
        }

        /// <summary>
        /// the label of the x axis.
        /// </summary>
        [Category("Chart")]
        [DisplayName("X Axis Label")]
        [Editable(false), Bindable, Saved()]
        public string XLabel
        {
            get
            {
                return this.mXLabel;
            }

            set
            {
                // An empty string and null differ under Object.Equals, so switching between them
                // does raise a notification.
                if (!Object.Equals(value, this.mXLabel))
                {
                    this.mXLabel = value;
                    NotifyChange("XLabel");
                }
            }
        }

        /// <summary>
        /// the label of the y axis.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Axis Label")]
        [Editable(false), Bindable, Saved()]
        public string YLabel
        {
            get
            {
                return this.mYLabel;
            }

            set
            {
                if (!Object.Equals(value, this.mYLabel))
                {
                    this.mYLabel = value;
                    NotifyChange("YLabel");
                }
            }
        }

        /// <summary>
        /// whether the y axis label is visible.
        /// </summary>
        [Category("Chart")]
        [DisplayName("Y Axis Label Visible")]
        [Editable(false), Bindable, Saved()]
        public bool YLabelVisible
        {
            get
            {
                return this.mYLabelVisible;
            }

            set
            {
                // Visibility is independent of YLabel; hiding the label keeps the stored label
                // text unchanged.
                if (!Object.Equals(value, this.mYLabelVisible))
                {
                    this.mYLabelVisible = value;
                    NotifyChange("YLabelVisible");
                }
            }
        }

        /// <summary>
        /// whether the x axis label is visible.
        /// </summary>
        [Category("Chart")]
        [DisplayName("X Axis Label Visible")]
        [Editable(false), Bindable, Saved()]
        public bool XLabelVisible
        {
            get
            {
                return this.mXLabelVisible;
            }

            set
            {
                if (!Object.Equals(value, this.mXLabelVisible))
                {
                    this.mXLabelVisible = value;
                    NotifyChange("XLabelVisible");
                }
            }
        }
        #endregion
    }
}
