using System;
using System.CodeDom;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media;
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Implementation;
using Cognex.Designer.Sequences;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.Controls
{
/// <summary>
/// The TypeName value is the name this widget is known by outside the designer. Changing it breaks
/// anything that refers to the widget by that name, while the class name can change freely.
/// </summary>
[TypeName("CjsOnlineOffline")]
[DefaultComponentName("Online_Offline")]
[DisplayName("Online-Offline")]
[Category("Status")]
[Managed]
[Description(typeof(ControlResources), "CjsOnlineOfflineProxy_Description")]
public class CjsOnlineOfflineProxy : CjsToggleButtonProxy
{
    /// <summary>
    /// The IconColor property.
    /// </summary>
    [AccessedThroughProperty("IconColor")]
    private CjsColor mIconColor;
    /// <summary>
    /// The OnlineColor property.
    /// </summary>
    [AccessedThroughProperty("OnlineColor")]
    private CjsColor mOnlineColor;
    /// <summary>
    /// The OfflineColor property.
    /// </summary>
    [AccessedThroughProperty("OfflineColor")]
    private CjsColor mOfflineColor;

    /// <summary>
    /// The icon color of the control.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_IconColor_Category", null)]
    [DisplayName("Icon Color")]
    public CjsColor IconColor
    {
        get
        {
            return this.mIconColor;
        }
        set
        {
            // The equality guard stops NotifyChange from firing when a binding or editor writes
            // back the value already held, which would otherwise raise a change event with nothing
            // changed. Because the comparison uses object.Equals, two distinct CjsColor instances
            // count as the same only if CjsColor defines value equality.
            if ((!object.Equals((object) value, (object) this.mIconColor)))
            {
                this.mIconColor = value;
                // The field is assigned before NotifyChange so that anything reacting to the
                // notification reads the new colour. The string must match the property name
                // exactly for listeners keyed by name.
                this.NotifyChange((string) "IconColor");
            }
        }
    }

    /// <summary>
    /// The button's image in code format.
    /// </summary>
    [Saved]
    public new string Icon
    {
        get
        {
            // This only forwards to the base member. It is redeclared with new so that the Saved
            // attribute applies to it in this class; the value itself lives in the base.
            return base.Icon;
        }
        set
        {
            base.Icon = value;
        }
    }

    /// <summary>
    /// The color of the icon when the control is online.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_OnlineColor_Category", null)]
    [DisplayName("Online Color")]
    public CjsColor OnlineColor
    {
        get
        {
            return this.mOnlineColor;
        }
        set
        {
            // As with IconColor, an unchanged value is skipped here so no change notification is
            // raised.
            if ((!object.Equals((object) value, (object) this.mOnlineColor)))
            {
                this.mOnlineColor = value;
                this.NotifyChange((string) "OnlineColor");
            }
        }
    }

    /// <summary>
    /// The color of the icon when the control is offline.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_OfflineColor_Category", null)]
    [DisplayName("Offline Color")]
    public CjsColor OfflineColor
    {
        get
        {
            return this.mOfflineColor;
        }
        set
        {
            // As with IconColor, an unchanged value is skipped here so no change notification is
            // raised.
            if ((!object.Equals((object) value, (object) this.mOfflineColor)))
            {
                this.mOfflineColor = value;
                this.NotifyChange((string) "OfflineColor");
            }
        }
    }

    /// <summary>
    /// The button's text.
    /// </summary>
    [Saved]
    [Bindable]
    public new string Text
    {
        get
        {
            // Each of these pass-through members redeclares a base property with new so it can
            // carry this class's Saved and Bindable attributes. A caller that reaches the object
            // through a base-typed reference bypasses these wrappers, but it still reads and
            // writes the same stored value.
            return base.Text;
        }
        set
        {
            base.Text = value;
        }
    }

    /// <summary>
    /// The button's font Size.
    /// </summary>
    [Saved]
    [Bindable]
    public new virtual int FontSize
    {
        get
        {
            return base.FontSize;
        }
        set
        {
            base.FontSize = value;
        }
    }

    /// <summary>
    /// The list of fonts which are guaranteed not to need fallback configuration.
    /// </summary>
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider))]
    [Saved]
    [Bindable]
    public new string FontFamily
    {
        get
        {
            return base.FontFamily;
        }
        set
        {
            base.FontFamily = value;
        }
    }

    /// <summary>
    /// The text font color.
    /// </summary>
    [Saved]
    [Bindable]
    public new CjsColor FontColor
    {
        get
        {
            return base.FontColor;
        }
        set
        {
            base.FontColor = value;
        }
    }

    /// <summary>
    /// The button's text alignment.
    /// </summary>
    [Saved]
    [Bindable]
    public new virtual CjsTextAlignment TextAlignment
    {
        get
        {
            return base.TextAlignment;
        }
        set
        {
            base.TextAlignment = value;
        }
    }

    /// <summary>
    /// The button's text Bold mode.
    /// </summary>
    [Saved]
    [Bindable]
    public new bool Bold
    {
        get
        {
            return base.Bold;
        }
        set
        {
            base.Bold = value;
        }
    }

    /// <summary>
    /// The text or content that appears when the mouse pointer is pointing over a component.
    /// </summary>
    [Saved]
    [Bindable]
    public new string ToolTip
    {
        get
        {
            return base.ToolTip;
        }
        set
        {
            base.ToolTip = value;
        }
    }

    /// <summary>
    /// The constructor of the class.
    /// </summary>
    public CjsOnlineOfflineProxy()
    {
    }
}
}
namespace Cognex.Designer.WebHMI.Controls
{
[TypeName("CjsPageContainer")]
[DefaultComponentName("PageControl")]
[DisplayName("Page Control")]
[Category("User Inputs")]
[Description(typeof(ControlResources), "CjsPageContainerProxy_Description")]
public class CjsPageContainerProxy : CjsContainerProxy
{
    /// <summary>
    /// The PageName property.
    /// </summary>
    [AccessedThroughProperty("PageName")]
    private string mPageName;

