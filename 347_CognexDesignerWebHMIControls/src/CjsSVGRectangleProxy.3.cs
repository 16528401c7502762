using Cognex.Designer.Resources;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// The design-time object that represents a rectangle.
	/// </summary>
	[DefaultComponentName("Rectangle")]
	[Category("Graphics")]
	[TypeName("CjsSVGRectangle")]
	[DisplayName("Rectangle")]
	[Description(typeof(ControlResources), "CjsSVGRectangleProxy_Description")]
    public class CjsSVGRectangleProxy : CjsControlBaseProxy
	{
		/// <summary>
		/// Backing fields for the three shape-specific settings. They start at the type defaults
		/// until the designer assigns them, so a width of zero is a valid starting state here.
		/// </summary>
		private CjsColor _fillColor;
		private int _lineWidth;
		private CjsColor _lineColor;

		/// <summary>
		/// Gets or sets the fill color of the rectangle.
		/// </summary>
		[Editable(true)]
		[DisplayName("Fill Color")]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_FillColor_Category")]
		[Bindable(true)]
		[Saved()]
		public CjsColor FillColor
		{
			get
			{
				return _fillColor;
			}
			set
			{
				// object.Equals compares by value, so assigning the color already held raises no
				// change notice. Listeners only hear about real edits, and an unchanged assignment
				// does not mark the control as modified.
				if (!object.Equals(value, _fillColor))
				{
					_fillColor = value;

					// Notify only after the field holds the new value, so a listener that reads
					// FillColor during the notice sees the updated color.
					this.NotifyChange(ControlResources.CjsSVGRectangleProxy_FillColor_DescriptionProperty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the size of the rectangle border lines.
		/// </summary>
		[Editable(true)]
		[DisplayName("Line Width")]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineWidth_Category")]
		[Bindable(true)]
		[Saved()]
		public int LineWidth
		{
			get
			{
				return _lineWidth;
			}
			set
			{
				// The int is boxed for object.Equals, but the comparison is still by value.
				// Setting 3 when the width is already 3 changes nothing and sends no notice.
				if (!object.Equals(value, _lineWidth))
				{
					_lineWidth = value;

					// No range check is done here; negative or zero widths are stored and
					// announced as given.
					this.NotifyChange(ControlResources.CjsSVGRectangleProxy_LineWidth_DescriptionProperty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the rectangle border line color.
		/// </summary>
		[Editable(true)]
		[DisplayName("Line Color")]
		[Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineColor_Category")]
		[Bindable(true)]
		[Saved()]
		public CjsColor LineColor
		{
			get
			{
				return _lineColor;
			}
			set
			{
				if (!object.Equals(value, _lineColor))
				{
					_lineColor = value;

					this.NotifyChange(ControlResources.CjsSVGRectangleProxy_LineColor_DescriptionProperty);
				}
			}
		}


        #region Hidden Properties
        /// <summary>
        /// Gets or sets the background of the control.
        /// </summary>
        [Saved()]
        public new CjsColor BackgroundColor
        {
            // These re-declarations carry only the Saved attribute and no Editable, Bindable,
            // DisplayName or Category. The settings keep being written and read with the control
            // while not being offered like the shape's own settings.
            get
            {
                return base.BackgroundColor;
            }
            set
            {
                // Passes straight to the base property with no equality check or notice of its
                // own. Any change notice comes only from whatever the base setter does.
                base.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the border size.
        /// </summary>
        [Saved()]
        public new int BorderSize
        {
            get
            {
                return base.BorderSize;
            }
            set
            {
                // Same pass-through rule as the other re-exposed settings: the value lives in the
                // base, and this wrapper adds only the Saved marking.
                base.BorderSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        [Saved()]
        public new CjsColor BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the border style.
        /// </summary>
        [Saved()]
        public new CjsBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the drop shadow is presented or not.
        /// </summary>
        [Saved()]
        public new bool DropShadow
        {
            get
            {
                return base.DropShadow;
            }
            set
            {
                base.DropShadow = value;
            }
        }

        /// <summary>
        /// Gets or sets the tab index.
        /// </summary>
        [Saved()]
        public new int TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        [Saved()]
        public new int CornerRadius
        {
            get
            {
                return base.CornerRadius;
            }
            set
            {
                base.CornerRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the unit of the corner radius.
        /// </summary>
        [Saved()]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get
            {
                return base.CornerRadiusUnit;
            }
            set
            {
                // The unit is saved separately from CornerRadius. Both must round-trip together
                // for a saved radius to keep its meaning.
                base.CornerRadiusUnit = value;
            }
        }

        // ! IMPORTANT !: Keep in sync with runtime class CjsSVGRectangle in CjsSVGRectangle.js
        #endregion
    }
}
