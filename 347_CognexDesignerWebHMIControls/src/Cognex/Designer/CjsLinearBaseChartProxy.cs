/*
 * Abstract base holding the axis settings shared by linear charts. These are the column feeding
 * the X axis, optional lower and upper Y limits each with its own enable flag, and axis label
 * texts with visibility flags. Every setter ignores a value equal to the stored one via
 * object.Equals. Otherwise it writes the field and then raises NotifyChange with the matching
 * NotifyPropertyName entry. Enable flags and limit values are stored independently. Nothing here
 * checks that YRangeMin is below YRangeMax, or that a limit is set only when its flag is on.
 */
using System;
using Cognex.Designer.Core;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer
{
    namespace WebHMI.Controls
    {
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
            Justification = "Proxy paste directive.")]
        [Description(typeof(ControlResources), "CjsLinearBaseChartProxy_Description")]
        [Category("parse_error")]
        [DisplayName("parse_error")]
        [TypeName("CjsLinearBaseChart")]
        public abstract class CjsLinearBaseChartProxy : CjsChartProxy
        {
            #region Private Fields

            /// <summary>
            /// Stored as the column's name in text form, as the X Axis Column display name shows;
            /// nothing here checks that such a column exists.
            /// </summary>
            private string m_xAxis;
            /// <summary>
            /// Enable flags are kept apart from the limit values, so turning a limit off leaves its
            /// number in place for when it is turned back on.
            /// </summary>
            private bool m_yRangeMaxEnabled;
            private bool m_yRangeMinEnabled;
            /// <summary>
            /// Limits are whole numbers; with both left at their default of zero, min equals max.
            /// </summary>
            private int m_yRangeMin;
            private int m_yRangeMax;
            private string m_xLabel;
            private string m_yLabel;
            private bool m_yLabelVisible;
            private bool m_xLabelVisible;

            #endregion

            #region Constructor

            /// <summary>
            /// Protected because the class is abstract; it does no setup, so fields start at null
            /// strings, false flags and zero limits.
            /// </summary>
            protected CjsLinearBaseChartProxy()
            {
            }

            #endregion

            #region Public Properties

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_XAxis_Category")]
            [DisplayName("X Axis Column")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public string XAxis
            {
                get { return m_xAxis; }
                set
                {
                    // Strings compare by content, so assigning an equal string built elsewhere
                    // raises no notification.
                    if (object.Equals(value, m_xAxis)) return;
                    m_xAxis = value;
                    NotifyChange(NotifyPropertyName.XAxis);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category")]
            [DisplayName("Y Range Max Enabled")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public bool YRangeMaxEnabled
            {
                get { return m_yRangeMaxEnabled; }
                set
                {
                    // Toggling the flag changes only the flag; YRangeMax keeps its value either
                    // way.
                    if (object.Equals(value, m_yRangeMaxEnabled)) return;
                    m_yRangeMaxEnabled = value;
                    NotifyChange(NotifyPropertyName.YRangeMaxEnabled);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category")]
            [DisplayName("Y Range Min Enabled")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public bool YRangeMinEnabled
            {
                get { return m_yRangeMinEnabled; }
                set
                {
                    // Same independence as the max flag: switching the minimum off does not reset
                    // YRangeMin.
                    if (object.Equals(value, m_yRangeMinEnabled)) return;
                    m_yRangeMinEnabled = value;
                    NotifyChange(NotifyPropertyName.YRangeMinEnabled);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMin_Category")]
            [DisplayName("Y Range Min")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public int YRangeMin
            {
                get { return m_yRangeMin; }
                set
                {
                    // No check against YRangeMax: setting a min of 50 while the max is 10 is
                    // stored as given and notified.
                    if (object.Equals(value, m_yRangeMin)) return;
                    m_yRangeMin = value;
                    NotifyChange(NotifyPropertyName.YRangeMin);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMax_Category")]
            [DisplayName("Y Range Max")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public int YRangeMax
            {
                get { return m_yRangeMax; }
                set
                {
                    // Mirrors YRangeMin: a max below the current min is accepted unchanged.
                    if (object.Equals(value, m_yRangeMax)) return;
                    m_yRangeMax = value;
                    NotifyChange(NotifyPropertyName.YRangeMax);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_XLabel_Category")]
            [DisplayName("X Axis Label")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public string XLabel
            {
                get { return m_xLabel; }
                set
                {
                    // Null and empty string differ here, so clearing a label from null to empty
                    // still notifies.
                    if (object.Equals(value, m_xLabel)) return;
                    m_xLabel = value;
                    NotifyChange(NotifyPropertyName.XLabel);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YLabel_Category")]
            [DisplayName("Y Axis Label")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public string YLabel
            {
                get { return m_yLabel; }
                set
                {
                    // Label text and its visibility flag are separate, so setting text does not
                    // make the label visible.
                    if (object.Equals(value, m_yLabel)) return;
                    m_yLabel = value;
                    NotifyChange(NotifyPropertyName.YLabel);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_YLabelVisible_Category")]
            [DisplayName("Y Axis Label Visible")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public bool YLabelVisible
            {
                get { return m_yLabelVisible; }
                set
                {
                    // Visibility is independent of the label text: a visible flag with a null
                    // YLabel is accepted.
                    if (object.Equals(value, m_yLabelVisible))
                        return;
                    m_yLabelVisible = value;
                    NotifyChange(NotifyPropertyName.YLabelVisible);
                }
            }

            [Category(typeof(Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLinearBaseChartProxy_Props_XLabelVisible_Category")]
            [DisplayName("X Axis Label Visible")]
            [Editable(false)]
            [Bindable]
            [Saved]
            public bool XLabelVisible
            {
                get { return m_xLabelVisible; }
                set
                {
                    if (object.Equals(value, m_xLabelVisible))
                        return;
                    // The field is written before NotifyChange, so handlers that read
                    // XLabelVisible see the new value.
                    m_xLabelVisible = value;
                    NotifyChange(NotifyPropertyName.XLabelVisible);
                }
            }

            #endregion
        }
    }
}