    /// <summary>
    /// Gets or sets the rotation of the control.
    /// </summary>
    [Saved]
    [Bindable]
    public new double Rotation
    {
        get
        {
            return base.Rotation;
        }
        set
        {
            base.Rotation = value;
        }
    }

    /// <summary>
    /// Gets or sets the name of the page this container is displaying.
    /// </summary>
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.WebPageNameProvider), typeof(Cognex.Designer.WebHMI.Controls.WebPage))]
    [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.Simple)]
    [Saved]
    [Bindable]
    [Editable(0)]
    [Category(typeof(ControlResources), "CjsPageContainerProxy_Props_PageName_Category", null)]
    [DisplayName("Page Name")]
    public string PageName
    {
        get
        {
            return this.mPageName;
        }
        set
        {
            // Assigning null where the field is already null is treated as no change, because
            // object.Equals(null, null) is true. An empty string and null are different, so
            // switching between them does raise a notification.
            if ((!object.Equals((object) value, (object) this.mPageName)))
            {
                this.mPageName = value;
                // PageName is published as a simple tag, so this notification is what makes a
                // newly chosen page show up for anything bound to or watching the tag.
                this.NotifyChange((string) "PageName");
            }
        }
    }

    /// <summary>
    /// The background color of the control.
    /// </summary>
    [Saved]
    [Bindable]
    public new CjsColor BackgroundColor
    {
        get
        {
            return base.BackgroundColor;
        }
        set
        {
            base.BackgroundColor = value;
        }
    }

    /// <summary>
    /// The border style of the control.
    /// </summary>
    [Saved]
    [Bindable]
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
    /// The border size of the control.
    /// </summary>
    [Saved]
    [Bindable]
    public new virtual int BorderSize
    {
        get
        {
            return base.BorderSize;
        }
        set
        {
            base.BorderSize = value;
        }
    }

    /// <summary>
    /// The border color of the control.
    /// </summary>
    [Saved]
    [Bindable]
    public new virtual CjsColor BorderColor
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
    /// Gets or sets the corner radius of this control.
    /// </summary>
    [Saved]
    [Bindable]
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
    /// Gets or sets the units used to define the corner radius.
    /// </summary>
    [Saved]
    public new CjsCornerRadiusUnit CornerRadiusUnit
    {
        get
        {
            // CornerRadiusUnit is saved but not bindable, unlike CornerRadius, so only the number
            // can be driven at run time and the unit stays as set at design time.
            return base.CornerRadiusUnit;
        }
        set
        {
            base.CornerRadiusUnit = value;
        }
    }

    /// <summary>
    /// Gets or sets whether to show a drop shadow under this control's border.
    /// </summary>
    [Saved]
    [Bindable]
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
    /// The text or content that appears when the mouse pointer is pointing over a component.
    /// </summary>
    [Saved]
    [Bindable]
    public new string ToolTip
    {
        get
        {
            return base.ToolTip;
        }
        set
        {
            base.ToolTip = value;
        }
    }

    /// <summary>
    /// The constructor of this class.
    /// </summary>
    public CjsPageContainerProxy()
    {
    }
}
}
namespace Cognex.Designer.WebHMI.Controls
{
[TypeName("CjsPanel")]
[DisplayName("Panel")]
[Description(typeof(ControlResources), "CjsPanelProxy_Description")]
[DefaultComponentName("Panel")]
[Category("User Inputs")]
public class CjsPanelProxy : CjsContainerProxy
{
    /// <summary>
    /// Gets or sets the rotation of the control.
    /// </summary>
    [Saved]
    [Bindable]
    public new double Rotation
    {
        get
        {
            return base.Rotation;
        }
        set
        {
            base.Rotation = value;
        }
    }

