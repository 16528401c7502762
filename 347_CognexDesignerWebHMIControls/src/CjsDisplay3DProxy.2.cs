/*
 * Describes a 3D display control on CjsCompositeControlProxy with four properties: a View source,
 * a background color, a selected-graphic collection and a height-coloring flag. Each setter uses
 * the unqualified two-argument Equals, which resolves to the static Object.Equals. It stores the
 * value and calls NotifyChange with the property's name only when the value differs. The
 * constructor sets nothing, so all four start at their defaults.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Remote.View;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Category("In-Sight")]
    [DefaultComponentName("Display3D")]
    [TypeName("CjsDisplay3D")]
    [DisplayName("Display3D")]
    [Description(typeof(ControlResources), "CjsDisplay3DProxy_Description")]
    [Published("3D")]
    public class CjsDisplay3DProxy : CjsCompositeControlProxy
    {
        #region Fields

        private View pSource;
        private CjsColor pBackgroundColor;
        /// <summary>
        /// Despite its name, this field backs the SelectedGraphic property, and no other member
        /// here uses it.
        /// </summary>
        private CjsDisplayDataCollection pSelectableItems;
        private Boolean pEnableHeightColoring;

        #endregion

        #region Properties

        [Saved]
        [TypeEditor("webhmi_disabled")]
        [Editable]
        [DisplayName("Source")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_Source_Category")]
        public View Source
        {
            get
            {
                return pSource;
            }
            set
            {
                // Reassigning the same View instance does nothing. A different instance is
                // compared through View's Equals, so an equal view also counts as unchanged.
                if (!Equals(value, pSource))
                {
                    pSource = value;
                    // The field is written first, so anything reading Source during the
                    // notification gets the new View.
                    NotifyChange(nameof(Source));
                }
            }
        }

        [Saved]
        [DisplayName("Background Color")]
        [Editable]
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_BackgroundColor_Category")]
        public CjsColor BackgroundColor
        {
            get
            {
                return pBackgroundColor;
            }
            set
            {
                // CjsColor's Equals decides the comparison, as in the font color setter.
                if (!Equals(value, pBackgroundColor))
                {
                    pBackgroundColor = value;
                    NotifyChange(nameof(BackgroundColor));
                }
            }
        }

        [Saved]
        [Published(TagCreationOption.List)]
        [TypeEditor("webhmi_disabled")]
        [DisplayName("Selected Graphic")]
        [Editable]
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_SelectedGraphic_Category")]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return pSelectableItems;
            }
            set
            {
                // Only replacing the collection object reaches this check. Adding or removing
                // items inside the same collection never goes through this setter, so it never
                // notifies.
                if (!Equals(value, pSelectableItems))
                {
                    pSelectableItems = value;
                    // The name passed is the property's name, SelectedGraphic, not the field's
                    // name.
                    NotifyChange(nameof(SelectedGraphic));
                }
            }
        }

        [Saved]
        [Published(TagCreationOption.List)]
        [DisplayName("Enable Height Coloring")]
        [Editable]
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_EnableHeightColoring_Category")]
        public Boolean EnableHeightColoring
        {
            get { return pEnableHeightColoring; }
            set
            {
                // This is a boxed boolean comparison with the same outcome as !=. False to true
                // notifies, and true to true does not.
                if (!Equals(value, pEnableHeightColoring))
                {
                    pEnableHeightColoring = value;
                    NotifyChange(nameof(EnableHeightColoring));
                }
            }
        }

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsDisplay3DProxy()
        {
        }

        #endregion
    }
}
