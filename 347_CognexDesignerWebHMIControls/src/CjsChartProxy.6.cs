namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Database;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// A chart control
    /// </summary>
    [TypeName("CjsChart")]
    [Category("")]
    [DisplayName("")]
    [Description(typeof(ControlResources), "CjsChartProxy_Description")]
    public abstract class CjsChartProxy : CjsControlBaseProxy
    {
        private string visibleColumns;

        private DataSet content;

        /// <summary>
        /// Defaults to false, so legends are off until this is set.
        /// </summary>
        private bool showLegend;

        private CjsColor fontColor;

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Chart/VisibleColumns
        /// Purpose: List of visible columns of chart content.
        ///
        /// Notes: This is mapped to the "visibleColumns" attribute of type String in all units
        /// </summary>
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Visible Columns")]
        [Category("Chart")]
        public string VisibleColumns
        {
            get { return this.visibleColumns; }
            set
            {
                // Compared by string value, with null and empty distinct; setting an unchanged
                // column list does not notify.
                if (!object.Equals(value, this.visibleColumns))
                {
                    this.visibleColumns = value;
                    this.NotifyChange(ControlResources.VisibleColumnsProperty);
                }
            }
        }

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Chart/Content
        /// Purpose: DataSet to be used for Chart content.
        ///
        /// Notes: This is mapped to the "content" attribute of type DataSet in all units
        /// </summary>
        [Bindable]
        [Editable]
        [DisplayName("Content")]
        [Saved]
        [Published(TagCreationOption.Virtual)]
        [TypeEditor("webhmi_disabled")]
        [Category("Frequently Used")]
        public DataSet Content
        {
            get
            {
                return this.content;
            }

            set
            {
                // Assigning the same DataSet instance raises no notification, and edits made
                // inside an assigned DataSet never pass through this setter, so they are not
                // reported here.
                if (!object.Equals(value, this.content))
                {
                    this.content = value;
                    this.NotifyChange(ControlResources.ChartContentProperty);
                }
            }
        }

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Chart/ShowLegend
        /// Purpose: Specifies whether to show the chart legends
        /// </summary>
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Show Legends")]
        [Category("Chart")]
        public bool ShowLegend
        {
            get
            {
                return this.showLegend;
            }

            set
            {
                // Both bools are boxed but compared by value, so only a real true/false flip
                // notifies.
                if (!object.Equals(value, this.showLegend))
                {
                    this.showLegend = value;
                    this.NotifyChange(ControlResources.ShowLegendProperty);
                }
            }
        }

        /// <summary>
        /// Breadcrumb:Designer.WebHMI.Controls/Chart/FontColor
        /// Purpose: The displayed text color
        ///
        /// Notes: This is mapped to the "textColor" attribute of type Color in all units
        /// </summary>
        [Editable]
        [Saved]
        [Bindable]
        [DisplayName("Font Color")]
        [Category("Appearance")]
        public virtual CjsColor FontColor
        {
            get
            {
                return this.fontColor;
            }

            // FontColor is virtual; an override that bypasses this setter also bypasses the
            // FontColorProperty notification.
            set
            {
                if (!object.Equals(value, this.fontColor))
                {
                    // Assignment comes before NotifyChange in every setter so a listener reading
                    // the property gets the new value.
                    this.fontColor = value;
                    this.NotifyChange(ControlResources.FontColorProperty);
                }
            }
        }
    }
}