    /// <summary>
    /// Gets a value indicating whether pasting is supported.
    /// Classes that derive from the CjsContainerProxy class
    /// should override this property and return true to accept pastes.
    /// </summary>
    public override bool AcceptDesignerPaste
    {
        get
        {
            // Returning true allows the designer to paste items into this panel. This proxy is a
            // container that is meant to receive pasted content.
            return true;
        }
    }

    /// <summary>
    /// The constructor of the class.
    /// </summary>
    public CjsPanelProxy()
    {
    }
}
}
namespace Cognex.Designer.WebHMI.Controls
{
/// <summary>
/// This class adds no members of its own. It exists to give the chart its own type name, display
/// name and category in the designer.
/// </summary>
[TypeName("CjsPieChart")]
[DefaultComponentName("Pie")]
[DisplayName("Pie")]
[Description(typeof(ControlResources), "CjsPieChartProxy_Description")]
[Category("Charts")]
public class CjsPieChartProxy : CjsChartProxy
{
    /// <summary>
    /// The constructor of the class.
    /// </summary>
    public CjsPieChartProxy()
    {
    }
}
}
namespace Cognex.Designer.WebHMI.Controls
{
[DisplayName("Progress Bar")]
[Description(typeof(ControlResources), "CjsProgressBarProxy_Description")]
[TypeName("CjsProgressBar")]
[DefaultComponentName("ProgressBar")]
[Category("Status")]
public class CjsProgressBarProxy : CjsControlBaseProxy
{
    /// <summary>
    /// The BarColor property.
    /// </summary>
    [AccessedThroughProperty("BarColor")]
    private CjsColor mBarColor;
    /// <summary>
    /// The BarCornerRadius property.
    /// </summary>
    [AccessedThroughProperty("BarCornerRadius")]
    private string mBarCornerRadius;
    /// <summary>
    /// The BarCornerRadiusUnit property.
    /// </summary>
    [AccessedThroughProperty("BarCornerRadiusUnit")]
    private CjsCornerRadiusUnit mBarCornerRadiusUnit;
    /// <summary>
    /// The Min property.
    /// </summary>
    [AccessedThroughProperty("Min")]
    private int mMin;
    /// <summary>
    /// The Max property.
    /// </summary>
    [AccessedThroughProperty("Max")]
    private int mMax;
    /// <summary>
    /// The Value property.
    /// </summary>
    [AccessedThroughProperty("Value")]
    private int mValue;

