namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Database;

    /// <summary>
    /// The display name and category here are literal text, not resource keys; since the class is
    /// abstract, these values describe the base type and each derived chart sets its own.
    /// </summary>
    [DisplayName("parse_error")]
    [Category("parse_error")]
    [Description(typeof(Controls.ControlResources), "CjsChartProxy_Description")]
    [TypeName("CjsChart")]
    public abstract class CjsChartProxy : CjsControlBaseProxy
    {
        private string visibleColumns;
        private DataSet content;
        private bool showLegend;
        private CjsColor fontColor;

        #region Constructors
        protected CjsChartProxy()
        {
        }
        #endregion

        /// <summary>
        /// Gets or sets the CSV-separated values of the visible columns in the order of how it should be visible.
        /// For example:
        /// 1. When set to empty string, all columns are visible.
        /// 2. When set to A, only column "A" is visible.
        /// 3. When set to A,C sequence, Columns "A" and "C" are visible, in that order.
        /// </summary>
        [Editable(EditState.Inherit)]
        [Category(typeof(Controls.ControlResources), "CjsChartProxy_Props_VisibleColumns_Category", null)]
        [DisplayName("Visible Columns")]
        [Bindable]
        [Saved]
        public string VisibleColumns
        {
            get
            {
                return this.visibleColumns;
            }

            set
            {
                // Strings compare by value, so reassigning equal column text raises no change; no
                // parsing of the list happens in this setter.
                if (!Equals(value, this.visibleColumns))
                {
                    this.visibleColumns = value;
                    this.NotifyChange(nameof(VisibleColumns));
                }
            }
        }

        /// <summary>
        /// Gets or sets the contents of the control.
        /// </summary>
        [Editable(EditState.Inherit)]
        [Category(typeof(Controls.ControlResources), "CjsChartProxy_Props_Content_Category", null)]
        [Bindable]
        [DisplayName("Content")]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.AlwaysCreate)]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        public DataSet Content
        {
            get
            {
                return this.content;
            }

            set
            {
                // A data set compares through its own Equals, so whether replacing it with an
                // equal one raises a notice rests on that type.
                if (!Equals(value, this.content))
                {
                    this.content = value;
                    this.NotifyChange(nameof(Content));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the legends are visible
        /// </summary>
        [Editable(EditState.Inherit)]
        [Category(typeof(Controls.ControlResources), "CjsChartProxy_Props_ShowLegend_Category", null)]
        [Bindable]
        [DisplayName("Show Legends")]
        [Saved]
        public bool ShowLegend
        {
            get
            {
                return this.showLegend;
            }

            set
            {
                // Booleans compare by value, so only a real flip of the legend setting raises a
                // notice.
                if (!Equals(value, this.showLegend))
                {
                    this.showLegend = value;
                    this.NotifyChange(nameof(ShowLegend));
                }
            }
        }

        [Editable(EditState.Inherit)]
        [Category(typeof(Controls.ControlResources), "CjsChartProxy_Props_FontColor_Category", null)]
        [Bindable]
        [DisplayName("Font Color")]
        [Saved]
        public virtual CjsColor FontColor
        {
            get
            {
                return this.fontColor;
            }

            set
            {
                // Colour values go through Equals, so the notice depends on how colours compare.
                if (!Equals(value, this.fontColor))
                {
                    this.fontColor = value;
                    this.NotifyChange(nameof(this.FontColor));
                }
            }
        }
    }
}