    /// <summary>
    /// Gets or sets the color of the bar's indicator.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [DisplayName("Bar Color")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarColor_Category", null)]
    public CjsColor BarColor
    {
        get
        {
            return this.mBarColor;
        }
        set
        {
            if ((!object.Equals((object) value, (object) this.mBarColor)))
            {
                this.mBarColor = value;
                this.NotifyChange((string) "BarColor");
            }
        }
    }

    /// <summary>
    /// The radius of the control's corners.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [DisplayName("Bar Corner Radius")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadius_Category", null)]
    public string BarCornerRadius
    {
        get
        {
            return this.mBarCornerRadius;
        }
        set
        {
            // The comparison is ordinal string equality, so "4" and "4.0" count as different
            // values and either change raises a notification. The text is stored without any check
            // on its format.
            if ((!object.Equals((object) value, (object) this.mBarCornerRadius)))
            {
                this.mBarCornerRadius = value;
                this.NotifyChange((string) "BarCornerRadius");
            }
        }
    }

    /// <summary>
    /// The unit of the corner's radius.
    /// </summary>
    [Editable(0)]
    [Saved]
    [DisplayName("Bar Corner Radius Unit")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_BarCornerRadiusUnit_Category", null)]
    public CjsCornerRadiusUnit BarCornerRadiusUnit
    {
        get
        {
            return this.mBarCornerRadiusUnit;
        }
        set
        {
            // Unlike the other bar properties, the unit is not bindable, so it can only be set at
            // design time.
            if ((!object.Equals((object) value, (object) this.mBarCornerRadiusUnit)))
            {
                this.mBarCornerRadiusUnit = value;
                this.NotifyChange((string) "BarCornerRadiusUnit");
            }
        }
    }

    /// <summary>
    /// The minimum allowed value for this instance of the Progress Bar control.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [DisplayName("Min")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Min_Category", null)]
    public int Min
    {
        get
        {
            return this.mMin;
        }
        set
        {
            // Min, Max and Value are stored separately and are not checked against one another.
            // Min may exceed Max, and Value may fall outside the range, for example Min=0,
            // Max=100, Value=150. Any clamping must happen wherever the values are used.
            if ((!object.Equals((object) value, (object) this.mMin)))
            {
                this.mMin = value;
                this.NotifyChange((string) "Min");
            }
        }
    }

    /// <summary>
    /// The maximum allowed value for this instance of the Progress Bar control.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [DisplayName("Max")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Max_Category", null)]
    public int Max
    {
        get
        {
            return this.mMax;
        }
        set
        {
            if ((!object.Equals((object) value, (object) this.mMax)))
            {
                this.mMax = value;
                this.NotifyChange((string) "Max");
            }
        }
    }

    /// <summary>
    /// Gets or sets the value of the Progress Bar.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.Simple)]
    [DisplayName("Value")]
    [Category(typeof(ControlResources), "CjsProgressBarProxy_Props_Value_Category", null)]
    public int Value
    {
        get
        {
            return this.mValue;
        }
        set
        {
            // Comparing the ints through object.Equals boxes both values, but the result matches
            // ==. Writing the same number back causes no notification.
            if ((!object.Equals((object) value, (object) this.mValue)))
            {
                this.mValue = value;
                // Value is published as a simple tag, so this notification is the signal that the
                // displayed progress has changed.
                this.NotifyChange((string) "Value");
            }
        }
    }

    /// <summary>
    /// The constructor of the class.
    /// </summary>
    public CjsProgressBarProxy()
    {
    }
}
}
